/*
 * Describes one horizontal section of a side-door leaf and turns it into drafting commands for a
 * single drawing view. The serializable properties hold the section's type, motif, height, cut,
 * opening and glazing. Draw combines them with the leaf width, hinge side, opening direction and
 * frame kind taken from the SideDoor passed in as data. Draw first fills shared locals from fixed
 * tables keyed on motif, truncated height and opening, but only for the Iso45 leaf variant: block
 * names, insert points, groove line heights, glazing extents and frame edges. A switch on the view
 * then uses those locals to draw. All coordinates are relative to the given location, because the
 * output is wrapped in a UCS move by that location and a closing move by its negation.
 */
using System;
using System.Collections.Generic;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Drawing;
using Newtonsoft.Json;


namespace Telderel.CAD.Model
{
    /// <summary>
    /// Serializable settings for one leaf section. In JSON the enum properties are written as
    /// member names through StringEnumConverter, not as numbers. Under XmlSerializer, Number
    /// becomes an attribute.
    /// </summary>
    [Serializable]
    public class SideDoorDoorLeafSection
    {
        private int _number;
        /// <summary>
        /// Bodensektion and Kopfsektion make Draw read Cut; Mittelsektion draws the full Height.
        /// The default is the enum's zero value.
        /// </summary>
        private SectionModel _sectionModel;
        /// <summary>
        /// Defaults to Sicke. The motif selects the groove line table, the insert heights and the
        /// stored cross-section key used in view AA.
        /// </summary>
        private SectionMotif _sectionMotif = SectionMotif.Sicke;
        private SectionSurface _sectionSurface = SectionSurface.Woodgrain;
        /// <summary>
        /// Defaults to 525. Draw truncates it to int for its tables, which hold entries only for
        /// 450, 500 and 525. Any other height leaves the insert height at 0 and the groove line
        /// list empty.
        /// </summary>
        private double _height = 525;
        /// <summary>
        /// Cut height, read only for bottom and head sections. It drops groove lines on the cut
        /// side and feeds sectionTop and the label.
        /// </summary>
        private double _cut;
        /// <summary>
        /// Selects the motif blocks and sizes. Lichtband switches every view to a separate
        /// glazed-band drawing path.
        /// </summary>
        private Opening _opening;
        /// <summary>
        /// Defaults to Klar. Klar adds nothing extra in the front elevation, and in the Lichtband
        /// cross sections it draws the default closed pane. Kristall, Streckgitter and
        /// Stegdoppelplatte each change the output.
        /// </summary>
        private Glazing _glazing = Glazing.Klar;


        /// <summary>
        /// Written as an XML attribute rather than a child element when serialized with
        /// XmlSerializer.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// StringEnumConverter stores the member name, so renaming an enum member breaks stored
        /// JSON, while reordering members does not.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SectionModel SectionModel
        {
            get => _sectionModel;
            set => _sectionModel = value;
        }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SectionMotif SectionMotif
        {
            get => _sectionMotif;
            set => _sectionMotif = value;
        }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SectionSurface SectionSurface
        {
            get => _sectionSurface;
            set => _sectionSurface = value;
        }

