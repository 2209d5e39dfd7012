/*
 * Holds the settings of one section of a hinged garage door's paneling and turns them into
 * drafting commands appended to a caller's list. Both Draw overloads first derive lookup values
 * from the motif, the truncated height, the opening, the section model and the paneling's
 * coordinating height. They then emit geometry between a UCS move to the given location and a move
 * back by its negation. The first overload draws only CrossSectionAA; the second draws the front
 * elevation and CrossSectionBB, with a panel width and swap and mirror switches. Only the Iso45
 * doorleaf variant fills the lookup values, and data must be a HingedGarageDoor.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Per-section settings read by the two Draw overloads below. The enum properties carry
    /// StringEnumConverter, so Newtonsoft.Json writes and reads them by member name rather than by
    /// number. Renaming an enum member therefore breaks existing JSON, while reordering members
    /// does not. XmlSerializer sees the same public properties.
    /// </summary>
    [Serializable]
    public class HingedGarageDoorPanelSection
    {
        /// <summary>
        /// Backing field for Number, which XmlSerializer writes as an attribute of the section
        /// element rather than as a child element because of the XmlAttribute marker.
        /// </summary>
        private int _number;
        [XmlAttribute]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// Chooses between Bodensektion, Mittelsektion and Kopfsektion handling: how Cut changes
        /// the drawn height, which closing edges are drawn and how the section annotation reads.
        /// The field has no initialiser, so a new section starts with the enum's default member.
        /// </summary>
        private SectionModel _sectionModel;
        [JsonConverter(typeof(StringEnumConverter))]
        public SectionModel SectionModel
        {
            get { return _sectionModel; }
            set { _sectionModel = value; }
        }

        /// <summary>
        /// Defaults to Sicke. The motif selects the cross-section model name, the table of offsets
        /// for the opening, and the table of marking positions. Großlamelle and Kassettenprägung
        /// share one model name and one marking table, and only Kassettenprägung adds an emblem.
        /// </summary>
        private SectionMotif _sectionMotif = SectionMotif.Sicke;
        [JsonConverter(typeof(StringEnumConverter))]
        public SectionMotif SectionMotif
        {
            get { return _sectionMotif; }
            set { _sectionMotif = value; }
        }

        /// <summary>
        /// Backing field for the surface setting, defaulting to Woodgrain and serialized to JSON by
        /// member name.
        /// </summary>
        private SectionSurface _sectionSurface = SectionSurface.Woodgrain;
        [JsonConverter(typeof(StringEnumConverter))]
        public SectionSurface SectionSurface
        {
            get { return _sectionSurface; }
            set { _sectionSurface = value; }
        }

        /// <summary>
        /// Defaults to 500. Draw casts it to int before every table lookup, so 500.9 is treated as
        /// 500. Only 450, 500 and 525 have entries: any other height leaves the opening offset at 0
        /// and the marking list empty, and it still builds a model name such as
        /// "DE-ISO45-VS-SICKE-480".
        /// </summary>
        private double _height = 500;
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Meaning depends on SectionModel. For Bodensektion the drawn height is Height minus Cut,
        /// and Cut is the lower limit for markings and the hinge argument of the cross section. For
        /// Kopfsektion Cut becomes the drawn height and the upper limit for markings. For
        /// Mittelsektion it is ignored. The default of 0 leaves a bottom section at full height.
        /// </summary>
        private double _cut = 0;
        public double Cut
        {
            get { return _cut; }
            set { _cut = value; }
        }

        /// <summary>
        /// Selects the glazing and grille block names and the cutout dimensions. Lichtband switches
        /// both Draw overloads to a separate strip-glazing path. Openings missing from the opening
        /// switches get no glazing at all.
        /// </summary>
        private Opening _opening;
        [JsonConverter(typeof(StringEnumConverter))]
        public Opening Opening
        {
            get { return _opening; }
            set { _opening = value; }
        }

        /// <summary>
        /// Both leaf flags start true. The first Draw treats the opening as present if either flag
        /// is set. The second Draw picks exactly one flag from the paneling's opening direction,
        /// hinge side and the mirror switch.
        /// </summary>
        private bool _openingInActivePanel = true;
        public bool OpeningInActivePanel
        {
            get { return _openingInActivePanel; }
            set { _openingInActivePanel = value; }
        }

        /// <summary>
        /// Second leaf flag. See the active-leaf flag above for how the two Draw overloads combine
        /// them.
        /// </summary>
        private bool _openingInPassivePanel = true;
        public bool OpeningInPassivePanel
        {
            get { return _openingInPassivePanel; }
            set { _openingInPassivePanel = value; }
        }

        /// <summary>
        /// Defaults to Klar. Streckgitter switches the strip glazing to mesh geometry and the wider
        /// bead block. Kristall adds an extra block over each front-view opening. Stegdoppelplatte
        /// adds a centred symbol to the front-view strip.
        /// </summary>
        private Glazing _glazing = Glazing.Klar;
        [JsonConverter(typeof(StringEnumConverter))]
        public Glazing Glazing
        {
            get { return _glazing; }
            set { _glazing = value; }
        }

        /// <summary>
        /// Appends the CrossSectionAA drawing of this section to commands, offset by location. For
        /// any other view, or any variant other than Iso45, it emits only the two UCS moves. With a
        /// vertical section layout it draws two outline lines. Otherwise it draws either the
        /// Lichtband strip or the cross-section model looked up by name, plus an optional glazing
        /// block.
        /// </summary>
        public void Draw(List<Command> commands, Views views, XY location, object data)
        {
            // data must be a HingedGarageDoor. The as cast yields null for anything else, and the
            // next line then dereferences it and throws.
            HingedGarageDoor garageDoor = data as HingedGarageDoor;
            HingedGarageDoorFrame doorFrame = garageDoor.DoorFrame;
            HingedGarageDoorPaneling paneling = garageDoor.Paneling;

            string modelName = string.Empty;
            string glazingName = string.Empty;
            double openingWidth = 0;
            double tiltAngle = 0;
            double glazingY = 0;
            double height = 0;
            // Starting values for the pane thickness and the top and bottom strip insets. The
            // Iso45 branch assigns the same numbers again before use.
            double glazingWidth = 16;
            double glazingTopDefaultY = 41.15;
            double glazingBottomDefaultY = 62;
            bool glazingExists = false;

            // Colour index restored after the strip centre line is drawn in colour 9.
            short annotationColorIndex = 256;

            // Every block and model name built below starts with this prefix, so it stays empty
            // for variants other than Iso45.
            string prefix = string.Empty;
            if (paneling.DoorleafVariant == DoorleafVariant.Iso45)
            {
                prefix = "DE-ISO45";
            }

            // All lookup values are filled only for Iso45. For other variants modelName stays
            // empty and tiltAngle, glazingY and height stay 0. The view branches below also
            // require Iso45, so nothing but the UCS pair is emitted.
            if (paneling.DoorleafVariant == DoorleafVariant.Iso45)
            {
                // Builds the cross-section model key from the motif and the truncated height. For
                // example, Sicke at 500 gives "DE-ISO45-VS-SICKE-500", and Kassettenprägung at 450
                // gives "DE-ISO45-VS-GROßLAMELLE-450". A motif outside these cases leaves the name
                // empty.
                switch (this.SectionMotif)
                {
                    case SectionMotif.Sicke:
                        modelName = string.Format("{0}-VS-SICKE-{1}", prefix, (int)this.Height);
                        break;

                    case SectionMotif.Großsicke:
                        modelName = string.Format("{0}-VS-GROßSICKE-{1}", prefix, (int)this.Height);
                        break;

                    case SectionMotif.Großlamelle:
                    case SectionMotif.Kassettenprägung:
                        modelName = string.Format("{0}-VS-GROßLAMELLE-{1}", prefix, (int)this.Height);
                        break;
                }

                // tiltAngle 45 serves as the X of the second outline line and the Lichtband parts
                // in this view, and its half, 22.5, as the X of the glazing insert.
                tiltAngle = 45;
                glazingY = 0;

                // Looks up the Y of the opening within the section from motif, truncated height,
                // opening and, for bottom-section grilles, the paneling's coordinating height.
                // glazingY stays 0 for heights other than 450, 500 and 525. The same table appears
                // as panelOffset in the second Draw, so a change here needs the same change there.
                switch (this.SectionMotif)
                {
                    case SectionMotif.Sicke:
                        switch ((int)this.Height)
                        {
                            // For Sicke at 500, Variante8 and Variante9 sit at 243.25, and every
                            // other opening, including Lichtband and none, sits at 180.75 unless
                            // the grille rule below raises it.
                            case 500:
                                switch (this.Opening)
                                {
                                    case Opening.Variante8:
                                    case Opening.Variante9:
                                        glazingY = 243.25;
                                        break;

                                    case Opening.Lüftungsgitter:
                                        glazingY = 180.75;
                                        // A grille in a bottom section moves up to 368.25 only
                                        // when the coordinating height lies in 1776–1950 or in
                                        // 2246–2385, bounds included. For example, 1800 gives
                                        // 368.25, while 2000 keeps 180.75.
                                        if (this.SectionModel == SectionModel.Bodensektion)
                                        {
                                            if (paneling.CoordinatingSizeHeight >= 1776
                                                && paneling.CoordinatingSizeHeight <= 1950)
                                            {
                                                glazingY = 368.25;
                                            }

                                            if (paneling.CoordinatingSizeHeight >= 2246
                                                 && paneling.CoordinatingSizeHeight <= 2385)
                                            {
                                                glazingY = 368.25;
                                            }
                                        }
                                        break;

                                    default:
                                        glazingY = 180.75;
                                        break;
                                }
                                break;

                            // At 450 the Variante8/9 distinction does not exist: a grille sits at
                            // 330.75 in a bottom section and at 162 elsewhere, and every other
                            // opening sits at 218.25, with no coordinating-height rule.
                            case 450:
                                if (this.Opening == Opening.Lüftungsgitter)
                                {
                                    glazingY = this.SectionModel == SectionModel.Bodensektion ? 330.75 : 162;
                                }
                                else
                                {
                                    glazingY = 218.25;
                                }
                                break;

                            // At 525 the pattern of 500 repeats with 255.75 for Variante8/9 and
                            // 190.125 otherwise. A bottom-section grille moves to 387 for
                            // coordinating heights 1951–2035 or 2386–2500.
                            case 525:
                                switch (this.Opening)
                                {
                                    case Opening.Variante8:
                                    case Opening.Variante9:
                                        glazingY = 255.75;
                                        break;

                                    case Opening.Lüftungsgitter:
                                        glazingY = 190.125;
                                        if (this.SectionModel == SectionModel.Bodensektion)
                                        {
                                            if (paneling.CoordinatingSizeHeight >= 1951 && paneling.CoordinatingSizeHeight <= 2035)
                                            {
                                                glazingY = 387;
                                            }

                                            if (paneling.CoordinatingSizeHeight >= 2386 && paneling.CoordinatingSizeHeight <= 2500)
                                            {
                                                glazingY = 387;
                                            }
                                        }
                                        break;

                                    default:
                                        glazingY = 190.125;
                                        break;
                                }
                                break;
                        }
                        break;

                    // For the larger motifs every opening other than the grille takes the higher
                    // offset, not just Variante8/9. For example, Variante1 at 500 sits at 243.25
                    // here, against 180.75 with Sicke. The grille rules match the Sicke ones.
                    case SectionMotif.Großsicke:
                    case SectionMotif.Großlamelle:
                    case SectionMotif.Kassettenprägung:
                        switch ((int)this.Height)
                        {
                            case 500:
                                if (this.Opening == Opening.Lüftungsgitter)
                                {
                                    glazingY = 180.75;
                                    if (this.SectionModel == SectionModel.Bodensektion)
                                    {
                                        if (paneling.CoordinatingSizeHeight >= 1776
                                            && paneling.CoordinatingSizeHeight <= 1950)
                                        {
                                            glazingY = 368.25;
                                        }

                                        if (paneling.CoordinatingSizeHeight >= 2246
                                            && paneling.CoordinatingSizeHeight <= 2385)
                                        {
                                            glazingY = 368.25;
                                        }
                                    }
                                }
                                else
                                {
                                    glazingY = 243.25;
                                }
                                break;

                            case 450:
                                if (this.Opening == Opening.Lüftungsgitter)
                                {
                                    glazingY = this.SectionModel == SectionModel.Bodensektion ? 330.75 : 162;
                                }
                                else
                                {
                                    glazingY = 218.25;
                                }
                                break;

                            case 525:
                                if (this.Opening == Opening.Lüftungsgitter)
                                {
                                    glazingY = 190.125;
                                    if (this.SectionModel == SectionModel.Bodensektion)
                                    {
                                        if (paneling.CoordinatingSizeHeight >= 1951 && paneling.CoordinatingSizeHeight <= 2035)
                                        {
                                            glazingY = 387;
                                        }

                                        if (paneling.CoordinatingSizeHeight >= 2386 && paneling.CoordinatingSizeHeight <= 2500)
                                        {
                                            glazingY = 387;
                                        }
                                    }
                                }
                                else
                                {
                                    glazingY = 255.75;
                                }
                                break;
                        }
                        break;
                }

                // Sets the glazing block name only for CrossSectionAA, and records the opening
                // width passed to the cross-section model. Lichtband and any opening not listed
                // leave glazingExists false and openingWidth 0.
                switch (this.Opening)
                {
                    case Opening.Variante1:
                    case Opening.Variante1a:
                        if (views == Views.CrossSectionAA)
                        {
                            glazingName = prefix + "-VS-VAR1";
                        }
                        openingWidth = 236;
                        glazingExists = true;
                        break;

                    case Opening.Variante2:
                        if (views == Views.CrossSectionAA)
                        {
                            glazingName = prefix + "-VS-VAR2";
                        }
                        openingWidth = 236;
                        glazingExists = true;
                        break;

                    case Opening.Variante3:
                        if (views == Views.CrossSectionAA)
                        {
                            glazingName = prefix + "-VS-VAR3";
                        }
                        openingWidth = 236;
                        glazingExists = true;
                        break;

                    case Opening.Variante8:
                        if (views == Views.CrossSectionAA)
                        {
                            glazingName = prefix + "-VS-VAR8";
                        }
                        openingWidth = 313;
                        glazingExists = true;
                        break;

                    case Opening.Variante9:
                        if (views == Views.CrossSectionAA)
                        {
                            glazingName = prefix + "-VS-VAR9";
                        }
                        openingWidth = 295;
                        glazingExists = true;
                        break;

                    case Opening.Lüftungsgitter:
                        if (views == Views.CrossSectionAA)
                        {
                            glazingName = prefix + "-VS-GITTER";
                        }
                        openingWidth = 78;
                        glazingExists = true;
                        break;
                }

                // In this view the opening counts if either leaf has it; only when both flags are
                // false is the glazing block suppressed.
                glazingExists = glazingExists && (this.OpeningInActivePanel || this.OpeningInPassivePanel);

                glazingWidth = 16;
                glazingTopDefaultY = 41.15;
                glazingBottomDefaultY = 62;
                // A top section keeps a larger inset of 66.3 at its top edge instead of 41.15. The
                // bottom inset stays 62 for all section models.
                if (this.SectionModel == SectionModel.Kopfsektion)
                {
                    glazingTopDefaultY = 66.3;
                }
                // Drawn height of the section: Height for Mittelsektion, Height minus Cut for
                // Bodensektion, and Cut for Kopfsektion. For example, Height 500 with Cut 120
                // gives 380 for a bottom section.
                height = this.Height;
                switch (this.SectionModel)
                {
                    case SectionModel.Bodensektion:
                        height = (-this.Cut + this.Height);
                        break;

                    case SectionModel.Kopfsektion:
                        // A top section with Lichtband loses a further 16.7, so Cut 300 gives a
                        // drawn height of 283.3. Other openings keep 300.
                        height = this.Opening == Opening.Lichtband ? this.Cut - 16.7 : this.Cut;
                        break;
                }
            }

            // Shifts the coordinate origin to location so all geometry below is written relative
            // to the section. The matching move by the negated location at the end restores the
            // origin, so both moves must stay paired on every path.
            Ucs ucs;
            ucs = new Ucs();
            ucs.Option = "move";
            ucs.Origin = new XY { X = location.X, Y = location.Y };
            commands.Add(ucs);

            if (views == Views.CrossSectionAA)
            {
                // In a vertical section layout the section appears as two vertical lines at X 0
                // and X 45, from Y 85.5 to the coordinating height minus 108.5. For example, 2000
                // gives an end Y of 1891.5.
                if (paneling.HasVerticalSectionLayout)
                {
                    if (paneling.DoorleafVariant == DoorleafVariant.Iso45)
                    {
                        Line cmd;

                        cmd = new Line();
                        cmd.StartPoint = new XY { X = 0, Y = 85.5 };
                        cmd.EndPoint = new XY { X = 0, Y = paneling.CoordinatingSizeHeight - 108.5 };
                        commands.Add(cmd);

                        cmd = new Line();
                        cmd.StartPoint = new XY { X = tiltAngle, Y = 85.5 };
                        cmd.EndPoint = new XY { X = tiltAngle, Y = paneling.CoordinatingSizeHeight - 108.5 };
                        commands.Add(cmd);
                    }
                }
                else
                {
                    if (paneling.DoorleafVariant == DoorleafVariant.Iso45)
                    {
                        // The Lichtband path draws the strip glazing from separate head, foot,
                        // pane and bead parts instead of a cross-section model.
                        if (this.Opening == Opening.Lichtband)
                        {
                            string glazingLeistenKopfTop = string.Empty;
                            string glazingLeistenBottom = string.Empty;
                            // cutHeight is the top inset and panelHeight the bottom inset, so the
                            // glazed span runs from Y 62 to height − cutHeight. For a middle
                            // section of 500 that is 62 to 458.85; for a top section cut to 283.3
                            // it is 62 to 217.
                            double cutHeight = glazingTopDefaultY;
                            double panelHeight = glazingBottomDefaultY;
                            switch (this.SectionModel)
                            {
                                case SectionModel.Bodensektion:
                                case SectionModel.Mittelsektion:
                                    // Bottom and middle sections share the middle head block; only
                                    // a top section uses the Kopf head. All three use the same
                                    // foot block. A section model outside these cases leaves both
                                    // names empty.
                                    glazingLeistenKopfTop = prefix + "-VS-LB-MITTEL";
                                    glazingLeistenBottom = prefix + "-VS-LB-FUSS";
                                    break;

                                case SectionModel.Kopfsektion:
                                    glazingLeistenKopfTop = prefix + "-VS-LB-KOPF";
                                    glazingLeistenBottom = prefix + "-VS-LB-FUSS";
                                    break;
                            }

                            // The centre line of the strip is drawn in colour 9, then the colour
                            // is reset to annotationColorIndex so later parts are not drawn in 9.
                            Cecolor cecolor;
                            cecolor = new Cecolor();
                            cecolor.ColorIndex = 9;
                            commands.Add(cecolor);

                            Line cmd;
                            cmd = new Line();
                            cmd.StartPoint = new XY { X = tiltAngle, Y = panelHeight };
                            cmd.EndPoint = new XY { X = tiltAngle, Y = height - cutHeight };
                            commands.Add(cmd);

                            cecolor = new Cecolor();
                            cecolor.ColorIndex = annotationColorIndex;
                            commands.Add(cecolor);

                            // Foot block at the bottom of the section and head block at its drawn
                            // height, both at X 45 and unscaled.
                            Insert insert;
                            insert = new Insert();
                            insert.Name = glazingLeistenBottom;
                            insert.Position = new XY { X = tiltAngle, Y = 0 };
                            insert.Rotation = 0;
                            insert.ScaleX = 1;
                            insert.ScaleY = 1;
                            commands.Add(insert);

                            insert = new Insert();
                            insert.Name = glazingLeistenKopfTop;
                            insert.Position = new XY { X = tiltAngle, Y = height };
                            insert.Rotation = 0;
                            insert.ScaleX = 1;
                            insert.ScaleY = 1;
                            commands.Add(insert);

                            Clayer layer;
                            // Mesh is an open two-point polyline at X 9, reaching 12 beyond each
                            // inset. Any other glazing is a closed rectangle from X 9 to 25. For a
                            // middle section of 500 both span Y 50 to 470.85.
                            if (this.Glazing == Glazing.Streckgitter)
                            {
                                layer = new Clayer();
                                layer.LayerName = "Streckgitter";
                                commands.Add(layer);
                                Pline pline;
                                pline = new Pline();
                                pline.Vertices = new List<Vertex>
                                {
                                    new Vertex { X = 9, Y = panelHeight - 12 },
                                    new Vertex { X = 9, Y = height - cutHeight + 12 }
                                };
                                commands.Add(pline);
                            }
                            else
                            {
                                layer = new Clayer();
                                layer.LayerName = "Doppelscheibe";
                                commands.Add(layer);
                                Pline pline;
                                pline = new Pline();
                                pline.Flags = (int)PlineFlags.Closed;
                                pline.Vertices = new List<Vertex>
                                {
                                    new Vertex { X = 9, Y = panelHeight - 12 },
                                    new Vertex { X = 9, Y = height - cutHeight + 12 },
                                    new Vertex { X = 9 + glazingWidth, Y = height - cutHeight + 12 },
                                    new Vertex { X = 9 + glazingWidth, Y = panelHeight - 12 }
                                };
                                commands.Add(pline);
                            }
                            // Returns to layer "0" after the pane so the bead inserts that follow
                            // are not placed on the glazing layer.
                            layer = new Clayer();
                            layer.LayerName = "0";
                            commands.Add(layer);

                            // Mesh takes the 32 bead and every other glazing the 20 bead. The
                            // second insert sits at the top of the glazed span with ScaleY −1, so
                            // the same block appears flipped vertically there.
                            string glazingLeisteSide = this.Glazing == Glazing.Streckgitter ? prefix + "-VS-GLASLEISTE32" : prefix + "-VS-GLASLEISTE20";
                            insert = new Insert();
                            insert.Name = glazingLeisteSide;
                            insert.Position = new XY { X = tiltAngle, Y = panelHeight };
                            insert.Rotation = 0;
                            insert.ScaleX = 1;
                            insert.ScaleY = 1;
                            commands.Add(insert);

                            insert = new Insert();
                            insert.Name = glazingLeisteSide;
                            insert.Position = new XY { X = tiltAngle, Y = height - cutHeight };
                            insert.Rotation = 0;
                            insert.ScaleX = 1;
                            insert.ScaleY = -1;
                            commands.Add(insert);
                        }
                        else
                        {
                            // The cross-section model receives the bottom cut as hinge and the top
                            // cut as top. A middle section passes 0 for both.
                            double hinge = 0;
                            double top = 0;
                            switch (this.SectionModel)
                            {
                                case SectionModel.Bodensektion:
                                    hinge = this.Cut;
                                    break;

                                case SectionModel.Kopfsektion:
                                    top = this.Cut;
                                    break;
                            }
                            // With neither leaf carrying the opening, the model is asked for a
                            // width of 0 rather than the width chosen above.
                            if (!(this.OpeningInActivePanel || this.OpeningInPassivePanel))
                            {
                                openingWidth = 0;
                            }
                            // Fetches the model by the key built from motif and truncated height
                            // and appends its commands in order. modelName must name an existing
                            // entry of Constants.IsoCrossSections.
                            foreach(Command command in Constants.IsoCrossSections[modelName].GetCommands(hinge, top, tiltAngle, glazingY, openingWidth))
                            {
                                commands.Add(command);
                            }

                            // The glazing block is added only when a name was set for this view
                            // and a leaf carries the opening. It sits at X 22.5, half the 45
                            // spacing, and at the looked-up Y.
                            if (glazingName != string.Empty && glazingExists)
                            {
                                Insert insert = new Insert();
                                insert.Name = glazingName;
                                insert.Position = new XY { X = tiltAngle * 0.5, Y = glazingY };
                                insert.Rotation = 0;
                                insert.ScaleX = 1;
                                insert.ScaleY = 1;
                                commands.Add(insert);
                            }
                        }
                    }
                }
            }
            // Undoes the origin move at the start of the method, so commands appended by later
            // callers are again in the original coordinates.
            ucs = new Ucs();
            ucs.Option = "move";
            ucs.Origin = new XY { X = -location.X, Y = -location.Y };
            commands.Add(ucs);
        }

        /// <summary>
        /// Appends the front elevation or the CrossSectionBB drawing of this section, offset by
        /// location. panelwidth places the opening and the strip ends. mirror negates the X of
        /// nearly every position. swap exchanges X and Y of the cross-section polylines in a
        /// vertical layout. Any other view value emits only the two UCS moves.
        /// </summary>
        public void Draw(List<Command> commands, Views views, XY location, object data, double panelwidth, bool swap, bool mirror)
        {
            // Same precondition as the first overload: data must be a HingedGarageDoor, or the
            // next line throws.
            HingedGarageDoor garageDoor = data as HingedGarageDoor;
            HingedGarageDoorFrame doorFrame = garageDoor.DoorFrame;
            HingedGarageDoorPaneling paneling = garageDoor.Paneling;
            string modelName = string.Empty;
            string glazingName = string.Empty;
            string lockName = string.Empty;
            string emblemName = string.Empty;

            double panelOffset = 0;
            double tiltAngle = 0;
            double emblemWidth = 0;
            double emblemHeight = 0;

            // Multiplies almost every X below. For example, with mirror set, a motif at 434 is
            // drawn at −434, and inserts take this factor as their X scale so blocks flip too.
            double mirrorFactor = mirror ? -1 : 1;

            double openingRadius = 0;
            double openingY = 0;
            double glazingWidth = 0;
            double glazingHeight = 0;
            double height = 0;
            double centerX = 0;
            double glazingTopDefaultY = 0;
            double glazingBottomDefaultY = 0;
            double glazingTopY = 0;
            double glazingBottomY = 0;
            double leftX = 0;
            double rightX = 0;
            // emblems receives at most one entry, added only for Kassettenprägung.
            List<XY> emblems = new List<XY>();

            bool glazingExists = false;
            // motifs and motifStencil hold the opening centre and its cutout size. They are filled
            // together, so each stencil entry has a matching point in motifs.
            List<XY> motifs = new List<XY>();
            List<MotifSpace> motifStencil = new List<MotifSpace>();
            // Marking positions along the section, measured from its bottom edge. They are drawn
            // as lines crossing the section and filtered by the cut limits.
            List<double> markings = new List<double>();
            double spaceLeft = 0;
            double spaceRight = 0;
            double space = 0;

            short annotationColorIndex = 256;
            string annotationJustification = string.Empty;
            string annotation = string.Empty;

            string prefix = string.Empty;
            if (paneling.DoorleafVariant == DoorleafVariant.Iso45)
            {
                prefix = "DE-ISO45";
            }

            // As in the first overload, every lookup below runs only for Iso45. The model name is
            // built the same way.
            if (paneling.DoorleafVariant == DoorleafVariant.Iso45)
            {
                switch (this.SectionMotif)
                {
                    case SectionMotif.Sicke:
                        modelName = string.Format("{0}-VS-SICKE-{1}", prefix, (int)this.Height);
                        break;

                    case SectionMotif.Großsicke:
                        modelName = string.Format("{0}-VS-GROßSICKE-{1}", prefix, (int)this.Height);
                        break;

                    case SectionMotif.Großlamelle:
                    case SectionMotif.Kassettenprägung:
                        modelName = string.Format("{0}-VS-GROßLAMELLE-{1}", prefix, (int)this.Height);
                        break;
                }

                tiltAngle = 45;
                panelOffset = 0;
                // Same offset table as glazingY in the first overload. Here it is the Y of the
                // opening centre in the front view and the offset argument of the BB cross
                // section. A height outside 450, 500 and 525 leaves it 0, which later suppresses
                // the opening.
                switch (this.SectionMotif)
                {
                    case SectionMotif.Sicke:
                        switch ((int)this.Height)
                        {
                            case 500:
                                switch (this.Opening)
                                {
                                    case Opening.Variante8:
                                    case Opening.Variante9:
                                        panelOffset = 243.25;
                                        break;

                                    case Opening.Lüftungsgitter:
                                        panelOffset = 180.75;
                                        if (this.SectionModel == SectionModel.Bodensektion)
                                        {
                                            if (paneling.CoordinatingSizeHeight >= 1776
                                                && paneling.CoordinatingSizeHeight <= 1950)
                                            {
                                                panelOffset = 368.25;
                                            }

                                            if (paneling.CoordinatingSizeHeight >= 2246
                                                 && paneling.CoordinatingSizeHeight <= 2385)
                                            {
                                                panelOffset = 368.25;
                                            }
                                        }
                                        break;

                                    default:
                                        panelOffset = 180.75;
                                        break;
                                }
                                break;

                            case 450:
                                if (this.Opening == Opening.Lüftungsgitter)
                                {
                                    panelOffset = this.SectionModel == SectionModel.Bodensektion ? 330.75 : 162;
                                }
                                else
                                {
                                    panelOffset = 218.25;
                                }
                                break;

                            case 525:
                                switch (this.Opening)
                                {
                                    case Opening.Variante8:
                                    case Opening.Variante9:
                                        panelOffset = 255.75;
                                        break;

                                    case Opening.Lüftungsgitter:
                                        panelOffset = 190.125;
                                        if (this.SectionModel == SectionModel.Bodensektion)
                                        {
                                            if (paneling.CoordinatingSizeHeight >= 1951 && paneling.CoordinatingSizeHeight <= 2035)
                                            {
                                                panelOffset = 387;
                                            }

                                            if (paneling.CoordinatingSizeHeight >= 2386 && paneling.CoordinatingSizeHeight <= 2500)
                                            {
                                                panelOffset = 387;
                                            }
                                        }
                                        break;

                                    default:
                                        panelOffset = 190.125;
                                        break;
                                }
                                break;
                        }
                        break;

                    case SectionMotif.Großsicke:
                    case SectionMotif.Großlamelle:
                    case SectionMotif.Kassettenprägung:
                        switch ((int)this.Height)
                        {
                            case 500:
                                if (this.Opening == Opening.Lüftungsgitter)
                                {
                                    panelOffset = 180.75;
                                    if (this.SectionModel == SectionModel.Bodensektion)
                                    {
                                        if (paneling.CoordinatingSizeHeight >= 1776
                                            && paneling.CoordinatingSizeHeight <= 1950)
                                        {
                                            panelOffset = 368.25;
                                        }

                                        if (paneling.CoordinatingSizeHeight >= 2246
                                            && paneling.CoordinatingSizeHeight <= 2385)
                                        {
                                            panelOffset = 368.25;
                                        }
                                    }
                                }
                                else
                                {
                                    panelOffset = 243.25;
                                }
                                break;

                            case 450:
                                if (this.Opening == Opening.Lüftungsgitter)
                                {
                                    panelOffset = this.SectionModel == SectionModel.Bodensektion ? 330.75 : 162;
                                }
                                else
                                {
                                    panelOffset = 218.25;
                                }
                                break;

                            case 525:
                                if (this.Opening == Opening.Lüftungsgitter)
                                {
                                    panelOffset = 190.125;
                                    if (this.SectionModel == SectionModel.Bodensektion)
                                    {
                                        if (paneling.CoordinatingSizeHeight >= 1951 && paneling.CoordinatingSizeHeight <= 2035)
                                        {
                                            panelOffset = 387;
                                        }

                                        if (paneling.CoordinatingSizeHeight >= 2386 && paneling.CoordinatingSizeHeight <= 2500)
                                        {
                                            panelOffset = 387;
                                        }
                                    }
                                }
                                else
                                {
                                    panelOffset = 255.75;
                                }
                                break;
                        }
                        break;
                }

                // A Kassettenprägung section always gets one emblem, centred at 34 plus half the
                // panel width. For example, panelwidth 800 gives X 434, or −434 when mirrored, at
                // the opening Y even when no opening is drawn.
                if (this.SectionMotif == SectionMotif.Kassettenprägung)
                {
                    double emblemX = (34 + panelwidth * 0.5) * mirrorFactor;
                    emblems.Add(new XY { X = emblemX, Y = panelOffset });
                }

                // Records the block names and cutout size for each opening. Variante1, 1a, 2 and 3
                // share a 460 by 260 rectangle. Variante8 is a circle of radius 175, Variante9 a
                // 320 square and the grille 458 by 92. openingY is not a height here: the BB view
                // uses it as the width of the gap in the skin lines.
                switch (this.Opening)
                {
                    case Opening.Variante1:
                    case Opening.Variante1a:
                        // The view must equal FrontElevation alone or exactly FrontElevation
                        // combined with Combination; any other flag mix picks no front-view name.
                        // The Kristall lock block is chosen only for the front view.
                        if (views == Views.FrontElevation
                            || views == (Views.FrontElevation | Views.Combination))
                        {
                            glazingName = prefix + "-VA-VAR1";
                            if (this.Glazing == Glazing.Kristall)
                            {
                                lockName = prefix + "-VA-VAR1-KRISTALL";
                            }
                        }
                        else if (views == Views.CrossSectionBB)
                        {
                            glazingName = prefix + "-HS-VAR1";
                        }
                        glazingWidth = 460;
                        glazingHeight = 260;
                        openingY = 436;
                        openingRadius = 0;
                        glazingExists = true;
                        break;

                    case Opening.Variante2:
                        if (views == Views.FrontElevation
                            || views == (Views.FrontElevation | Views.Combination))
                        {
                            glazingName = prefix + "-VA-VAR2";
                            if (this.Glazing == Glazing.Kristall)
                            {
                                lockName = prefix + "-VA-VAR2-KRISTALL";
                            }
                        }
                        else if (views == Views.CrossSectionBB)
                        {
                            glazingName = prefix + "-HS-VAR2";
                        }
                        glazingWidth = 460;
                        glazingHeight = 260;
                        openingY = 436;
                        openingRadius = 0;
                        glazingExists = true;
                        break;

                    case Opening.Variante3:
                        if (views == Views.FrontElevation
                            || views == (Views.FrontElevation | Views.Combination))
                        {
                            glazingName = prefix + "-VA-VAR3";
                            if (this.Glazing == Glazing.Kristall)
                            {
                                lockName = prefix + "-VA-VAR3-KRISTALL";
                            }
                        }
                        else if (views == Views.CrossSectionBB)
                        {
                            glazingName = prefix + "-HS-VAR3";
                        }
                        glazingWidth = 460;
                        glazingHeight = 260;
                        openingY = 436;
                        openingRadius = 0;
                        glazingExists = true;
                        break;

                    case Opening.Variante8:
                        if (views == Views.FrontElevation
                            || views == (Views.FrontElevation | Views.Combination))
                        {
                            glazingName = prefix + "-VA-VAR8";
                            if (this.Glazing == Glazing.Kristall)
                            {
                                lockName = prefix + "-VA-VAR8-KRISTALL";
                            }
                        }
                        else if (views == Views.CrossSectionBB)
                        {
                            glazingName = prefix + "-HS-VAR8";
                        }
                        glazingWidth = 350;
                        glazingHeight = 350;
                        openingY = 313;
                        openingRadius = 175;
                        glazingExists = true;
                        break;

                    case Opening.Variante9:
                        if (views == Views.FrontElevation
                            || views == (Views.FrontElevation | Views.Combination))
                        {
                            glazingName = prefix + "-VA-VAR9";
                            if (this.Glazing == Glazing.Kristall)
                            {
                                lockName = prefix + "-VA-VAR9-KRISTALL";
                            }
                        }
                        else if (views == Views.CrossSectionBB)
                        {
                            glazingName = prefix + "-HS-VAR9";
                        }
                        glazingWidth = 320;
                        glazingHeight = 320;
                        openingY = 295;
                        openingRadius = 0;
                        glazingExists = true;
                        break;

                    case Opening.Lüftungsgitter:
                        if (views == Views.FrontElevation
                            || views == (Views.FrontElevation | Views.Combination))
                        {
                            glazingName = prefix + "-VA-GITTER";
                        }
                        else if (views == Views.CrossSectionBB)
                        {
                            glazingName = prefix + "-HS-GITTER";
                        }
                        glazingWidth = 458;
                        glazingHeight = 92;
                        openingY = 435;
                        openingRadius = 0;
                        glazingExists = true;
                        break;
                }

                // Decides which leaf flag governs this panel. Unmirrored: inward with left hinge
                // and outward with right hinge use the passive flag, and the two other pairs use
                // the active flag. Mirroring swaps the two flags. Any other direction or hinge
                // value leaves glazingExists unchanged.
                if (!mirror)
                {
                    switch (paneling.OpeningDirection)
                    {
                        case OpeningDirection.Einwärt:
                            switch (paneling.HingeSide)
                            {
                                case HingeSide.Links:
                                    glazingExists = glazingExists && this.OpeningInPassivePanel;
                                    break;

                                case HingeSide.Rechts:
                                    glazingExists = glazingExists && this.OpeningInActivePanel;
                                    break;
                            }
                            break;

                        case OpeningDirection.Auswärt:
                            switch (paneling.HingeSide)
                            {
                                case HingeSide.Links:
                                    glazingExists = glazingExists && this.OpeningInActivePanel;
                                    break;

                                case HingeSide.Rechts:
                                    glazingExists = glazingExists && this.OpeningInPassivePanel;
                                    break;
                            }
                            break;
                    }
                }
                else
                {
                    switch (paneling.OpeningDirection)
                    {
                        case OpeningDirection.Einwärt:
                            switch (paneling.HingeSide)
                            {
                                case HingeSide.Links:
                                    glazingExists = glazingExists && this.OpeningInActivePanel;
                                    break;

                                case HingeSide.Rechts:
                                    glazingExists = glazingExists && this.OpeningInPassivePanel;
                                    break;
                            }
                            break;

                        case OpeningDirection.Auswärt:
                            switch (paneling.HingeSide)
                            {
                                case HingeSide.Links:
                                    glazingExists = glazingExists && this.OpeningInPassivePanel;
                                    break;

                                case HingeSide.Rechts:
                                    glazingExists = glazingExists && this.OpeningInActivePanel;
                                    break;
                            }
                            break;
                    }
                }

                // The opening centre and its cutout are recorded only when a leaf carries the
                // opening and an offset was found. A height outside the table therefore draws no
                // opening at all.
                if (glazingExists && panelOffset > 0)
                {
                    double motifX = (34 + panelwidth * 0.5) * mirrorFactor;
                    motifs.Add(new XY { X = motifX, Y = panelOffset });
                    motifStencil.Add(
                        new MotifSpace
                        {
                            Position = new XY { X = motifX, Y = panelOffset },
                            Height = glazingHeight,
                            Width = glazingWidth,
                            Radius = openingRadius
                        });
                }

                // The width of the opening is already stored in the stencil, so glazingWidth is
                // reused from here on as the 16 thickness of the BB strip pane.
                glazingWidth = 16;
                // Marking positions per motif and truncated height. Sicke has seven, Großsicke
                // three, and Großlamelle and Kassettenprägung one each. Other heights add none,
                // and so draw no marking lines.
                switch (this.SectionMotif)
                {
                    case SectionMotif.Sicke:
                        switch ((int)this.Height)
                        {
                            case 500:
                                markings.Add(110.75);
                                markings.Add(125.75);
                                markings.Add(235.75);
                                markings.Add(250.75);
                                markings.Add(360.75);
                                markings.Add(375.75);
                                markings.Add(485);
                                break;

                            case 450:
                                markings.Add(98.25);
                                markings.Add(113.25);
                                markings.Add(210.75);
                                markings.Add(225.75);
                                markings.Add(323.25);
                                markings.Add(338.25);
                                markings.Add(435);
                                break;

                            case 525:
                                markings.Add(117);
                                markings.Add(132);
                                markings.Add(248.25);
                                markings.Add(263.25);
                                markings.Add(379.5);
                                markings.Add(394.5);
                                markings.Add(510);
                                break;
                        }
                        break;

                    case SectionMotif.Großsicke:
                        switch ((int)this.Height)
                        {
                            case 500:
                                markings.Add(235);
                                markings.Add(250);
                                markings.Add(485);
                                break;

                            case 450:
                                markings.Add(210);
                                markings.Add(225);
                                markings.Add(435);
                                break;

                            case 525:
                                markings.Add(247.5);
                                markings.Add(262.5);
                                markings.Add(510);
                                break;
                        }
                        break;

                    case SectionMotif.Großlamelle:
                    case SectionMotif.Kassettenprägung:
                        switch ((int)this.Height)
                        {
                            case 500:
                                markings.Add(485);
                                break;

                            case 450:
                                markings.Add(435);
                                break;

                            case 525:
                                markings.Add(510);
                                break;
                        }
                        break;

                }


                // Strip insets as in the first overload: 62 at the bottom, 41.15 at the top, or
                // 66.3 for a top section.
                glazingTopDefaultY = 41.15;
                glazingBottomDefaultY = 62;
                if (this.SectionModel == SectionModel.Kopfsektion)
                {
                    glazingTopDefaultY = 66.3;
                }

                // Drawn height, as in the first overload: Height minus Cut for a bottom section,
                // Cut for a top section, and 16.7 less than that with Lichtband.
                height = this.Height;
                switch (this.SectionModel)
                {
                    case SectionModel.Bodensektion:
                        height = (-this.Cut + this.Height);
                        break;

                    case SectionModel.Kopfsektion:
                        height = this.Opening == Opening.Lichtband ? this.Cut - 16.7 : this.Cut;
                        break;
                }

                // Horizontal extent of the strip. For panelwidth 800 it runs from 108.5 to 759.5,
                // both negated when mirrored. glazingTopY is the bottom inset 62, and
                // glazingBottomY is height minus the top inset. For example, a middle section of
                // 500 gives 458.85.
                leftX = 108.5 * mirrorFactor;
                rightX = (34 + panelwidth - 74.5) * mirrorFactor;
                glazingTopY = glazingBottomDefaultY;
                glazingBottomY = height - glazingTopDefaultY;
            }

            // Origin move to location, paired with the move back at the end of the method; both
            // must stay balanced.
            Ucs ucs;
            ucs = new Ucs();
            ucs.Option = "move";
            ucs.Origin = new XY { X = location.X, Y = location.Y };
            commands.Add(ucs);

            if (views == Views.FrontElevation
                || views == (Views.FrontElevation | Views.Combination))
            {
                // In a vertical layout the markings become vertical lines at X = marking, from Y
                // 107 to the coordinating height minus 130, drawn in colour 9 and then reset to
                // 256.
                if (paneling.HasVerticalSectionLayout)
                {
                    Cecolor cecolor;
                    cecolor = new Cecolor();
                    cecolor.ColorIndex = 9;
                    commands.Add(cecolor);
                    // Only markings strictly inside the remaining part are drawn. For a bottom
                    // section of 500 cut at 120, the Sicke marking 110.75 is dropped and the other
                    // six stay. For a top section cut at 300, only the four markings below 300
                    // remain.
                    spaceLeft = this.SectionModel == SectionModel.Bodensektion ? this.Cut : 0;
                    spaceRight = this.SectionModel == SectionModel.Kopfsektion ? this.Cut : this.Height;
                    foreach (double marking in markings)
                    {
                        if (marking > spaceLeft && marking < spaceRight)
                        {
                            commands.Add(
                                new Line
                                {
                                    StartPoint = new XY { X = marking * mirrorFactor, Y = 107 },
                                    EndPoint = new XY { X = marking * mirrorFactor, Y = paneling.CoordinatingSizeHeight - 130 }
                                }
                            );
                        }
                    }

                    cecolor = new Cecolor();
                    cecolor.ColorIndex = 256;
                    commands.Add(cecolor);

                    // Bottom and middle sections get a closing edge one unit inside their height.
                    // A top section gets none, since its upper edge is the cut.
                    switch (this.SectionModel)
                    {
                        case SectionModel.Bodensektion:
                        case SectionModel.Mittelsektion:
                            commands.Add(
                                new Pline
                                {
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex { X = (this.Height - 1) * mirrorFactor, Y = 107 },
                                        new Vertex { X = (this.Height - 1) * mirrorFactor, Y = paneling.CoordinatingSizeHeight - 130 }
                                    }
                                }
                            );
                            break;
                    }

                    // emblemWidth and emblemHeight serve here as the text position, (13, 120),
                    // with the text rotated −90 and right-justified.
                    annotationJustification = "r";
                    emblemWidth = 13;
                    emblemHeight = 120;
                    switch (this.SectionModel)
                    {
                        case SectionModel.Bodensektion:
                            // A bottom section shows its height and its remaining height plus 33.
                            // For example, Height 500 and Cut 120 give "500/413", with the text
                            // moved to X 155.
                            annotation = string.Format("{0}/{1:f0}", this.Height, -this.Cut + this.Height + 33);
                            emblemWidth = this.Cut + 35;
                            break;

                        case SectionModel.Mittelsektion:
                            annotation = string.Format("{0}", this.Height);
                            break;

                        case SectionModel.Kopfsektion:
                            annotation = string.Format("{0}/{1:f0}", this.Height, this.Cut);
                            break;
                    }
                    // Section labels are drawn in colour 253 and skipped when the door hides
                    // section annotations. The colour is reset to 256 afterwards.
                    if (annotation != string.Empty && !garageDoor.HideSectionAnnotations)
                    {
                        cecolor = new Cecolor();
                        cecolor.ColorIndex = 253;
                        commands.Add(cecolor);

                        Text text;
                        text = new Text();
                        text.Justify = annotationJustification;
                        text.Position = new XY { X = emblemWidth, Y = emblemHeight };
                        text.Height = 26;
                        text.Rotation = -90;
                        text.Contents = annotation;
                        commands.Add(text);

                        cecolor = new Cecolor();
                        cecolor.ColorIndex = 256;
                        commands.Add(cecolor);
                    }
                }
                else
                {
                    if (this.Opening == Opening.Lichtband)
                    {
                        // The glass area is inset 83 from each strip end. With panelwidth 800 it
                        // spans X 191.5 to 676.5, unmirrored.
                        spaceLeft = 83;
                        switch (this.Glazing)
                        {
                            case Glazing.Kristall:
                                Clayer layer;

                                layer = new Clayer();
                                layer.LayerName = "Doppelscheibe";
                                commands.Add(layer);

                                // The Solid corners run left-top, left-bottom, right-top,
                                // right-bottom, while the hatch boundary below runs around the
                                // rectangle. The two vertex orders must not be swapped between the
                                // two commands.
                                commands.Add(
                                    new Solid
                                    {
                                        Point1 = new XY { X = leftX + spaceLeft * mirrorFactor, Y = glazingTopY },
                                        Point2 = new XY { X = leftX + spaceLeft * mirrorFactor, Y = glazingBottomY },
                                        Point3 = new XY { X = rightX - spaceLeft * mirrorFactor, Y = glazingTopY },
                                        Point4 = new XY { X = rightX - spaceLeft * mirrorFactor, Y = glazingBottomY }
                                    }
                                );
                                layer = new Clayer();
                                layer.LayerName = "0";
                                commands.Add(layer);
                                break;

                            case Glazing.Streckgitter:
                                layer = new Clayer();
                                layer.LayerName = "Streckgitter";
                                commands.Add(layer);

                                List<Vertex> boundary = new List<Vertex>();
                                boundary.Add(new Vertex { X = leftX + spaceLeft * mirrorFactor, Y = glazingTopY });
                                boundary.Add(new Vertex { X = leftX + spaceLeft * mirrorFactor, Y = glazingBottomY });
                                boundary.Add(new Vertex { X = rightX - spaceLeft * mirrorFactor, Y = glazingBottomY });
                                boundary.Add(new Vertex { X = rightX - spaceLeft * mirrorFactor, Y = glazingTopY });
                                // Mesh is shown as two associative user hatches at +18 and −18
                                // degrees with spacing 20. They share one boundary list, so they
                                // cross over the same rectangle.
                                commands.Add(
                                        new Hatch
                                        {
                                            PatternType = PatternType.User,
                                            Angle = 18,
                                            Spacing = 20,
                                            Double = false,
                                            Flags = (int)HatchFlags.Associative,
                                            Boundary = boundary
                                        }
                                    );

                                commands.Add(
                                        new Hatch
                                        {
                                            PatternType = PatternType.User,
                                            Angle = -18,
                                            Spacing = 20,
                                            Double = false,
                                            Flags = (int)HatchFlags.Associative,
                                            Boundary = boundary
                                        }
                                    );
                                layer = new Clayer();
                                layer.LayerName = "0";
                                commands.Add(layer);
                                break;
                        }
                        // The two long edges run 21.5 inside the strip ends at the inset Y values,
                        // and the two short edges close the glass area at the 83 inset.
                        commands.Add(
                            new Line
                            {
                                StartPoint = new XY { X = leftX + 21.5 * mirrorFactor, Y = glazingTopY },
                                EndPoint = new XY { X = rightX - 21.5 * mirrorFactor, Y = glazingTopY }
                            }
                        );
                        commands.Add(
                            new Line
                            {
                                StartPoint = new XY { X = leftX + 21.5 * mirrorFactor, Y = glazingBottomY },
                                EndPoint = new XY { X = rightX - 21.5 * mirrorFactor, Y = glazingBottomY }
                            }
                        );
                        commands.Add(
                            new Line
                            {
                                StartPoint = new XY { X = leftX + spaceLeft * mirrorFactor, Y = glazingTopY },
                                EndPoint = new XY { X = leftX + spaceLeft * mirrorFactor, Y = glazingBottomY }
                            }
                        );
                        commands.Add(
                            new Line
                            {
                                StartPoint = new XY { X = rightX - spaceLeft * mirrorFactor, Y = glazingTopY },
                                EndPoint = new XY { X = rightX - spaceLeft * mirrorFactor, Y = glazingBottomY }
                            }
                        );

                        // Stegdoppelplatte adds its symbol block, scaled by 2, at the centre of
                        // the strip.
                        if (this.Glazing == Glazing.Stegdoppelplatte)
                        {
                            commands.Add(
                                new Insert
                                {
                                    Name = prefix + "-VA-STEGDOPPELPLATTE",
                                    Position = new XY
                                    {
                                        X = (leftX + rightX) * 0.5,
                                        Y = (glazingBottomY + glazingTopY) * 0.5
                                    },
                                    Rotation = 0,
                                    ScaleX = 2,
                                    ScaleY = 2
                                }
                            );
                        }
                    }
                    else
                    {
                        // Non-Lichtband fronts draw each marking as a horizontal line at Y =
                        // marking, broken wherever it crosses an opening cutout in the stencil.
                        // Each break moves the running start point past the cutout, so the stencil
                        // order decides the order of breaks.
                        motifStencil.Sort();
                        Cecolor cecolor;
                        cecolor = new Cecolor();
                        cecolor.ColorIndex = 9;
                        commands.Add(cecolor);
                        spaceLeft = this.SectionModel == SectionModel.Bodensektion ? this.Cut : 0;
                        spaceRight = this.SectionModel == SectionModel.Kopfsektion ? this.Cut : this.Height;
                        foreach (double marking in markings)
                        {
                            if (marking > spaceLeft && marking < spaceRight)
                            {
                                // Each marking starts again from panelwidth − 62, for example 738
                                // for panelwidth 800, and ends at 130. Both values are negated
                                // when mirrored.
                                leftX = (34 + panelwidth - 96) * mirrorFactor;
                                rightX = 0;
                                foreach (MotifSpace motif in motifStencil)
                                {
                                    // A cutout interrupts a marking only if the marking lies
                                    // strictly between the cutout's lower and upper edges, its
                                    // centre Y plus or minus half its height.
                                    if (marking < motif.Position.Y + motif.Height * 0.5)
                                    {
                                        if (marking > motif.Position.Y - motif.Height * 0.5)
                                        {
                                            if (motif.Radius > 0)
                                            {
                                                // For a round cutout the half chord at the marking
                                                // is sqrt(r² − dy²). For example, Variante8 at
                                                // 243.25 with radius 175 and marking 235.75: dy is
                                                // −7.5 and the half chord 174.84. With X 434 the
                                                // segment runs 738 to 608.84 and resumes at 259.16.
                                                double r2 = motif.Radius;
                                                space = marking - motif.Position.Y;
                                                double side = Math.Sqrt(r2 * r2 - space * space);
                                                rightX = motif.Position.X + side * mirrorFactor;

                                                commands.Add(
                                                    new Line
                                                    {
                                                        StartPoint = new XY { X = leftX, Y = marking },
                                                        EndPoint = new XY { X = rightX, Y = marking }
                                                    }
                                                );
                                                leftX = motif.Position.X - side * mirrorFactor;
                                            }
                                            else
                                            {
                                                // For a rectangular cutout the gap is the full
                                                // cutout width. For example, Variante1 at X 434 with
                                                // width 460 stops the segment at 664 and resumes it
                                                // at 204.
                                                rightX = motif.Position.X + (motif.Width * 0.5) * mirrorFactor;

                                                commands.Add(
                                                    new Line
                                                    {
                                                        StartPoint = new XY { X = leftX, Y = marking },
                                                        EndPoint = new XY { X = rightX, Y = marking }
                                                    }
                                                );
                                                leftX = motif.Position.X - (motif.Width * 0.5) * mirrorFactor;
                                            }
                                        }
                                    }
                                }
                                // Closes each marking with a segment from the last resume point to
                                // 130, or −130 when mirrored.
                                rightX = 130 * mirrorFactor;
                                commands.Add(
                                    new Line
                                    {
                                        StartPoint = new XY { X = leftX, Y = marking },
                                        EndPoint = new XY { X = rightX, Y = marking }
                                    }
                                );
                            }
                        }

                        // The marking loop overwrote leftX and rightX, so the strip extent is
                        // restored before the closing line below uses it.
                        leftX = 108.5 * mirrorFactor;
                        rightX = (34 + panelwidth - 74.5) * mirrorFactor;

                        cecolor = new Cecolor();
                        cecolor.ColorIndex = 256;
                        commands.Add(cecolor);
                        // Emblems are drawn in colour 256.
                        foreach (XY pos in emblems)
                        {

                            // An emblem counts as middle when an opening centre sits at the same
                            // point. Both are computed by the same expression, so exact comparison
                            // matches. Variante1, 1a, 2 and 3 then use KASSETTE2 and the grille
                            // uses KASSETTE3. Every other case, and every emblem without an
                            // opening, uses KASSETTE1.
                            bool middle = motifs.Exists(p => p.X == pos.X && p.Y == pos.Y);
                            switch (this.Opening)
                            {
                                case Opening.Variante1:
                                case Opening.Variante2:
                                case Opening.Variante3:
                                case Opening.Variante1a:
                                    emblemName = middle ? prefix + "-VA-KASSETTE2" : prefix + "-VA-KASSETTE1";
                                    break;

                                case Opening.Lüftungsgitter:
                                    emblemName = middle ? prefix + "-VA-KASSETTE3" : prefix + "-VA-KASSETTE1";
                                    break;

                                default:
                                    emblemName = prefix + "-VA-KASSETTE1";
                                    break;
                            }

                            commands.Add(
                                new Insert
                                {
                                    Name = emblemName,
                                    Position = pos,
                                    Rotation = 0,
                                    ScaleX = 1,
                                    ScaleY = 1
                                }
                            );
                        }

                        // At each opening centre the Kristall block, if chosen, is inserted before
                        // the glazing block. Variante1a replaces the shared Variante1 block with
                        // its own.
                        foreach (XY pos in motifs)
                        {
                            if (lockName != string.Empty)
                            {
                                commands.Add(
                                    new Insert
                                    {
                                        Name = lockName,
                                        Position = pos,
                                        Rotation = 0,
                                        ScaleX = 1,
                                        ScaleY = 1
                                    }
                                );
                            }

                            emblemName = glazingName;
                            if (this.Opening == Opening.Variante1a)
                            {
                                emblemName = prefix + "-VA-VAR1A0";
                            }
                            if (emblemName != string.Empty)
                            {
                                commands.Add(
                                    new Insert
                                    {
                                        Name = emblemName,
                                        Position = pos,
                                        Rotation = 0,
                                        ScaleX = 1,
                                        ScaleY = 1
                                    }
                                );
                            }
                        }
                    }

                    // Bottom and middle sections close their upper edge with a line at Y = Height,
                    // 21.5 inside the strip ends. This uses the extent restored above or set
                    // before the Lichtband path.
                    switch (this.SectionModel)
                    {
                        case SectionModel.Bodensektion:
                        case SectionModel.Mittelsektion:
                            commands.Add(
                                new Pline
                                {
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex { X = leftX + 21.5 * mirrorFactor, Y = this.Height },
                                        new Vertex { X = rightX - 21.5 * mirrorFactor, Y = this.Height }
                                    }
                                }
                            );
                            break;
                    }

                    // The front label is left-justified and unrotated at (153, 13). A bottom
                    // section moves it to Cut + 25, so Cut 120 places it at Y 145.
                    annotationJustification = "l";
                    emblemWidth = 153;
                    emblemHeight = 13;
                    switch (this.SectionModel)
                    {
                        case SectionModel.Bodensektion:
                            annotation = string.Format("{0}/{1:f0}", this.Height, -this.Cut + this.Height + 33);
                            emblemHeight = this.Cut + 25;
                            break;

                        case SectionModel.Mittelsektion:
                            annotation = string.Format("{0}", this.Height);
                            break;

                        case SectionModel.Kopfsektion:
                            if (this.Opening == Opening.Lichtband)
                            {
                                // A top section with Lichtband shows only its cut height, rounded
                                // to whole units. Other top sections show Height and Cut, for
                                // example "500/300".
                                annotation = string.Format("{0:f0}", this.Cut);
                            }
                            else
                            {
                                annotation = string.Format("{0}/{1:f0}", this.Height, this.Cut);
                            }
                            break;
                    }
                    if (annotation != string.Empty && !garageDoor.HideSectionAnnotations)
                    {
                        Cecolor cecolor;
                        cecolor = new Cecolor();
                        cecolor.ColorIndex = 253;
                        commands.Add(cecolor);

                        Text text;
                        text = new Text();
                        text.Justify = annotationJustification;
                        text.Position = new XY { X = emblemWidth, Y = emblemHeight };
                        text.Height = 26;
                        text.Rotation = 0;
                        text.Contents = annotation;
                        commands.Add(text);

                        cecolor = new Cecolor();
                        cecolor.ColorIndex = 256;
                        commands.Add(cecolor);
                    }
                }
            }
            else if (views == Views.CrossSectionBB)
            {
                // In a vertical layout CrossSectionBB draws the cross-section model with an
                // opening width of 0, and for Iso45 only.
                if (paneling.HasVerticalSectionLayout)
                {
                    if (paneling.DoorleafVariant == DoorleafVariant.Iso45)
                    {
                        Pline pline = null;
                        Vertex oldVertex = new Vertex();
                        double hinge = 0;
                        double top = 0;
                        switch (this.SectionModel)
                        {
                            case SectionModel.Bodensektion:
                                hinge = this.Cut;
                                break;

                            case SectionModel.Kopfsektion:
                                top = this.Cut;
                                break;
                        }
                        // The model key built from motif and truncated height must name an entry
                        // in Constants.IsoCrossSections. hinge carries a bottom cut, top carries a
                        // top cut, and both are 0 for a middle section.
                        foreach (Command command in Constants.IsoCrossSections[modelName].GetCommands(hinge, top, tiltAngle, panelOffset, 0))
                        {
                            // With swap set, each polyline from the model is turned in place: X
                            // takes the old Y times mirrorFactor and Y takes the old X. For
                            // example, (45, 200) becomes (−200, 45) when mirrored. Commands other
                            // than polylines are added unchanged.
                            pline = command as Pline;
                            if (pline != null && swap)
                            {
                                foreach (Vertex vertex in pline.Vertices)
                                {
                                    // oldVertex keeps the original coordinates, because the first
                                    // assignment below would otherwise overwrite the X that the
                                    // second one needs.
                                    oldVertex.X = vertex.X;
                                    oldVertex.Y = vertex.Y;

                                    vertex.X = oldVertex.Y * mirrorFactor;
                                    vertex.Y = oldVertex.X;
                                }
                            }
                            commands.Add(command);
                        }
                    }
                }
                else
                {
                    if (paneling.DoorleafVariant == DoorleafVariant.Iso45)
                    {
                        // In a horizontal layout the BB Lichtband is drawn from two outer bar
                        // blocks at the strip ends, a centre line, a pane and two bead blocks, all
                        // at Y 45 or between Y 9 and 25.
                        if (this.Opening == Opening.Lichtband)
                        {
                            Insert insert;
                            insert = new Insert();
                            insert.Name = prefix + "-HS-AUßENSPROSSE";

                            // The right-hand bar block uses the negated X scale, so it appears
                            // flipped relative to the left one; mirroring flips both again.
                            insert.Position = new XY { X = leftX, Y = tiltAngle };
                            insert.Rotation = 0;
                            insert.ScaleX = mirrorFactor;
                            insert.ScaleY = 1;
                            commands.Add(insert);

                            insert = new Insert();
                            insert.Name = prefix + "-HS-AUßENSPROSSE";

                            insert.Position = new XY { X = rightX, Y = tiltAngle };
                            insert.Rotation = 0;
                            insert.ScaleX = mirrorFactor * -1;
                            insert.ScaleY = 1;
                            commands.Add(insert);

                            // The glass spans from 83 inside each strip end. With panelwidth 800
                            // the centre line runs from 191.5 to 676.5 at Y 45, in colour 9, with
                            // the colour then reset.
                            centerX = 83;
                            Cecolor cecolor;
                            cecolor = new Cecolor();
                            cecolor.ColorIndex = 9;
                            commands.Add(cecolor);
                            commands.Add(
                                new Line
                                {
                                    StartPoint = new XY { X = leftX + centerX * mirrorFactor, Y = tiltAngle },
                                    EndPoint = new XY { X = rightX - centerX * mirrorFactor, Y = tiltAngle }
                                }
                            );

                            cecolor = new Cecolor();
                            cecolor.ColorIndex = annotationColorIndex;
                            commands.Add(cecolor);

                            Clayer layer;
                            if (this.Glazing == Glazing.Streckgitter)
                            {
                                layer = new Clayer();
                                layer.LayerName = "Streckgitter";
                                commands.Add(layer);

                                // The pane reaches 12 further toward the ends than the centre
                                // line, from 179.5 to 688.5 for panelwidth 800. Mesh is an open
                                // line at Y 9; any other glazing is a closed rectangle from Y 9 to
                                // 25.
                                commands.Add(
                                    new Pline
                                    {
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex { X = leftX + (centerX - 12) * mirrorFactor, Y = 9 },
                                            new Vertex { X = rightX - (centerX - 12) * mirrorFactor, Y = 9 }
                                        }
                                    }
                                );
                            }
                            else
                            {
                                layer = new Clayer();
                                layer.LayerName = "Doppelscheibe";
                                commands.Add(layer);

                                commands.Add(
                                    new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex { X = leftX + (centerX - 12) * mirrorFactor, Y = 9 },
                                            new Vertex { X = leftX + (centerX - 12) * mirrorFactor, Y = 9 + glazingWidth },
                                            new Vertex { X = rightX - (centerX - 12) * mirrorFactor, Y = 9 + glazingWidth },
                                            new Vertex { X = rightX - (centerX - 12) * mirrorFactor, Y = 9 },
                                        }
                                    }
                                );
                            }

                            layer = new Clayer();
                            layer.LayerName = "0";
                            commands.Add(layer);

                            // Bead blocks sit at the two ends of the centre line. The right one
                            // has the negated X scale, and mesh again takes the 32 bead.
                            string glazingLeisteSide = this.Glazing == Glazing.Streckgitter ? prefix + "-HS-GLASLEISTE32" : prefix + "-HS-GLASLEISTE20";
                            insert = new Insert();
                            insert.Name = glazingLeisteSide;
                            insert.Position = new XY { X = leftX + centerX * mirrorFactor, Y = tiltAngle };
                            insert.Rotation = 0;
                            insert.ScaleX = mirrorFactor;
                            insert.ScaleY = 1;
                            commands.Add(insert);


                            insert = new Insert();
                            insert.Name = glazingLeisteSide;
                            insert.Position = new XY { X = rightX - centerX * mirrorFactor, Y = tiltAngle };
                            insert.Rotation = 0;
                            insert.ScaleX = mirrorFactor * -1;
                            insert.ScaleY = 1;
                            commands.Add(insert);
                        }
                        else
                        {
                            Cecolor cecolor;
                            cecolor = new Cecolor();
                            cecolor.ColorIndex = 256;
                            commands.Add(cecolor);

                            // Without Lichtband the section skin is a pair of lines at Y 0 and Y
                            // 45, running from panelwidth − 40.5 to 108.5 and broken at each
                            // opening. The gap is openingY wide. For example, panelwidth 800 with
                            // Variante1 at 434: segments 759.5 to 652 and 216 to 108.5.
                            spaceLeft = (34 + panelwidth - 74.5) * mirrorFactor;
                            spaceRight = 0;
                            foreach (XY pos in motifs)
                            {
                                spaceRight = pos.X + openingY * 0.5 * mirrorFactor;
                                commands.Add(
                                    new Pline
                                    {
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex { X = spaceLeft, Y = 0 },
                                            new Vertex { X = spaceRight, Y = 0 }
                                        }
                                    }
                                );
                                commands.Add(
                                    new Pline
                                    {
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex { X = spaceLeft, Y = tiltAngle },
                                            new Vertex { X = spaceRight, Y = tiltAngle }
                                        }
                                    }
                                );

                                spaceLeft = pos.X - openingY * 0.5 * mirrorFactor;
                            }
                            // The final segment runs from the last resume point to 108.5. With no
                            // opening recorded it is a single unbroken pair across the whole
                            // panel.
                            spaceRight = 108.5 * mirrorFactor;
                            commands.Add(
                                new Pline
                                {
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex { X = spaceLeft, Y = 0 },
                                        new Vertex { X = spaceRight, Y = 0 }
                                    }
                                }
                            );
                            commands.Add(
                                new Pline
                                {
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex { X = spaceLeft, Y = tiltAngle },
                                        new Vertex { X = spaceRight, Y = tiltAngle }
                                    }
                                }
                            );


                            // The BB glazing block is placed at each opening centre's X and at Y
                            // 22.5, midway between the two skin lines.
                            foreach (XY pos in motifs)
                            {
                                if (glazingName != string.Empty)
                                {
                                    commands.Add(
                                        new Insert
                                        {
                                            Name = glazingName,
                                            Position = new XY { X = pos.X, Y = tiltAngle * 0.5 },
                                            Rotation = 0,
                                            ScaleX = 1,
                                            ScaleY = 1
                                        }
                                    );
                                }
                            }
                        }
                    }
                }
            }

            // Undoes the origin move from the start of the method, restoring the coordinates for
            // commands appended later.
            ucs = new Ucs();
            ucs.Option = "move";
            ucs.Origin = new XY { X = -location.X, Y = -location.Y };
            commands.Add(ucs);
        }
    }
}