        /// <summary>
        /// Height is formatted into the cross-section key and the label, so its value shows up
        /// directly in block names and text.
        /// </summary>
        public double Height { get => _height; set => _height = value; }
        public double Cut { get => _cut; set => _cut = value; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Opening Opening { get => _opening; set => _opening = value; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Glazing Glazing { get => _glazing; set => _glazing = value; }

        /// <summary>
        /// Appends this section's commands for one view to commands; the list is never cleared.
        /// data must be a SideDoor: the as-cast yields null for anything else, and the next line
        /// then throws NullReferenceException. Only FrontElevation (alone or combined with
        /// Combination), CrossSectionAA and CrossSectionBB draw geometry. Every other view,
        /// CrossSectionCC included, gets only the two UCS moves. The tables are filled only for
        /// Iso45, so for other variants the front elevation runs on empty names and zero
        /// coordinates, and the cross-section views draw nothing.
        /// </summary>
        public void Draw(List<Drafting.Command> commands, Cabinet.Views views, Drafting.XY location, object data)
        {
            SideDoor sideDoor = data as SideDoor;
            // The leaf supplies the width, variant, hinge side and opening direction. The frame
            // supplies the frame kind that sets both side offsets.
            SideDoorDoorLeaf doorLeaf = sideDoor.DoorLeaf;
            SideDoorFrame sideDoorFrame = sideDoor.DoorFrame;
            // Shared locals start empty or zero. The Iso45 block fills them and the view switch
            // reads them, so any combination the tables skip reaches the view code with these
            // defaults.
            string sectionName = string.Empty;
            string blockName = string.Empty;
            string glazingName = string.Empty;
            string motifName = string.Empty;
            double motifWidth = 0.0;
            double motifHeight = 0.0;
            double glazingWidth = 0.0;
            double glazingHeight = 0.0;
            double radius = 0.0;
            double axisX = 0.0;
            double insertY = 0.0;
            double glazingThickness = 0.0;
            double sectionThickness = 0.0;
            double hatchBottom = 0.0;
            double hatchTop = 0.0;
            double glazingSeatMinX = 0.0;
            double topOffset = 0.0;
            double bottomOffset = 0.0;
            double x1 = 0.0;
            double x2 = 0.0;
            double glazingBottom = 0.0;
            double glazingTop = 0.0;
            double sectionTop = 0.0;
            double textY = 0.0;
            // The cassette, glazing and motif-space lists each get at most one entry, always at
            // the leaf's centre line.
            List<Drafting.XY> cassetteXYs = new List<Drafting.XY>();
            bool hasGlazing = false;
            List<Drafting.XY> glazingInsertXY = new List<Drafting.XY>();
            List<MotifSpace> motifSpaces = new List<MotifSpace>();
            // Groove line heights, measured up from the bottom of the section.
            List<double> horizontalLineYs = new List<double>();
            double halfChord = 0.0;
            string just = string.Empty;
            string label = string.Empty;
            // In AutoCAD colour numbering, 256 means ByLayer. It is used to reset the current
            // colour after the fixed colours set below.
            short byLayer = 256;

            // Every block name starts with this prefix. For non-Iso45 leaves the prefix is empty,
            // so names begin with a bare hyphen, such as "-VA-KASSETTE1".
            string prefix = string.Empty;
            if (doorLeaf.DoorleafVariant == DoorleafVariant.Iso45) prefix = "DE-ISO45";
            else prefix = string.Empty;

            // All table data exists only for the Iso45 variant, whose section depth is fixed at 45
            // below.
            if (doorLeaf.DoorleafVariant == DoorleafVariant.Iso45)
            {
                // Builds the key used in view AA to look up the stored profile; Kassettenprägung
                // shares the Großlamelle profile. Example: Sicke with Height 525.4 gives
                // "DE-ISO45-VS-SICKE-525", because of the int cast.
                switch (SectionMotif)
                {
                    case SectionMotif.Sicke:
                        sectionName = string.Format("{0}-VS-SICKE-{1}", prefix, (int)Height);
                        break;

                    case SectionMotif.Großsicke:
                        sectionName = string.Format("{0}-VS-GROßSICKE-{1}", prefix, (int)Height);
                        break;

                    case SectionMotif.Großlamelle:
                    case SectionMotif.Kassettenprägung:
                        sectionName = string.Format("{0}-VS-GROßLAMELLE-{1}", prefix, (int)Height);
                        break;
                }

                // Section depth. It is the X of the outer face in view AA and the Y of the outer
                // face in view BB. Half of it, 22.5, centres the motif blocks in both views.
                sectionThickness = 45;
                insertY = 0.0;
                // Height of the motif and glazing centre above the section bottom. A height
                // outside 450, 500 and 525 leaves insertY at 0, and the check further down then
                // creates no glazing point or motif space.
                switch (SectionMotif)
                {
                    case SectionMotif.Sicke:
                        switch ((int)Height)
                        {
                            case 500:
                                // In a Sicke section, the round and square openings (Variante8,
                                // Variante9) sit higher than the other openings.
                                if (Opening == Opening.Variante8 || Opening == Opening.Variante9)
                                {
                                    insertY = 243.25;
                                }
                                else
                                {
                                    insertY = 180.75;
                                }

                                break;

                            case 450:
                                // At height 450 the vent grille gets its own, lower centre; every
                                // other opening uses 218.25.
                                insertY = Opening == Opening.Lüftungsgitter ? 162.0 : 218.25;
                                break;

                            case 525:
                                if (Opening == Opening.Variante8 || Opening == Opening.Variante9)
                                {
                                    insertY = 255.75;
                                }
                                else
                                {
                                    insertY = 190.125;
                                }

                                break;
                        }

                        break;

                    // For these motifs the centre height depends only on the section height, not
                    // on the opening.
                    case SectionMotif.Großsicke:
                    case SectionMotif.Großlamelle:
                    case SectionMotif.Kassettenprägung:
                        switch ((int)Height)
                        {
                            case 500:
                                insertY = 243.25;
                                break;

                            case 450:
                                insertY = 218.25;
                                break;

                            case 525:
                                insertY = 255.75;
                                break;
                        }

                        break;
                }

                // The embossed cassette is centred on the leaf at the same height a motif would
                // use. That lets the cassette loop match it exactly against the glazing point.
                // With an unsupported height it is placed at Y 0.
                if (SectionMotif == SectionMotif.Kassettenprägung)
                {
                    axisX = doorLeaf.CoordinatingSizeWidth * 0.5;
                    cassetteXYs.Add(new Drafting.XY { X = axisX, Y = insertY });
                }

                // For each opening this sets the block names and the sizes. The name prefix
                // depends on the view: VA for the front, VS for AA and CC, HS for BB. The sizes
                // are the overall motif box, the glass size and a corner radius. Kristall adds a
                // glazing block, but only in the front elevation. Lichtband and openings without a
                // case leave hasGlazing false and every name empty.
                switch (Opening)
                {
                    case Opening.Variante1:
                    case Opening.Variante1a:
                        switch (views)
                        {
                            case Cabinet.Views.FrontElevation:
                            // views is a flags value, and a switch compares the whole value, so
                            // the combined FrontElevation|Combination needs its own case label.
                            case Cabinet.Views.FrontElevation | Cabinet.Views.Combination:
                                motifName = string.Format("{0}-VA-VAR1", prefix);
                                if (Glazing == Glazing.Kristall)
                                {
                                    glazingName = string.Format("{0}-VA-VAR1-KRISTALL", prefix);
                                }

                                break;

                            case Cabinet.Views.CrossSectionAA:
                            case Cabinet.Views.CrossSectionCC:
                                motifName = string.Format("{0}-VS-VAR1", prefix);
                                break;

                            case Cabinet.Views.CrossSectionBB:
                                motifName = string.Format("{0}-HS-VAR1", prefix);
                                break;
                        }

                        // A 460 by 260 motif box with 436 by 236 glass. Radius 0 marks a
                        // rectangular cut-out for the groove line splitting in the front
                        // elevation.
                        motifWidth = 460;
                        motifHeight = 260;
                        glazingWidth = 436;
                        glazingHeight = 236;
                        radius = 0;
                        hasGlazing = true;
                        break;

                    case Opening.Variante2:
                        switch (views)
                        {
                            case Cabinet.Views.FrontElevation:
                            case Cabinet.Views.FrontElevation | Cabinet.Views.Combination:
                                motifName = string.Format("{0}-VA-VAR2", prefix);
                                if (Glazing == Glazing.Kristall)
                                {
                                    glazingName = string.Format("{0}-VA-VAR2-KRISTALL", prefix);
                                }

                                break;

                            case Cabinet.Views.CrossSectionAA:
                            case Cabinet.Views.CrossSectionCC:
                                motifName = string.Format("{0}-VS-VAR2", prefix);
                                break;

                            case Cabinet.Views.CrossSectionBB:
                                motifName = string.Format("{0}-HS-VAR2", prefix);
                                break;
                        }

                        motifWidth = 460;
                        motifHeight = 260;
                        glazingWidth = 436;
                        glazingHeight = 236;
                        radius = 0;
                        hasGlazing = true;
                        break;

                    case Opening.Variante3:
                        switch (views)
                        {
                            case Cabinet.Views.FrontElevation:
                            case Cabinet.Views.FrontElevation | Cabinet.Views.Combination:
                                motifName = string.Format("{0}-VA-VAR3", prefix);
                                if (Glazing == Glazing.Kristall)
                                {
                                    glazingName = string.Format("{0}-VA-VAR3-KRISTALL", prefix);
                                }

                                break;

                            case Cabinet.Views.CrossSectionAA:
                            case Cabinet.Views.CrossSectionCC:
                                motifName = string.Format("{0}-VS-VAR3", prefix);
                                break;

                            case Cabinet.Views.CrossSectionBB:
                                motifName = string.Format("{0}-HS-VAR3", prefix);
                                break;
                        }

                        motifWidth = 460;
                        motifHeight = 260;
                        glazingWidth = 436;
                        glazingHeight = 236;
                        radius = 0;
                        hasGlazing = true;
                        break;

                    case Opening.Variante8:
                        switch (views)
                        {
                            case Cabinet.Views.FrontElevation:
                            case Cabinet.Views.FrontElevation | Cabinet.Views.Combination:
                                motifName = string.Format("{0}-VA-VAR8", prefix);
                                if (Glazing == Glazing.Kristall)
                                {
                                    glazingName = string.Format("{0}-VA-VAR8-KRISTALL", prefix);
                                }

                                break;

                            case Cabinet.Views.CrossSectionAA:
                            case Cabinet.Views.CrossSectionCC:
                                motifName = string.Format("{0}-VS-VAR8", prefix);
                                break;

                            case Cabinet.Views.CrossSectionBB:
                                motifName = string.Format("{0}-HS-VAR8", prefix);
                                break;
                        }

                        // The only round opening. The radius of 175 equals half the motif height,
                        // so any groove line inside the motif's vertical range has a real half
                        // chord and the square root stays non-negative.
                        motifWidth = 350;
                        motifHeight = 350;
                        glazingWidth = 313;
                        glazingHeight = 313;
                        radius = 175;
                        hasGlazing = true;
                        break;

                    case Opening.Variante9:
                        switch (views)
                        {
                            case Cabinet.Views.FrontElevation:
                            case Cabinet.Views.FrontElevation | Cabinet.Views.Combination:
                                motifName = string.Format("{0}-VA-VAR9", prefix);
                                if (Glazing == Glazing.Kristall)
                                {
                                    glazingName = string.Format("{0}-VA-VAR9-KRISTALL", prefix);
                                }

                                break;

                            case Cabinet.Views.CrossSectionAA:
                            case Cabinet.Views.CrossSectionCC:
                                motifName = string.Format("{0}-VS-VAR9", prefix);
                                break;

                            case Cabinet.Views.CrossSectionBB:
                                motifName = string.Format("{0}-HS-VAR9", prefix);
                                break;
                        }

                        // A square 320 motif with 295 glass; radius 0, so groove lines are cut by
                        // the full width.
                        motifWidth = 320;
                        motifHeight = 320;
                        glazingWidth = 295;
                        glazingHeight = 295;
                        radius = 0;
                        hasGlazing = true;
                        break;

                    case Opening.Lüftungsgitter:
                        switch (views)
                        {
                            case Cabinet.Views.FrontElevation:
                            case Cabinet.Views.FrontElevation | Cabinet.Views.Combination:
                                motifName = string.Format("{0}-VA-GITTER", prefix);
                                break;

                            case Cabinet.Views.CrossSectionAA:
                            case Cabinet.Views.CrossSectionCC:
                                motifName = string.Format("{0}-VS-GITTER", prefix);
                                break;

                            case Cabinet.Views.CrossSectionBB:
                                motifName = string.Format("{0}-HS-GITTER", prefix);
                                break;
                        }

                        // The vent grille sets hasGlazing, so it gets a glazing point and motif
                        // space like the glazed openings, but never a Kristall block name.
                        motifWidth = 458;
                        motifHeight = 92;
                        glazingWidth = 435;
                        glazingHeight = 78;
                        radius = 0;
                        hasGlazing = true;
                        break;
                }

                // A glazing point and a motif space are created only when the opening has one and
                // the height table gave a positive insertY.
                if (hasGlazing && insertY > 0)
                {
                    axisX = doorLeaf.CoordinatingSizeWidth * 0.5;
                    glazingInsertXY.Add(new Drafting.XY { X = axisX, Y = insertY });
                    // The motif space is the outer motif box; front elevation groove lines are
                    // broken around it.
                    motifSpaces.Add(new MotifSpace
                    {
                        Position = new Drafting.XY { X = axisX, Y = insertY },
                        Height = motifHeight,
                        Width = motifWidth,
                        Radius = radius
                    });
                }

                // Thickness of the glass pane drawn in both cross sections.
                glazingThickness = 16;
                // Groove line heights from the section bottom. The last entry of each table is the
                // top line, 15 below Height (485 for 500, 435 for 450, 510 for 525). Großlamelle
                // and Kassettenprägung draw only that top line.
                switch (SectionMotif)
                {
                    case SectionMotif.Sicke:
                        switch ((int)Height)
                        {
                            // Sicke lines come in pairs 15 apart, such as 110.75 and 125.75, plus
                            // the top line.
                            case 500:
                                horizontalLineYs.Add(110.75);
                                horizontalLineYs.Add(125.75);
                                horizontalLineYs.Add(235.75);
                                horizontalLineYs.Add(250.75);
                                horizontalLineYs.Add(360.75);
                                horizontalLineYs.Add(375.75);
                                horizontalLineYs.Add(485);
                                break;

                            case 450:
                                horizontalLineYs.Add(98.25);
                                horizontalLineYs.Add(113.25);
                                horizontalLineYs.Add(210.75);
                                horizontalLineYs.Add(225.75);
                                horizontalLineYs.Add(323.25);
                                horizontalLineYs.Add(338.25);
                                horizontalLineYs.Add(435);
                                break;

                            case 525:
                                horizontalLineYs.Add(117);
                                horizontalLineYs.Add(132);
                                horizontalLineYs.Add(248.25);
                                horizontalLineYs.Add(263.25);
                                horizontalLineYs.Add(379.5);
                                horizontalLineYs.Add(394.5);
                                horizontalLineYs.Add(510);
                                break;
                        }

                        break;

                    // Großsicke has one pair near mid-height plus the top line.
                    case SectionMotif.Großsicke:
                        switch ((int)Height)
                        {
                            case 500:
                                horizontalLineYs.Add(235);
                                horizontalLineYs.Add(250);
                                horizontalLineYs.Add(485);
                                break;

                            case 450:
                                horizontalLineYs.Add(210);
                                horizontalLineYs.Add(225);
                                horizontalLineYs.Add(435);
                                break;

                            case 525:
                                horizontalLineYs.Add(247.5);
                                horizontalLineYs.Add(262.5);
                                horizontalLineYs.Add(510);
                                break;
                        }

                        break;

                    case SectionMotif.Großlamelle:
                    case SectionMotif.Kassettenprägung:
                        switch ((int)Height)
                        {
                            case 500:
                                horizontalLineYs.Add(485);
                                break;

                            case 450:
                                horizontalLineYs.Add(435);
                                break;

                            case 525:
                                horizontalLineYs.Add(510);
                                break;
                        }

                        break;
                }

                // Lichtband glass margins: 41.15 below the section top (66.3 in a head section)
                // and 62 above the bottom.
                topOffset = 41.15;
                bottomOffset = 62;
                if (SectionModel == SectionModel.Kopfsektion) topOffset = 66.3;
                // sectionTop is the top of the drawn part. For a middle section it is Height. For
                // a bottom section it is Height minus Cut (Height 525 and Cut 100 give 425). For a
                // head section it is Cut, and for a Lichtband head section Cut minus 16.7.
                sectionTop = Height;
                switch (SectionModel)
                {
                    case SectionModel.Bodensektion:
                        sectionTop = Cut * -1 + Height;
                        break;

                    case SectionModel.Kopfsektion:
                        sectionTop = Opening == Opening.Lichtband ? Cut - 16.7 : Cut;
                        break;
                }

                // Inner frame edges: an offset of 68 for Blockzarge or 74.5 for other frames, plus
                // 2. A 1000 wide leaf with a Blockzarge gives x1 = 70 and x2 = 930.
                x1 = (sideDoorFrame.FrameKind == FrameKind.Blockzarge ? 68 : 74.5) + 2;
                x2 = doorLeaf.CoordinatingSizeWidth - ((sideDoorFrame.FrameKind == FrameKind.Blockzarge ? 68 : 74.5) + 2);
                // Vertical limits of the Lichtband glass in the front elevation. A 525 middle
                // section gives 62 to 483.85.
                glazingBottom = bottomOffset;
                glazingTop = sectionTop - topOffset;
            }

            // set the corrdinate sytem's origin.
            commands.Add(new Drafting.Ucs { Option = "move", Origin = new Drafting.XY { X = location.X, Y = location.Y } });

            // draw graphical representation.
            switch (views)
            {
                // In the front elevation, Lichtband draws a glazed band between the frame edges.
                // Every other opening draws groove lines broken around the motif, then the
                // cassette, glazing and motif blocks. Both paths end with the top line and the
                // label.
                case Cabinet.Views.FrontElevation:
                case Cabinet.Views.FrontElevation | Cabinet.Views.Combination:
                    // glazing.
                    if (Opening == Opening.Lichtband)
                    {
                        // glazing line.
                        glazingSeatMinX = 83.0;

                        // The glass runs from 83 inside each frame edge; on a 1000 leaf with a
                        // Blockzarge that is X 153 to 847. Kristall fills that rectangle with a
                        // solid on layer Doppelscheibe.
                        switch (Glazing)
                        {
                            case Glazing.Kristall:
                                commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "Doppelscheibe" });
                                commands.Add(new Drafting.Solid
                                {
                                    Point1 = new Drafting.XY { X = x1 + glazingSeatMinX, Y = glazingBottom },
                                    Point2 = new Drafting.XY { X = x1 + glazingSeatMinX, Y = glazingTop },
                                    Point3 = new Drafting.XY { X = x2 - glazingSeatMinX, Y = glazingBottom },
                                    Point4 = new Drafting.XY { X = x2 - glazingSeatMinX, Y = glazingTop }
                                });
                                // The layer goes back to 0 after each fill so the following lines
                                // are not drawn on the glazing layer.
                                commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "0" });
                                break;

                            // Two user-defined hatches over the same boundary, at +18 and −18
                            // degrees with spacing 20, cross each other to draw a diamond mesh on
                            // layer Streckgitter.
                            case Glazing.Streckgitter:
                                commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "Streckgitter" });
                                var streckgitterVertices = new List<Drafting.Vertex>
                                {
                                    new Drafting.Vertex
                                    {
                                        X = x1 + glazingSeatMinX,
                                        Y = glazingBottom,
                                        Bulge = 0
                                    },
                                    new Drafting.Vertex
                                    {
                                        X = x1 + glazingSeatMinX,
                                        Y = glazingTop,
                                        Bulge = 0
                                    },
                                    new Drafting.Vertex
                                    {
                                        X = x2 - glazingSeatMinX,
                                        Y = glazingTop,
                                        Bulge = 0
                                    },
                                    new Drafting.Vertex
                                    {
                                        X = x2 - glazingSeatMinX,
                                        Y = glazingBottom,
                                        Bulge = 0
                                    },
                                };
                                commands.Add(new Drafting.Hatch
                                {
                                    PatternType = Drafting.PatternType.User,
                                    Angle = 18,
                                    Spacing = 20,
                                    Double = false,
                                    Flags = (int)Drafting.HatchFlags.Associative,
                                    Boundary = streckgitterVertices
                                });
                                commands.Add(new Drafting.Hatch
                                {
                                    PatternType = Drafting.PatternType.User,
                                    Angle = -18,
                                    Spacing = 20,
                                    Double = false,
                                    Flags = (int)Drafting.HatchFlags.Associative,
                                    Boundary = streckgitterVertices
                                });
                                commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "0" });
                                break;
                        }

                        // The bottom and top band lines run to 10 inside the frame edges. The two
                        // vertical lines mark the glass edges at 83 inside.
                        commands.Add(new Drafting.Line { StartPoint = new Drafting.XY { X = x1 + 10, Y = glazingBottom }, EndPoint = new Drafting.XY { X = x2 - 10, Y = glazingBottom } });
                        commands.Add(new Drafting.Line { StartPoint = new Drafting.XY { X = x1 + 10, Y = glazingTop }, EndPoint = new Drafting.XY { X = x2 - 10, Y = glazingTop } });
                        commands.Add(new Drafting.Line { StartPoint = new Drafting.XY { X = x1 + glazingSeatMinX, Y = glazingBottom }, EndPoint = new Drafting.XY { X = x1 + glazingSeatMinX, Y = glazingTop } });
                        commands.Add(new Drafting.Line { StartPoint = new Drafting.XY { X = x2 - glazingSeatMinX, Y = glazingBottom }, EndPoint = new Drafting.XY { X = x2 - glazingSeatMinX, Y = glazingTop } });

                        // Stegdoppelplatte adds one block at the band centre, scaled by 2 in both
                        // directions.
                        if (Glazing == Glazing.Stegdoppelplatte)
                        {
                            commands.Add(new Drafting.Insert
                            {
                                Name = prefix + "-VA-STEGDOPPELPLATTE",
                                Position = new Drafting.XY { X = (x1 + x2) * 0.5, Y = (glazingTop + glazingBottom) * 0.5 },
                                Rotation = 0,
                                ScaleX = 2,
                                ScaleY = 2
                            });
                        }
                    }
                    else
                    {
                        // motifspace sort.
                        motifSpaces.Sort();
                        // motifSpaces was sorted just above, and the splitting loop relies on that
                        // order when it walks right to left past several spaces. Groove lines use
                        // colour index 9 until the reset to ByLayer below.
                        commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = 9 });

                        // horizontal line.
                        hatchBottom = SectionModel == SectionModel.Bodensektion ? Cut : 0;
                        // Only groove lines strictly between the cut and the top are drawn. A
                        // bottom section drops lines at or below Cut; a head section drops lines
                        // at or above Cut. Example: a Sicke 525 head section with Cut 300 keeps
                        // 117, 132, 248.25 and 263.25.
                        hatchTop = SectionModel == SectionModel.Kopfsektion ? Cut : Height;
                        foreach (double item in horizontalLineYs)
                        {
                            if (item > hatchBottom && item < hatchTop)
                            {
                                // Each line starts 10 inside the right frame edge. x1 is the start
                                // of the current segment and moves left past each motif the line
                                // crosses.
                                x1 = doorLeaf.CoordinatingSizeWidth - ((sideDoorFrame.FrameKind == FrameKind.Blockzarge ? 68 : 74.5) + 2) - 10;
                                x2 = 0;
                                foreach (MotifSpace space in motifSpaces)
                                {
                                    // A motif breaks the line only if the line lies strictly
                                    // inside the motif's vertical extent.
                                    if (item < (space.Position.Y + (space.Height * 0.5)) && item > (space.Position.Y - (space.Height * 0.5)))
                                    {
                                        if (space.Radius > 0)
                                        {
                                            double r = space.Radius;
                                            double dy = item - space.Position.Y;
                                            halfChord = Math.Sqrt((r * r) - (dy * dy));
                                            x2 = space.Position.X + halfChord;
                                            commands.Add(new Drafting.Line { StartPoint = new Drafting.XY { X = x1, Y = item }, EndPoint = new Drafting.XY { X = x2, Y = item } });

                                            // The next segment resumes at the circle's left
                                            // intersection.
                                            x1 = space.Position.X - halfChord;
                                        }
                                        else
                                        {
                                            // For a rectangular motif, the gap is the full motif
                                            // width. A 460 motif centred on 500 leaves 920 to 730
                                            // and then 270 onward.
                                            x2 = space.Position.X + (space.Width * 0.5);
                                            commands.Add(new Drafting.Line { StartPoint = new Drafting.XY { X = x1, Y = item }, EndPoint = new Drafting.XY { X = x2, Y = item } });

                                            x1 = space.Position.X - (space.Width * 0.5);
                                        }
                                    }
                                }

                                // The last segment of each line ends 10 inside the left frame
                                // edge.
                                x2 = (sideDoorFrame.FrameKind == FrameKind.Blockzarge ? 68 : 74.5) + 2 + 10;
                                commands.Add(new Drafting.Line { StartPoint = new Drafting.XY { X = x1, Y = item }, EndPoint = new Drafting.XY { X = x2, Y = item } });
                            }
                        }

                        // The line loop overwrote x1 and x2. They are reset to the frame edges
                        // because the top polyline and the label position below read them.
                        x1 = (sideDoorFrame.FrameKind == FrameKind.Blockzarge ? 68 : 74.5) + 2;
                        x2 = doorLeaf.CoordinatingSizeWidth - ((sideDoorFrame.FrameKind == FrameKind.Blockzarge ? 68 : 74.5) + 2);

                        // cassette.
                        commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = byLayer });
                        // The cassette block depends on whether a glazing point sits at exactly
                        // this position. That is true when Kassettenprägung has a glazed opening
                        // with a supported height, since both points are built from the same
                        // centre and insertY.
                        foreach (Drafting.XY position in cassetteXYs)
                        {
                            bool flag = glazingInsertXY.Exists(p => p.X == position.X && p.Y == position.Y);
                            switch (Opening)
                            {
                                case Opening.Variante1:
                                case Opening.Variante1a:
                                case Opening.Variante2:
                                case Opening.Variante3:
                                    // Glazed classic openings use the second cassette; otherwise
                                    // the plain one.
                                    blockName = flag ? prefix + "-VA-KASSETTE2" : prefix + "-VA-KASSETTE1";
                                    break;

                                case Opening.Lüftungsgitter:
                                    // The vent grille uses the third cassette when present.
                                    // Variante8, Variante9 and all other openings fall to the
                                    // plain cassette.
                                    blockName = flag ? prefix + "-VA-KASSETTE3" : prefix + "-VA-KASSETTE1";
                                    break;

                                default:
                                    blockName = prefix + "-VA-KASSETTE1";
                                    break;
                            }

                            commands.Add(new Drafting.Insert
                            {
                                Name = blockName,
                                Position = position,
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = 1
                            });
                        }

                        // glazing seating
                        foreach (Drafting.XY position in glazingInsertXY)
                        {
                            // The Kristall glazing block is placed at the same point before the
                            // motif. glazingName is empty for every other glazing and in every
                            // other view.
                            if (glazingName != string.Empty)
                            {
                                commands.Add(new Drafting.Insert
                                {
                                    Name = glazingName,
                                    Position = position,
                                    Rotation = 0,
                                    ScaleX = 1,
                                    ScaleY = 1
                                });
                            }

                            blockName = motifName;
                            // Variante1a shares the Var1 motif in the cross sections, but the
                            // front elevation uses its own block.
                            if (Opening == Opening.Variante1a) blockName = prefix + "-VA-VAR1A0";
                            // motif.
                            if (blockName != string.Empty)
                            {
                                commands.Add(new Drafting.Insert
                                {
                                    Name = blockName,
                                    Position = position,
                                    Rotation = 0,
                                    ScaleX = 1,
                                    ScaleY = 1
                                });
                            }
                        }
                    }

                    // horizontalline above glazingsection.
                    switch (SectionModel)
                    {
                        // Bottom and middle sections get a line across the top at Height, 10
                        // inside each frame edge. A head section, whose top is the cut, gets none.
                        case SectionModel.Bodensektion:
                        case SectionModel.Mittelsektion:
                            commands.Add(new Drafting.Pline
                            {
                                Flags = 0,
                                Vertices = new List<Drafting.Vertex>
                                {
                                    new Drafting.Vertex
                                    {
                                        X = x1 + 10,
                                        Y = Height,
                                        Bulge = 0
                                    },
                                    new Drafting.Vertex
                                    {
                                        X = x2 - 10,
                                        Y = Height,
                                        Bulge = 0
                                    },
                                }
                            });
                            break;
                    }

                    // measurement.
                    switch (sideDoorFrame.FrameKind)
                    {
                        // The label sits 23 inside one frame edge, justified toward that edge. For
                        // Eckzarge and Klemmzarge the side follows the hinge side. For Blockzarge,
                        // opening inward swaps the sides and opening outward keeps them. If no
                        // case matches, just stays empty and axisX keeps its earlier value.
                        case FrameKind.Eckzarge:
                        case FrameKind.Klemmzarge:
                            switch (doorLeaf.HingeSide)
                            {
                                case HingeSide.Links:
                                    just = "l";
                                    axisX = x1 + 23;
                                    break;

                                case HingeSide.Rechts:
                                    just = "r";
                                    axisX = x2 - 23;
                                    break;
                            }

                            break;

                        case FrameKind.Blockzarge:
                            switch (doorLeaf.OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    switch (doorLeaf.HingeSide)
                                    {
                                        case HingeSide.Links:
                                            just = "r";
                                            axisX = x2 - 23;
                                            break;

                                        case HingeSide.Rechts:
                                            just = "l";
                                            axisX = x1 + 23;
                                            break;
                                    }

                                    break;

                                case OpeningDirection.Auswärt:
                                    switch (doorLeaf.HingeSide)
                                    {
                                        case HingeSide.Links:
                                            just = "l";
                                            axisX = x1 + 23;
                                            break;

                                        case HingeSide.Rechts:
                                            just = "r";
                                            axisX = x2 - 23;
                                            break;
                                    }

                                    break;
                            }

                            break;
                    }

                    // The label sits at Y 13 unless it is a bottom section.
                    textY = 13;
                    switch (SectionModel)
                    {
                        case SectionModel.Mittelsektion:
                            // The "{0}" format of a double follows the current culture, so a
                            // height such as 512.5 may print with a comma.
                            label = string.Format("{0}", Height);
                            break;

                        case SectionModel.Bodensektion:
                            // The second figure is Height minus Cut plus 33, rounded to whole
                            // units, and the label moves 25 above the cut. Example: Height 525 and
                            // Cut 100 read "525/458" at Y 125.
                            label = string.Format("{0}/{1:f0}", Height, -Cut + Height + 33);
                            textY = Cut + 25;
                            break;

                        case SectionModel.Kopfsektion:
                            // A Lichtband head section shows only the cut; other head sections
                            // show the height and the cut.
                            if (Opening == Opening.Lichtband)
                            {
                                label = string.Format("{0:f0}", Cut);
                            }
                            else
                            {
                                label = string.Format("{0}/{1:f0}", Height, Cut);
                            }

                            break;
                    }

                    // The text is skipped when label is empty (no section model matched) or when
                    // the door hides section annotations. Colour 253 is used for the text and 256
                    // (ByLayer) is restored afterwards.
                    if (label != string.Empty && !(sideDoor.HideSectionAnnotations))
                    {
                        commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = 253 });
                        commands.Add(new Drafting.Text
                        {
                            Justify = just,
                            Position = new Drafting.XY { X = axisX, Y = textY },
                            Height = 26.0,
                            Rotation = 0.0,
                            Contents = label
                        });

                        commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = 256 });
                    }

                    break;

                // Vertical section AA is drawn only for Iso45. The outer face lies at X 45 and
                // heights are measured up from the section bottom.
                case Cabinet.Views.CrossSectionAA:
                    if (doorLeaf.DoorleafVariant == DoorleafVariant.Iso45)
                    {
                        if (Opening == Opening.Lichtband)
                        {
                            string insertName = string.Empty;
                            string footBlockName = string.Empty;
                            // Local copies of the margins: 62 at the bottom, and 41.15 at the top
                            // (66.3 for a head section).
                            double top = topOffset;
                            double bottom = bottomOffset;
                            switch (SectionModel)
                            {
                                case SectionModel.Bodensektion:
                                case SectionModel.Mittelsektion:
                                    // Bottom and middle sections share the middle head block.
                                    // Every section model uses the same foot block.
                                    insertName = prefix + "-VS-LB-MITTEL";
                                    footBlockName = prefix + "-VS-LB-FUSS";
                                    break;

                                case SectionModel.Kopfsektion:
                                    insertName = prefix + "-VS-LB-KOPF";
                                    footBlockName = prefix + "-VS-LB-FUSS";
                                    break;
                            }

                            // base.
                            commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = 9 });
                            // The outer face line runs at X 45 from the bottom margin to the top
                            // margin, in colour 9. The foot block goes at the section bottom and
                            // the head or middle block at sectionTop.
                            commands.Add(new Drafting.Line { StartPoint = new Drafting.XY { X = sectionThickness, Y = bottom }, EndPoint = new Drafting.XY { X = sectionThickness, Y = sectionTop - top } });
                            commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = byLayer });
                            commands.Add(new Drafting.Insert
                            {
                                Name = footBlockName,
                                Position = new Drafting.XY { X = sectionThickness, Y = 0 },
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = 1
                            });
                            commands.Add(new Drafting.Insert
                            {
                                Name = insertName,
                                Position = new Drafting.XY { X = sectionThickness, Y = sectionTop },
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = 1
                            });

                            // glazing.
                            switch (Glazing)
                            {
                                // The glass stands at X 9 and reaches 12 past each margin into the
                                // beads; a 525 middle section gives 50 to 495.85. Streckgitter is
                                // drawn as an open single line.
                                case Glazing.Streckgitter:
                                    commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "Streckgitter" });
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex
                                            {
                                                X = 9,
                                                Y = bottom - 12,
                                                Bulge = 0
                                            },
                                            new Drafting.Vertex
                                            {
                                                X = 9,
                                                Y = sectionTop - top + 12,
                                                Bulge = 0
                                            },
                                        }
                                    });
                                    break;

                                default:
                                    // Every other glazing is drawn as a closed pane 16 thick, from
                                    // X 9 to 25.
                                    commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "Doppelscheibe" });
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = (int)Drafting.PlineFlags.Closed, // closed.
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex
                                            {
                                                X = 9,
                                                Y = bottom - 12,
                                                Bulge = 0
                                            },
                                            new Drafting.Vertex
                                            {
                                                X = 9,
                                                Y = sectionTop - top + 12,
                                                Bulge = 0
                                            },
                                            new Drafting.Vertex
                                            {
                                                X = 9 + glazingThickness,
                                                Y = sectionTop - top + 12,
                                                Bulge = 0
                                            },
                                            new Drafting.Vertex
                                            {
                                                X = 9 + glazingThickness,
                                                Y = bottom - 12,
                                                Bulge = 0
                                            },
                                        }
                                    });
                                    break;
                            }

                            commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "0" });
                            // Bead blocks are the 32 size for Streckgitter and the 20 size
                            // otherwise. The upper bead uses ScaleY −1, which mirrors the same
                            // block so it faces down onto the glass.
                            string glazingSeatName = this.Glazing == Glazing.Streckgitter ? prefix + "-VS-GLASLEISTE32" : prefix + "-VS-GLASLEISTE20";
                            commands.Add(new Drafting.Insert
                            {
                                Name = glazingSeatName,
                                Position = new Drafting.XY { X = sectionThickness, Y = bottom },
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = 1
                            });
                            commands.Add(new Drafting.Insert
                            {
                                Name = glazingSeatName,
                                Position = new Drafting.XY { X = sectionThickness, Y = sectionTop - top },
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = -1
                            });
                        }
                        else
                        {
                            // For non-Lichtband openings the profile comes from a stored
                            // cross-section keyed by sectionName. The side that is not cut is
                            // passed as 0, whereas the front elevation uses Height as its uncut
                            // top.
                            hatchBottom = 0;
                            hatchTop = 0;
                            switch (SectionModel)
                            {
                                case SectionModel.Bodensektion:
                                    hatchBottom = Cut;
                                    break;

                                case SectionModel.Kopfsektion:
                                    hatchTop = Cut;
                                    break;
                            }

                            // The stored profile receives the cut limits, the depth of 45, the
                            // motif centre and the glass height. Its commands are appended in the
                            // order it returns them.
                            foreach (Drafting.Command item in Constants.IsoCrossSections[sectionName].GetCommands(hatchBottom, hatchTop, sectionThickness, insertY, glazingHeight))
                            {
                                commands.Add(item);
                            }

                            // The motif block is centred in the depth at X 22.5. It needs both a
                            // name and the glazing flag, so Lichtband and uncovered openings add
                            // none.
                            if (motifName != string.Empty && hasGlazing)
                            {
                                commands.Add(new Drafting.Insert
                                {
                                    Name = motifName,
                                    Position = new Drafting.XY { X = sectionThickness * 0.5, Y = insertY },
                                    Rotation = 0,
                                    ScaleX = 1,
                                    ScaleY = 1
                                });
                            }
                        }
                    }

                    break;

                case Cabinet.Views.CrossSectionBB:
                    // Horizontal section BB is drawn only for Iso45. The inner face lies at Y 0,
                    // the outer face at Y 45, and X runs across the leaf width.
                    if (doorLeaf.DoorleafVariant == DoorleafVariant.Iso45)
                    {
                        if (Opening == Opening.Lichtband)
                        {
                            // Lichtband places an outer bar block at each frame edge, both on the
                            // outer face at Y 45. The right one is mirrored with ScaleX −1.
                            commands.Add(new Drafting.Insert
                            {
                                Name = prefix + "-HS-AUßENSPROSSE",
                                Position = new Drafting.XY { X = x1, Y = sectionThickness },
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = 1
                            });
                            commands.Add(new Drafting.Insert
                            {
                                Name = prefix + "-HS-AUßENSPROSSE",
                                Position = new Drafting.XY { X = x2, Y = sectionThickness },
                                Rotation = 0,
                                ScaleX = -1,
                                ScaleY = 1
                            });

                            // glazing.
                            glazingSeatMinX = 83;
                            // The outer face line spans the glass opening, 83 inside each frame
                            // edge. The 83 is set again just above because the front elevation
                            // branch that also sets it does not run for this view.
                            commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = 9 });
                            commands.Add(new Drafting.Line
                            {
                                StartPoint = new Drafting.XY { X = x1 + glazingSeatMinX, Y = sectionThickness },
                                EndPoint = new Drafting.XY { X = x2 - glazingSeatMinX, Y = sectionThickness }
                            });
                            commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = byLayer });
                            // The glass lies at Y 9 and reaches 12 past each glass edge into the
                            // beads. Streckgitter is an open line; other glazings are a closed
                            // pane 16 thick, from Y 9 to 25.
                            if (Glazing == Glazing.Streckgitter)
                            {
                                commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "Streckgitter" });
                                commands.Add(new Drafting.Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Drafting.Vertex>
                                    {
                                        new Drafting.Vertex
                                        {
                                            X = x1 + glazingSeatMinX - 12,
                                            Y = 9,
                                            Bulge = 0
                                        },
                                        new Drafting.Vertex
                                        {
                                            X = x2 - glazingSeatMinX + 12,
                                            Y = 9,
                                            Bulge = 0
                                        },
                                    }
                                });
                            }
                            else
                            {
                                commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "Doppelscheibe" });
                                commands.Add(new Drafting.Pline
                                {
                                    Flags = (int)Drafting.PlineFlags.Closed, // closed.
                                    Vertices = new List<Drafting.Vertex>
                                    {
                                        new Drafting.Vertex
                                        {
                                            X = x1 + glazingSeatMinX - 12,
                                            Y = 9,
                                            Bulge = 0
                                        },
                                        new Drafting.Vertex
                                        {
                                            X = x1 + glazingSeatMinX - 12,
                                            Y = 9 + glazingThickness,
                                            Bulge = 0
                                        },
                                        new Drafting.Vertex
                                        {
                                            X = x2 - glazingSeatMinX + 12,
                                            Y = 9 + glazingThickness,
                                            Bulge = 0
                                        },
                                        new Drafting.Vertex
                                        {
                                            X = x2 - glazingSeatMinX + 12,
                                            Y = 9,
                                            Bulge = 0
                                        },
                                    }
                                });
                            }

                            // The layer goes back to 0 so the bead blocks are not inserted on the
                            // glazing layer.
                            commands.Add(new Drafting.SystemVariables.Clayer { LayerName = "0" });
                            // Beads sit at both glass edges, the right one mirrored with ScaleX
                            // −1. They use the 32 size for Streckgitter and 20 otherwise.
                            string glazingSeatName = this.Glazing == Glazing.Streckgitter ? prefix + "-HS-GLASLEISTE32" : prefix + "-HS-GLASLEISTE20";
                            commands.Add(new Drafting.Insert
                            {
                                Name = glazingSeatName,
                                Position = new Drafting.XY { X = x1 + glazingSeatMinX, Y = sectionThickness },
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = 1
                            });
                            commands.Add(new Drafting.Insert
                            {
                                Name = glazingSeatName,
                                Position = new Drafting.XY { X = x2 - glazingSeatMinX, Y = sectionThickness },
                                Rotation = 0,
                                ScaleX = -1,
                                ScaleY = 1
                            });
                        }
                        else
                        {
                            // Skin lines on both faces, Y 0 and Y 45, run from the right frame
                            // edge leftward and break around each glazing point by the glass
                            // width. Example: a 1000 leaf with a Blockzarge and Variante1 (glass
                            // 436) gives 930 to 718 and 282 to 70 on each face. Without glazing
                            // there is a single line from 930 to 70.
                            commands.Add(new Drafting.SystemVariables.Cecolor { ColorIndex = byLayer });
                            x1 = doorLeaf.CoordinatingSizeWidth - ((sideDoorFrame.FrameKind == FrameKind.Blockzarge ? 68 : 74.5) + 2);
                            x2 = 0;
                            foreach (Drafting.XY position in glazingInsertXY)
                            {
                                x2 = position.X + glazingWidth * 0.5;
                                commands.Add(new Drafting.Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Drafting.Vertex>
                                    {
                                        new Drafting.Vertex
                                        {
                                            X = x1,
                                            Y = 0,
                                            Bulge = 0
                                        },
                                        new Drafting.Vertex
                                        {
                                            X = x2,
                                            Y = 0,
                                            Bulge = 0
                                        }
                                    }
                                });

                                commands.Add(new Drafting.Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Drafting.Vertex>
                                    {
                                        new Drafting.Vertex
                                        {
                                            X = x1,
                                            Y = sectionThickness,
                                            Bulge = 0
                                        },
                                        new Drafting.Vertex
                                        {
                                            X = x2,
                                            Y = sectionThickness,
                                            Bulge = 0
                                        }
                                    }
                                });
                                // The next segment starts at the glass's left edge.
                                x1 = position.X - glazingWidth * 0.5;
                            }

                            // The final segment ends exactly at the left frame edge, with none of
                            // the 10 inset the front elevation lines use.
                            x2 = (sideDoorFrame.FrameKind == FrameKind.Blockzarge ? 68 : 74.5) + 2;
                            commands.Add(new Drafting.Pline
                            {
                                Flags = 0,
                                Vertices = new List<Drafting.Vertex>
                                {
                                    new Drafting.Vertex
                                    {
                                        X = x1,
                                        Y = 0,
                                        Bulge = 0
                                    },
                                    new Drafting.Vertex
                                    {
                                        X = x2,
                                        Y = 0,
                                        Bulge = 0
                                    }
                                }
                            });

                            commands.Add(new Drafting.Pline
                            {
                                Flags = 0,
                                Vertices = new List<Drafting.Vertex>
                                {
                                    new Drafting.Vertex
                                    {
                                        X = x1,
                                        Y = sectionThickness,
                                        Bulge = 0
                                    },
                                    new Drafting.Vertex
                                    {
                                        X = x2,
                                        Y = sectionThickness,
                                        Bulge = 0
                                    }
                                }
                            });

                            // A motif block goes at each glazing point, centred in the depth at Y
                            // 22.5. The motif name is skipped when empty.
                            foreach (Drafting.XY item in glazingInsertXY)
                            {
                                if (motifName != string.Empty)
                                {
                                    commands.Add(new Drafting.Insert
                                    {
                                        Name = motifName,
                                        Position = new Drafting.XY { X = item.X, Y = sectionThickness * 0.5 },
                                        Rotation = 0,
                                        ScaleX = 1,
                                        ScaleY = 1
                                    });
                                }
                            }
                        }
                    }

                    break;
            }

            // restore ucs.
            commands.Add(new Drafting.Ucs { Option = "move", Origin = new Drafting.XY { X = location.X * -1, Y = location.Y * -1 } });
        }
    }
}
