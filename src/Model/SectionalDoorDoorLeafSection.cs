/*
 * Holds the settings of one section of a sectional door leaf and turns them into drawing commands
 * for one view. Draw takes the whole door from its data argument and moves the coordinate system
 * to the section's location. A first switch on the door leaf variant works out per-variant values:
 * the cross-section key, the cover height, opening block names and sizes, motif line heights and
 * glazing offsets. A second switch on the view then adds lines, polylines, block inserts, and
 * colour, line-type and layer changes built from those values, and the method ends by moving the
 * coordinate system back. The nested local functions share Draw's locals, so the pass-door helpers
 * use whichever fieldLeft, fieldRight and glazing heights were set last.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Number is written as an XML attribute and the enum properties as JSON strings. Every
    /// property is backed by a field with a default, so a new instance already describes a 525-high
    /// section with two fields, a field width and two field distances filled in.
    /// </summary>
    [Serializable()]
    public class SectionalDoorDoorLeafSection
    {
        #region "Fields"
        /// <summary>
        /// Position of the section in the leaf. Draw treats 1 as the bottom section, which gets the
        /// closing and rope-fixing inserts and may leave its bottom line to the pass-door frame. It
        /// treats doorleaf.SectionCount as the top section, which gets a header outline instead of
        /// a joint line. Middle sections are labelled Number − 2.
        /// </summary>
        private int _number;
        /// <summary>
        /// Compared both by exact value and by pass-door bit masks in Draw, so a combination of
        /// base model and pass-door flag matters, not just the flag.
        /// </summary>
        private SectionModel _sectionModel;
        /// <summary>
        /// Default motif and surface of a new section; the motif picks cover heights, motif line
        /// heights and the cross-section key.
        /// </summary>
        private SectionMotif _sectionMotif = SectionMotif.Sicke;
        private SectionSurface _sectionSurface = SectionSurface.Woodgrain;
        /// <summary>
        /// Number of fields across the section; every per-field loop in Draw runs from this count
        /// down, and an odd count shifts the MittigLinks and MittigRechts locking positions.
        /// </summary>
        private int _fieldCount = 2;
        /// <summary>
        /// Width of one inner field. Draw halves it for field edges, so the default 1204.5 puts
        /// each edge 602.25 from the field centre.
        /// </summary>
        private double _fieldWidth = 1204.5;
        /// <summary>
        /// Field distances are measured back from the order width to each field centre: centre X =
        /// orderWidth − distance. With these defaults and an order width of 2500, the two centres
        /// lie at 1852.2 and 647.7. Unset distances stay 0.
        /// </summary>
        private double _fieldDistance1 = 647.8;
        private double _fieldDistance2 = 1852.3;
        private double _fieldDistance3;
        private double _fieldDistance4;
        private double _fieldDistance5;
        private double _fieldDistance6;
        private double _fieldDistance7;
        private double _fieldDistance8;
        /// <summary>
        /// Section height. Draw switches on its integer part, so a fractional height behaves like
        /// the truncated one, and a height missing from those switches leaves cover at 0, which
        /// removes all openings and cassettes from the section.
        /// </summary>
        private double _height = 525;
        private Locking _locking;
        private Opening _opening;
        /// <summary>
        /// No branch in Draw tests for this default. It therefore gets no extra glazing block and
        /// no glass fill in the face, and in cross sections it is drawn like a double pane.
        /// </summary>
        private Glazing _glazing = Glazing.Klar;
        /// <summary>
        /// Limits how many opening distances Draw reads. Iso20 looks at no more than the first
        /// five, Iso45 and Iso70 at all eight, and in every case zero distances are skipped.
        /// </summary>
        private int _openingCount;
        /// <summary>
        /// Opening distances work like the field distances: opening centre X = orderWidth −
        /// distance. An entry is used only when it lies strictly between 0 and the order width.
        /// </summary>
        private double _openingDistance1;
        private double _openingDistance2;
        private double _openingDistance3;
        private double _openingDistance4;
        private double _openingDistance5;
        private double _openingDistance6;
        private double _openingDistance7;
        private double _openingDistance8;
        #endregion

        #region "Properties"
        /// <summary>
        /// With XmlSerializer the section number is written as an attribute of the section element
        /// rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// StringEnumConverter makes JSON store enum member names, not numbers. For this flags enum
        /// a combined value is written as a comma-separated list of names. Renaming a member
        /// therefore changes saved data, while reordering members does not.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SectionModel SectionModel
        {
            get { return _sectionModel; }
            set { _sectionModel = value; }
        }

        /// <summary>
        /// Selects cover heights, motif line heights and the cross-section key. Kassettenprägung is
        /// handled only in the Iso45 and Iso70 branch, which also gives it cassette inserts and its
        /// own locking motif width.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SectionMotif SectionMotif
        {
            get { return _sectionMotif; }
            set { _sectionMotif = value; }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public SectionSurface SectionSurface
        {
            get { return _sectionSurface; }
            set { _sectionSurface = value; }
        }

        /// <summary>
        /// Fields above 8 have no distance, and FieldCenter returns 0 for them. The pass-door loops
        /// skip the first and last field.
        /// </summary>
        public int FieldCount
        {
            get { return _fieldCount; }
            set { _fieldCount = value; }
        }

        /// <summary>
        /// Used for the width of inner light-band fields, for Kassettenprägung outer fields, for
        /// the Kassettenprägung locking motif width, and for the half-field shift of the middle
        /// locking variants.
        /// </summary>
        public double FieldWidth
        {
            get { return _fieldWidth; }
            set { _fieldWidth = value; }
        }

        /// <summary>
        /// Besides placing field 1, this value sets the Kassettenprägung locking motif width.
        /// </summary>
        public double FieldDistance1
        {
            get { return _fieldDistance1; }
            set { _fieldDistance1 = value; }
        }

        public double FieldDistance2
        {
            get { return _fieldDistance2; }
            set { _fieldDistance2 = value; }
        }

        public double FieldDistance3
        {
            get { return _fieldDistance3; }
            set { _fieldDistance3 = value; }
        }

        public double FieldDistance4
        {
            get { return _fieldDistance4; }
            set { _fieldDistance4 = value; }
        }

        public double FieldDistance5
        {
            get { return _fieldDistance5; }
            set { _fieldDistance5 = value; }
        }

        public double FieldDistance6
        {
            get { return _fieldDistance6; }
            set { _fieldDistance6 = value; }
        }

        public double FieldDistance7
        {
            get { return _fieldDistance7; }
            set { _fieldDistance7 = value; }
        }

        public double FieldDistance8
        {
            get { return _fieldDistance8; }
            set { _fieldDistance8 = value; }
        }

        /// <summary>
        /// Also the top of every outline Draw produces. Joint and header lines sit at Height, and
        /// frame sides and stiles run from 2 to Height − 2.
        /// </summary>
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Chooses the X position of the locking block. The enum's default value suppresses the
        /// locking insert in the front elevation altogether.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Locking Locking
        {
            get { return _locking; }
            set { _locking = value; }
        }

        /// <summary>
        /// Chooses opening blocks and sizes and, for Iso45 and Iso70, part of the cover height.
        /// Lichtband, LichtbandC and LichtbandH switch the face and both sections to the light-band
        /// drawing path instead of single openings.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Opening Opening
        {
            get { return _opening; }
            set { _opening = value; }
        }

        /// <summary>
        /// Kristall adds a separate glazing block per opening and a solid fill in light bands.
        /// Streckgitter switches to hatches, single glass lines and the 32 bead blocks.
        /// Stegdoppelplatte adds one scaled insert per light-band field.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Glazing Glazing
        {
            get { return _glazing; }
            set { _glazing = value; }
        }

        /// <summary>
        /// Compared with a loop counter, so a count above the number of usable distances simply
        /// uses every valid distance, and a count of 0 gives no openings.
        /// </summary>
        public int OpeningCount
        {
            get { return _openingCount; }
            set { _openingCount = value; }
        }

        public double OpeningDistance1
        {
            get { return _openingDistance1; }
            set { _openingDistance1 = value; }
        }

        public double OpeningDistance2
        {
            get { return _openingDistance2; }
            set { _openingDistance2 = value; }
        }

        public double OpeningDistance3
        {
            get { return _openingDistance3; }
            set { _openingDistance3 = value; }
        }

        public double OpeningDistance4
        {
            get { return _openingDistance4; }
            set { _openingDistance4 = value; }
        }

        public double OpeningDistance5
        {
            get { return _openingDistance5; }
            set { _openingDistance5 = value; }
        }

        public double OpeningDistance6
        {
            get { return _openingDistance6; }
            set { _openingDistance6 = value; }
        }

        public double OpeningDistance7
        {
            get { return _openingDistance7; }
            set { _openingDistance7 = value; }
        }

        public double OpeningDistance8
        {
            get { return _openingDistance8; }
            set { _openingDistance8 = value; }
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Appends the commands for this section in the requested view to commands, placed at
        /// location. data must be the SectionalDoor the section belongs to. It is cast with as, so
        /// any other object leaves sectionParts null and the first member access throws. Besides
        /// reading the door leaf, the track system and the order width, the method may write
        /// HideSectionAnnotations and the pass-door upper corners back onto the door objects.
        /// </summary>
        public void Draw(List<Command> commands, Views views, XY location, object data)
        {
            var sectionParts = data as SectionalDoor;

            // All later coordinates are local to the section. The UCS is moved to location here
            // and moved back by the same amount at the end, so the two moves must stay paired or
            // every following command would be drawn offset.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            var doorleaf = sectionParts.DoorLeaf;
            var tracks = sectionParts.TrackSystem;

            // X runs from 0 to orderWidth across the section, and every field or opening centre is
            // derived from it as orderWidth minus a distance.
            double orderWidth = sectionParts.Specifications.OrderWidth;

            // The frame edge sits 15 outside each side, the lip is 2.5 and the profile 21. This
            // puts the inner frame lines at 6 and orderWidth − 6 and the lip lines at −12.5 and
            // orderWidth + 12.5.
            double sectionToFrameOffset = 15;
            double frameLipWidth = 2.5;
            double frameProfileWidth = 21;

            // Filled by the variant switch below. An empty string means "nothing to insert" and is
            // tested before the glazing, opening and head inserts.
            string crossSection = string.Empty;
            string blockName = string.Empty;
            string glazingBlock = string.Empty;
            string opening = string.Empty;
            string locking = string.Empty;

            // Opening and glazing sizes stay 0 when the opening has no case, which also makes the
            // matching motif spaces and skin gaps zero-sized.
            double openingWidth = 0;
            double openingHeight = 0;
            double glazingWidth = 0;
            double glazingHeight = 0;
            double openingRadius = 0;
            double opX = 0;
            double fieldLeft = 0;
            double fieldRight = 0;
            double cover = 0;
            double glazingThickness = 0;
            double sectionThickness = 0;
            double lockingOffset = 0;
            // Shared by the cross-section code and AddPassDoorSideFrames as the Y of the lock or
            // the offset passed to the section profile; each user sets it before reading it.
            double itemY = 0;
            // How far the top section's header outline rises above Height; also the Y offset of
            // the separate head profile.
            double headerHeight = 0;
            // lightFrameOffset is how far light-band glass is inset from a field edge. edgeOffset
            // = 70.5 − 25 = 45.5 is where the outermost light-band fields begin, measured in from
            // each side.
            double lightFrameOffset = 25;
            double edgeOffset = 70.5 - lightFrameOffset;
            double glazingTopOffset = 0;
            double glazingBottomOffset = 0;
            double halfFieldWidth = 0;
            double glazingBottom = 0;
            double glazingTop = 0;

            // fieldSpaces holds Kassettenprägung field centres and openingSpaces the opening
            // centres. motifSpaces holds the rectangles or circles that interrupt motif lines, and
            // motifSpaceLineLocations the heights of those lines.
            var fieldSpaces = new List<XY>();
            var openingSpaces = new List<XY>();
            var motifSpaces = new List<MotifSpace>();
            var motifSpaceLineLocations = new List<double>();
            // Width of the locking motif, used only to place the locking block; its Y stays 0 for
            // heights the switches below do not list.
            double motifWidth = 0;
            var motifInsertLocation = new XY { X = 0, Y = 0 };
            // 256 is the colour index the code returns to after drawing in colour 9. Cross section
            // CC uses 9 for the cover as well.
            short coverColor = 256;
            string trackType = string.Empty;

            // The eight distance properties are copied once into arrays so the loops and
            // FieldCenter can index them by field or opening number.
            double[] fieldDistances = { FieldDistance1, FieldDistance2, FieldDistance3, FieldDistance4, FieldDistance5, FieldDistance6, FieldDistance7, FieldDistance8 };
            double[] openingDistances = { OpeningDistance1, OpeningDistance2, OpeningDistance3, OpeningDistance4, OpeningDistance5, OpeningDistance6, OpeningDistance7, OpeningDistance8 };

            // trackType is the block-name prefix for the variant. Any other variant leaves it
            // empty, and every interpolated block name then starts with a dash.
            switch (doorleaf.DoorleafVariant)
            {
                case DoorleafVariant.Iso20:
                    trackType = "DE-ISO20";
                    break;
                case DoorleafVariant.Iso45:
                    trackType = "DE-ISO45";
                    break;
                case DoorleafVariant.Iso70:
                    trackType = "DE-ISO70";
                    break;
            }

            // First pass: derive the per-variant values without drawing anything. Only Iso20,
            // Iso45 and Iso70 have cases, so any other variant keeps cover 0, no openings and
            // empty block names.
            switch (doorleaf.DoorleafVariant)
            {
                case DoorleafVariant.Iso20:
                    // cover is the height of the opening centre above the section bottom. It
                    // depends on motif and height, and it stays 0 for any pair not listed, which
                    // later suppresses every opening.
                    sectionThickness = 20;
                    cover = 0;

                    switch (SectionMotif)
                    {
                        case SectionMotif.Sicke:
                            // Example: Sicke at 400 or 525 gives cover 189.375, at 450 it gives
                            // 217.5, and at 350, 375, 425 or 500 it gives 180.
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    cover = 189.375;
                                    break;
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    cover = 180;
                                    break;
                                case 450:
                                    cover = 217.5;
                                    break;
                            }
                            break;
                        case SectionMotif.Großsicke:
                        case SectionMotif.Großlamelle:
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    cover = 255;
                                    break;
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    cover = 242.5;
                                    break;
                                case 450:
                                    cover = 217.5;
                                    break;
                            }
                            break;
                    }

                    switch (SectionMotif)
                    {
                        case SectionMotif.Sicke:
                            // The key embeds the truncated height and is looked up by this exact
                            // string in Constants.IsoCrossSections when a cross section is drawn.
                            crossSection = $"DE-ISO20-VS-SICKE-{(int)Height}";
                            break;
                        case SectionMotif.Großsicke:
                            crossSection = $"DE-ISO20-VS-GROßSICKE-{(int)Height}";
                            break;
                        case SectionMotif.Großlamelle:
                            crossSection = $"DE-ISO20-VS-GROßLAMELLE-{(int)Height}";
                            break;
                    }

                    headerHeight = 17.25;

                    // The opening block depends on the view: the front elevation, with or without
                    // the Combination flag, uses the VA block, AA and CC use the VS block, and BB
                    // the HS block. Only the front elevation gets a Kristall glazing block. Iso20
                    // has cases for Variante1 to 3 only, all 460 × 260 with 436 × 236 glazing.
                    switch (Opening)
                    {
                        case Opening.Variante1:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = "DE-ISO20-VA-VAR1";

                                    if (Glazing == Glazing.Kristall)
                                        glazingBlock = "DE-ISO20-VA-VAR1-KRISTALL";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = "DE-ISO20-VS-VAR1";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = "DE-ISO20-HS-VAR1";
                                    break;
                            }

                            openingWidth = 460;
                            openingHeight = 260;
                            glazingWidth = 436;
                            glazingHeight = 236;
                            break;
                        case Opening.Variante2:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = "DE-ISO20-VA-VAR2";

                                    if (Glazing == Glazing.Kristall)
                                        glazingBlock = "DE-ISO20-VA-VAR2-KRISTALL";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = "DE-ISO20-VS-VAR2";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = "DE-ISO20-HS-VAR2";
                                    break;
                            }

                            openingWidth = 460;
                            openingHeight = 260;
                            glazingWidth = 436;
                            glazingHeight = 236;
                            break;
                        case Opening.Variante3:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = "DE-ISO20-VA-VAR3";

                                    if (Glazing == Glazing.Kristall)
                                        glazingBlock = "DE-ISO20-VA-VAR3-KRISTALL";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = "DE-ISO20-VS-VAR3";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = "DE-ISO20-HS-VAR3";
                                    break;
                            }

                            openingWidth = 460;
                            openingHeight = 260;
                            glazingWidth = 436;
                            glazingHeight = 236;
                            break;
                    }

                    // Each accepted opening gets a centre in openingSpaces and a matching
                    // rectangle in motifSpaces, so motif lines stop at its edges. Example:
                    // orderWidth 2500 and OpeningDistance1 647.8 give an opening centred at X
                    // 1852.2, Y = cover.
                    for (int n = 1; n <= 5; n++)
                    {
                        double distance = openingDistances[n - 1];
                        if (OpeningCount >= n && cover > 0 && distance > 0 && distance < orderWidth)
                        {
                            opX = orderWidth - distance;
                            openingSpaces.Add(new XY { X = opX, Y = cover });

                            motifSpaces.Add(new MotifSpace
                            {
                                Position = new XY { X = opX, Y = cover },
                                Height = openingHeight,
                                Width = openingWidth,
                                Radius = openingRadius
                            });
                        }
                    }

                    locking = "DE-ISO20-VA-LOCKING";
                    motifWidth = 445;

                    // Locking X: Links puts the block at the order width plus 12.5 minus the motif
                    // width, Rechts mirrors this from the other side, and the Mittig variants
                    // centre it. Example with orderWidth 2500 and motifWidth 445: Links gives
                    // 2067.5, Rechts 432.5, Mittig 1250.
                    switch (Locking)
                    {
                        case Locking.Links:
                            motifInsertLocation.X = orderWidth + 12.5 - motifWidth;
                            break;
                        case Locking.Rechts:
                            motifInsertLocation.X = -12.5 + motifWidth;
                            break;
                        case Locking.Mittig:
                        case Locking.MittigLinks:
                        case Locking.MittigRechts:
                            motifInsertLocation.X = orderWidth * 0.5;
                            break;
                    }

                    // Only heights 450, 500 and 525 set a locking Y; all other heights keep 0.
                    switch ((int)Height)
                    {
                        case 500:
                            motifInsertLocation.Y = 181.0;
                            break;
                        case 525:
                            motifInsertLocation.Y = 190.375;
                            break;
                        case 450:
                            motifInsertLocation.Y = 218.5;
                            break;
                    }

                    // Heights of the horizontal motif lines in the face, measured from the section
                    // bottom. Sicke has pairs of lines, Großsicke only the middle pair and a top
                    // line, and Großlamelle just the top line for 450, 500 and 525. Heights not
                    // listed add no lines.
                    switch (SectionMotif)
                    {
                        case SectionMotif.Sicke:
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    motifSpaceLineLocations.Add(116.25);
                                    motifSpaceLineLocations.Add(131.25);
                                    motifSpaceLineLocations.Add(247.5);
                                    motifSpaceLineLocations.Add(262.5);
                                    motifSpaceLineLocations.Add(378.75);
                                    motifSpaceLineLocations.Add(393.75);

                                    // Only 525 adds the line at 510; 400 stops after three pairs.
                                    if (Height == 525)
                                        motifSpaceLineLocations.Add(510.0);
                                    break;
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    motifSpaceLineLocations.Add(110);
                                    motifSpaceLineLocations.Add(125);
                                    motifSpaceLineLocations.Add(235);
                                    motifSpaceLineLocations.Add(250);

                                    // 350 stops after four lines, 375, 425 and 500 add the pair at
                                    // 360 and 375, and only 500 adds 485.
                                    if (Height > 350)
                                        motifSpaceLineLocations.Add(360);
                                    if (Height > 350)
                                        motifSpaceLineLocations.Add(375);
                                    if (Height == 500)
                                        motifSpaceLineLocations.Add(485);
                                    break;
                                case 450:
                                    motifSpaceLineLocations.Add(97.5);
                                    motifSpaceLineLocations.Add(112.5);
                                    motifSpaceLineLocations.Add(210);
                                    motifSpaceLineLocations.Add(225);
                                    motifSpaceLineLocations.Add(322.5);
                                    motifSpaceLineLocations.Add(337.5);
                                    motifSpaceLineLocations.Add(435);
                                    break;
                            }
                            break;
                        case SectionMotif.Großsicke:
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    motifSpaceLineLocations.Add(247.5);
                                    motifSpaceLineLocations.Add(262.5);

                                    if (Height == 525)
                                        motifSpaceLineLocations.Add(510.0);
                                    break;
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    motifSpaceLineLocations.Add(235);
                                    motifSpaceLineLocations.Add(250);

                                    if (Height == 500)
                                        motifSpaceLineLocations.Add(485);
                                    break;
                                case 450:
                                    motifSpaceLineLocations.Add(210);
                                    motifSpaceLineLocations.Add(225);
                                    motifSpaceLineLocations.Add(435);
                                    break;
                            }
                            break;
                        // Großlamelle at 350, 375, 400 or 425 has no motif line at all.
                        case SectionMotif.Großlamelle:
                            switch ((int)Height)
                            {
                                case 500:
                                    motifSpaceLineLocations.Add(485);
                                    break;
                                case 450:
                                    motifSpaceLineLocations.Add(435);
                                    break;
                                case 525:
                                    motifSpaceLineLocations.Add(510);
                                    break;
                            }
                            break;
                    }
                    break;
                // Iso45 and Iso70 share one branch; thickness, header height, glazing thickness
                // and trackType are the only values chosen per variant.
                case DoorleafVariant.Iso45:
                case DoorleafVariant.Iso70:
                    // Iso45 sections are 45 thick and Iso70 sections 67 thick; the thickness is
                    // the X of all cross-section inserts and the Y of the second skin in section
                    // BB.
                    sectionThickness = doorleaf.DoorleafVariant == DoorleafVariant.Iso45 ? 45 : 67;
                    cover = 0;

                    // Here cover also depends on the opening. Variante8 and Variante9 sit higher
                    // (255.75 at 400 or 525, 243.25 at 350–500) than other openings (190.125 and
                    // 180.75). Lüftungsgitter sits lower for Großsicke and Großlamelle at every
                    // height, but for Sicke only at 450.
                    switch (SectionMotif)
                    {
                        case SectionMotif.Sicke:
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    switch (Opening)
                                    {
                                        case Opening.Variante8:
                                        case Opening.Variante9:
                                            cover = 255.75;
                                            break;
                                        default:
                                            cover = 190.125;
                                            break;
                                    }
                                    break;
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    switch (Opening)
                                    {
                                        case Opening.Variante8:
                                        case Opening.Variante9:
                                            cover = 243.25;
                                            break;
                                        default:
                                            cover = 180.75;
                                            break;
                                    }
                                    break;
                                case 450:
                                    // At 450 with Sicke, only Lüftungsgitter is lower; Variante8
                                    // and Variante9 share the 218.25 of the other openings.
                                    if (Opening == Opening.Lüftungsgitter)
                                        cover = 162;
                                    else
                                        cover = 218.25;
                                    break;
                            }
                            break;
                        case SectionMotif.Großsicke:
                        case SectionMotif.Großlamelle:
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    if (Opening == Opening.Lüftungsgitter)
                                        cover = 124.5;
                                    else
                                        cover = 255.75;
                                    break;
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    if (Opening == Opening.Lüftungsgitter)
                                        cover = 118.15;
                                    else
                                        cover = 243.25;
                                    break;
                                case 450:
                                    if (Opening == Opening.Lüftungsgitter)
                                        cover = 105.7;
                                    else
                                        cover = 218.25;
                                    break;
                            }
                            break;
                        // Kassettenprägung cover does not depend on the opening, and the same
                        // cover is used as the cassette Y.
                        case SectionMotif.Kassettenprägung:
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    cover = 255.75;
                                    break;
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    cover = 243.25;
                                    break;
                                case 450:
                                    cover = 218.25;
                                    break;
                            }
                            break;
                    }

                    // Kassettenprägung reuses the Großlamelle cross-section key, so both draw the
                    // same section profile.
                    switch (SectionMotif)
                    {
                        case SectionMotif.Sicke:
                            crossSection = $"{trackType}-VS-SICKE-{(int)Height}";
                            break;
                        case SectionMotif.Großsicke:
                            crossSection = $"{trackType}-VS-GROßSICKE-{(int)Height}";
                            break;
                        case SectionMotif.Großlamelle:
                        case SectionMotif.Kassettenprägung:
                            crossSection = $"{trackType}-VS-GROßLAMELLE-{(int)Height}";
                            break;
                    }

                    // Header height is 36.2 for Iso45 and 44.8 for Iso70. It becomes 16.7 for a
                    // section whose model is exactly Kopfsektion and whose opening is exactly
                    // Lichtband, not LichtbandC or LichtbandH.
                    headerHeight = doorleaf.DoorleafVariant == DoorleafVariant.Iso45 ? 36.2 : 44.8;

                    if (SectionModel == SectionModel.Kopfsektion && Opening == Opening.Lichtband)
                        headerHeight = 16.7;

                    // Only Kassettenprägung fills fieldSpaces, and each accepted field later gets
                    // a cassette insert at Y = cover. A zero cover therefore drops all cassettes
                    // as well as all openings.
                    if (SectionMotif == SectionMotif.Kassettenprägung)
                    {
                        for (int n = 1; n <= 8; n++)
                        {
                            double distance = fieldDistances[n - 1];
                            if (FieldCount >= n && cover > 0 && distance > 0 && distance < orderWidth)
                            {
                                opX = orderWidth - distance;

                                fieldSpaces.Add(new XY { X = opX, Y = cover });
                            }
                        }
                    }

                    // Iso45 and Iso70 openings: Variante1, 1a, 2 and 3 are 460 × 260, Variante8 is
                    // 350 square with radius 175, Variante9 is 320 square, and Lüftungsgitter is
                    // 458 × 92. Variante1a uses the Variante1 blocks here, and the face later
                    // swaps in numbered blocks. The light-band openings have no case, so their
                    // opening name stays empty.
                    switch (Opening)
                    {
                        case Opening.Variante1:
                        case Opening.Variante1a:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = $"{trackType}-VA-VAR1";

                                    if (Glazing == Glazing.Kristall)
                                        glazingBlock = $"{trackType}-VA-VAR1-KRISTALL";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = $"{trackType}-VS-VAR1";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = $"{trackType}-HS-VAR1";
                                    break;
                            }

                            openingWidth = 460;
                            openingHeight = 260;
                            glazingWidth = 436;
                            glazingHeight = 236;
                            openingRadius = 0;
                            break;
                        case Opening.Variante2:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = $"{trackType}-VA-VAR2";
                                    if (Glazing == Glazing.Kristall)
                                        glazingBlock = $"{trackType}-VA-VAR2-KRISTALL";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = $"{trackType}-VS-VAR2";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = $"{trackType}-HS-VAR2";
                                    break;
                            }

                            openingWidth = 460;
                            openingHeight = 260;
                            glazingWidth = 436;
                            glazingHeight = 236;
                            openingRadius = 0;
                            break;
                        case Opening.Variante3:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = $"{trackType}-VA-VAR3";
                                    if (Glazing == Glazing.Kristall)
                                        glazingBlock = $"{trackType}-VA-VAR3-KRISTALL";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = $"{trackType}-VS-VAR3";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = $"{trackType}-HS-VAR3";
                                    break;
                            }

                            openingWidth = 460;
                            openingHeight = 260;
                            glazingWidth = 436;
                            glazingHeight = 236;
                            openingRadius = 0;
                            break;
                        case Opening.Variante8:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = $"{trackType}-VA-VAR8";
                                    if (Glazing == Glazing.Kristall)
                                        glazingBlock = $"{trackType}-VA-VAR8-KRISTALL";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = $"{trackType}-VS-VAR8";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = $"{trackType}-HS-VAR8";
                                    break;
                            }

                            // Variante8 is the only opening with a radius; the motif line walk
                            // then cuts lines along a circle of radius 175 instead of at the
                            // rectangle's sides.
                            openingWidth = 350;
                            openingHeight = 350;
                            glazingWidth = 313;
                            glazingHeight = 313;
                            openingRadius = 175;
                            break;
                        case Opening.Variante9:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = $"{trackType}-VA-VAR9";
                                    if (Glazing == Glazing.Kristall)
                                        glazingBlock = $"{trackType}-VA-VAR9-KRISTALL";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = $"{trackType}-VS-VAR9";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = $"{trackType}-HS-VAR9";
                                    break;
                            }

                            openingWidth = 320;
                            openingHeight = 320;
                            glazingWidth = 295;
                            glazingHeight = 295;
                            openingRadius = 0;
                            break;
                        case Opening.Lüftungsgitter:
                            switch (views)
                            {
                                case Views.FrontElevation:
                                case Views.FrontElevation | Views.Combination:
                                    opening = $"{trackType}-VA-GITTER";
                                    break;
                                case Views.CrossSectionAA:
                                case Views.CrossSectionCC:
                                    opening = $"{trackType}-VS-GITTER";
                                    break;
                                case Views.CrossSectionBB:
                                    opening = $"{trackType}-HS-GITTER";
                                    break;
                            }

                            openingWidth = 458;
                            openingHeight = 92;
                            glazingWidth = 435;
                            glazingHeight = 78;
                            openingRadius = 0;
                            break;
                    }

                    // Same acceptance rule as in the Iso20 branch, but over all eight opening
                    // distances.
                    for (int n = 1; n <= 8; n++)
                    {
                        double distance = openingDistances[n - 1];
                        if (OpeningCount >= n && cover > 0 && distance > 0 && distance < orderWidth)
                        {
                            opX = orderWidth - distance;
                            openingSpaces.Add(new XY { X = opX, Y = cover });

                            motifSpaces.Add(new MotifSpace
                            {
                                Position = new XY { X = opX, Y = cover },
                                Height = openingHeight,
                                Width = openingWidth,
                                Radius = openingRadius
                            });
                        }
                    }

                    // Glass thickness for the cross sections: 38 for Iso70 and 16 for Iso45.
                    glazingThickness = doorleaf.DoorleafVariant == DoorleafVariant.Iso70 ? 38 : 16;

                    locking = $"{trackType}-VA-LOCKING";

                    // Kassettenprägung widens the locking motif so it reaches from the edge to the
                    // first field centre, plus half a field when the leaf has no pass door, and
                    // places it at cover height. Example with the defaults and no pass door: 647.8
                    // + 602.25 + 12.5 = 1262.55.
                    motifWidth = 445;
                    if (SectionMotif == SectionMotif.Kassettenprägung)
                    {
                        motifWidth = FieldDistance1 + 12.5;
                        if (doorleaf.PassDoor == false)
                            motifWidth = FieldDistance1 + FieldWidth * 0.5 + 12.5;

                        motifInsertLocation.Y = cover;
                    }
                    else
                    {
                        // For the other motifs only heights 450, 500 and 525 set a locking Y, as
                        // in the Iso20 branch.
                        switch ((int)Height)
                        {
                            case 500:
                                motifInsertLocation.Y = 181.0;
                                break;
                            case 450:
                                motifInsertLocation.Y = 218.5;
                                break;
                            case 525:
                                motifInsertLocation.Y = 190.375;
                                break;
                        }
                    }
                    // Same X rules as Iso20, but with an odd field count MittigLinks moves right
                    // by half a field width and MittigRechts moves left. Example: orderWidth 2500,
                    // FieldWidth 1204.5, three fields and MittigLinks give 1250 + 602.25 =
                    // 1852.25.
                    switch (Locking)
                    {
                        case Locking.Links:
                            motifInsertLocation.X = orderWidth + 12.5 - motifWidth;
                            break;
                        case Locking.Rechts:
                            motifInsertLocation.X = -12.5 + motifWidth;
                            break;
                        case Locking.Mittig:
                        case Locking.MittigLinks:
                        case Locking.MittigRechts:
                            motifInsertLocation.X = orderWidth * 0.5;

                            if (FieldCount % 2 != 0)
                            {
                                if (Locking == Locking.MittigLinks)
                                    motifInsertLocation.X += FieldWidth * 0.5;

                                if (Locking == Locking.MittigRechts)
                                    motifInsertLocation.X -= FieldWidth * 0.5;
                            }
                            break;
                    }

                    // The Sicke line heights here are 0.75 higher than the Iso20 ones, and height
                    // 325 also gets lines. Großsicke heights match Iso20, and Kassettenprägung
                    // shares the single Großlamelle top line.
                    switch (SectionMotif)
                    {
                        case SectionMotif.Sicke:
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    motifSpaceLineLocations.Add(117);
                                    motifSpaceLineLocations.Add(132);
                                    motifSpaceLineLocations.Add(248.25);
                                    motifSpaceLineLocations.Add(263.25);
                                    motifSpaceLineLocations.Add(379.5);
                                    motifSpaceLineLocations.Add(394.5);

                                    if (Height == 525)
                                        motifSpaceLineLocations.Add(510.0);
                                    break;
                                case 325:
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    motifSpaceLineLocations.Add(110.75);
                                    motifSpaceLineLocations.Add(125.75);
                                    motifSpaceLineLocations.Add(235.75);
                                    motifSpaceLineLocations.Add(250.75);

                                    // 325 gets four lines, 350 adds 360.75, 375 and above add
                                    // 375.75 too, and only 500 adds 485.
                                    if (Height > 325)
                                        motifSpaceLineLocations.Add(360.75);
                                    if (Height > 350)
                                        motifSpaceLineLocations.Add(375.75);
                                    if (Height == 500)
                                        motifSpaceLineLocations.Add(485);
                                    break;
                                case 450:
                                    motifSpaceLineLocations.Add(98.25);
                                    motifSpaceLineLocations.Add(113.25);
                                    motifSpaceLineLocations.Add(210.75);
                                    motifSpaceLineLocations.Add(225.75);
                                    motifSpaceLineLocations.Add(323.25);
                                    motifSpaceLineLocations.Add(338.25);
                                    motifSpaceLineLocations.Add(435.0);
                                    break;
                            }
                            break;
                        case SectionMotif.Großsicke:
                            switch ((int)Height)
                            {
                                case 400:
                                case 525:
                                    motifSpaceLineLocations.Add(247.5);
                                    motifSpaceLineLocations.Add(262.5);

                                    if (Height == 525)
                                        motifSpaceLineLocations.Add(510);
                                    break;
                                case 325:
                                case 350:
                                case 375:
                                case 425:
                                case 500:
                                    motifSpaceLineLocations.Add(235);
                                    motifSpaceLineLocations.Add(250);

                                    if (Height == 500)
                                        motifSpaceLineLocations.Add(485);
                                    break;
                                case 450:
                                    motifSpaceLineLocations.Add(210);
                                    motifSpaceLineLocations.Add(225);
                                    motifSpaceLineLocations.Add(435);
                                    break;
                            }
                            break;
                        case SectionMotif.Großlamelle:
                        case SectionMotif.Kassettenprägung:
                            switch ((int)Height)
                            {
                                case 500:
                                    motifSpaceLineLocations.Add(485);
                                    break;
                                case 450:
                                    motifSpaceLineLocations.Add(435);
                                    break;
                                case 525:
                                    motifSpaceLineLocations.Add(510);
                                    break;
                            }
                            break;
                    }

                    // These offsets set the light-band glass band: glazingBottom is the bottom
                    // offset and glazingTop is Height minus the top offset. The model is compared
                    // by exact value, so a combination not listed keeps 41.15 and 62. Example: a
                    // Kopfsektion with Lichtband at 525 gives glazingTop 525 − 66.3 = 458.7 and
                    // glazingBottom 62.
                    glazingTopOffset = 41.15;
                    glazingBottomOffset = 62;

                    switch (SectionModel)
                    {
                        case SectionModel.Bodensektion:
                            // A Bodensektion whose opening is not exactly Lichtband raises the
                            // glass bottom to 119; Lichtband keeps 62.
                            glazingBottomOffset = Opening == Opening.Lichtband ? 62 : 119;
                            break;
                        case SectionModel.Bodensektion | SectionModel.Schlupftürbodensektion:
                            glazingTopOffset = 50;
                            glazingBottomOffset = Opening == Opening.Lichtband ? 70 : 119;
                            break;
                        case SectionModel.Schlosssektion | SectionModel.Schlupftürschlosssektion:
                        case SectionModel.Mittelsektion | SectionModel.Schlupftürschlosssektion:
                        case SectionModel.Mittelsektion | SectionModel.Schlupftürmiddelsektion:
                        case SectionModel.Mittelsektion | SectionModel.Schlupftürkopfsektion:
                        case SectionModel.Kopfsektion | SectionModel.Schlupftürkopfsektion:
                            glazingTopOffset = 50;
                            glazingBottomOffset = 70;
                            break;
                        case SectionModel.Kopfsektion:
                            glazingTopOffset = Opening == Opening.Lichtband ? 66.3 : 41.15;
                            break;
                    }

                    glazingBottom = glazingBottomOffset;
                    glazingTop = Height - glazingTopOffset;

                    // Pass-door stiles are added as motif spaces so the motif lines stop at them.
                    // Only inner fields are visited, from FieldCount − 1 down to 2, and only
                    // sections numbered up to PassDoorSectionCount. Each stile is 39 wide with its
                    // centre 67 in from the field edge, so it covers 47.5 to 86.5 from that edge.
                    for (int field = FieldCount - 1; field > 1; field--)
                    {
                        double center = field < 8 ? FieldCenter(field) : 0;

                        // The field span for the stiles uses a fixed half width, 404.5 for
                        // Kassettenprägung and 511 otherwise, rather than FieldWidth.
                        halfFieldWidth = SectionMotif == SectionMotif.Kassettenprägung ? 404.5 : 511;
                        fieldLeft = center - halfFieldWidth;
                        fieldRight = center + halfFieldWidth;

                        if (doorleaf.PassDoor && Number <= doorleaf.PassDoorSectionCount && field == doorleaf.PassDoorField)
                        {
                            // In the pass-door top section the stile spaces span 0 to Height − 55,
                            // which leaves motif lines above the door frame unbroken. Elsewhere
                            // they span the full height.
                            if ((SectionModel & SectionModel.Schlupftürkopfsektion) == SectionModel.Schlupftürkopfsektion)
                            {
                                motifSpaces.Add(new MotifSpace
                                {
                                    Position = new XY { X = fieldLeft + 47.5 + 19.5, Y = (Height - 55) * 0.5 },
                                    Height = Height - 55,
                                    Width = 39,
                                    Radius = 0
                                });
                                motifSpaces.Add(new MotifSpace
                                {
                                    Position = new XY { X = fieldRight - 47.5 - 19.5, Y = (Height - 55) * 0.5 },
                                    Height = Height - 55,
                                    Width = 39,
                                    Radius = 0
                                });
                            }
                            else
                            {
                                motifSpaces.Add(new MotifSpace
                                {
                                    Position = new XY { X = fieldLeft + 47.5 + 19.5, Y = Height * 0.5 },
                                    Height = Height,
                                    Width = 39,
                                    Radius = 0
                                });
                                motifSpaces.Add(new MotifSpace
                                {
                                    Position = new XY { X = fieldRight - 47.5 - 19.5, Y = Height * 0.5 },
                                    Height = Height,
                                    Width = 39,
                                    Radius = 0
                                });
                            }
                        }
                    }
                    break;
            }

            // The pass-door roles are tested by bit mask, so they hold whatever base model is
            // combined with them. isPassDoorMiddle is also true for a lock section, so lock
            // sections get the side frames before the lock.
            bool isLightBand = Opening == Opening.Lichtband || Opening == Opening.LichtbandC || Opening == Opening.LichtbandH;
            bool isPassDoorBottom = (SectionModel & SectionModel.Schlupftürbodensektion) == SectionModel.Schlupftürbodensektion;
            bool isPassDoorLock = (SectionModel & SectionModel.Schlupftürschlosssektion) == SectionModel.Schlupftürschlosssektion;
            bool isPassDoorMiddle = (SectionModel & SectionModel.Schlupftürmiddelsektion) == SectionModel.Schlupftürmiddelsektion || isPassDoorLock;
            bool isPassDoorTop = (SectionModel & SectionModel.Schlupftürkopfsektion) == SectionModel.Schlupftürkopfsektion;

            // Second pass: drawing by view. The front elevation, with or without the Combination
            // flag, draws the face, AA and CC the vertical cross section, and BB the horizontal
            // one. Any other views value draws nothing but the two UCS moves.
            switch (views)
            {
                case Views.FrontElevation:
                case Views.FrontElevation | Views.Combination:
                    if (isLightBand)
                    {
                        // Light-band face, drawn field by field from FieldCount down to 1.
                        // FieldCount is handled as the field at the X = 0 side and field 1 as the
                        // one at the orderWidth side.
                        for (int field = FieldCount; field >= 1; field--)
                        {
                            double center = FieldCenter(field);

                            // Outer field at the X = 0 side. Unless the motif is Kassettenprägung,
                            // it is stretched from edgeOffset and mirrored about its centre.
                            // Example: centre 647.7 gives halfFieldWidth 602.2, fieldLeft 45.5 and
                            // fieldRight 1249.9. Its horizontal lines start at 6, the inner frame
                            // line. With FieldCount 1 only this branch runs.
                            if (field == FieldCount)
                            {
                                if (SectionMotif == SectionMotif.Kassettenprägung)
                                    halfFieldWidth = FieldWidth * 0.5;
                                else
                                    halfFieldWidth = center - edgeOffset;
                                fieldLeft = edgeOffset;
                                fieldRight = center + halfFieldWidth;

                                // Glass plate
                                AddGlassPlate(fieldLeft + lightFrameOffset, fieldRight - lightFrameOffset, glazingBottom, glazingTop);

                                AddLine(6, glazingBottom, fieldRight, glazingBottom);
                                AddLine(6, glazingTop, fieldRight, glazingTop);
                                AddLine(fieldLeft + lightFrameOffset, glazingBottom, fieldLeft + lightFrameOffset, glazingTop);
                                AddLine(fieldRight - lightFrameOffset, glazingBottom, fieldRight - lightFrameOffset, glazingTop);
                            }
                            else if (field == 1)
                            {
                                // Outer field at the orderWidth side, the mirror case: fieldRight
                                // is orderWidth − 45.5 and the half width reaches back to the
                                // centre. Example: orderWidth 2500 and centre 1852.2 give
                                // halfFieldWidth 602.3 and fieldLeft 1249.9, and the lines run on
                                // to orderWidth − 6.
                                if (SectionMotif == SectionMotif.Kassettenprägung)
                                    halfFieldWidth = FieldWidth * 0.5;
                                else
                                    halfFieldWidth = orderWidth - center - edgeOffset;
                                fieldLeft = center - halfFieldWidth;
                                fieldRight = orderWidth - edgeOffset;

                                // Glass plate
                                AddGlassPlate(fieldLeft + lightFrameOffset, fieldRight - lightFrameOffset, glazingBottom, glazingTop);

                                AddLine(fieldLeft, glazingBottom, orderWidth - 6, glazingBottom);
                                AddLine(fieldLeft, glazingTop, orderWidth - 6, glazingTop);
                                AddLine(fieldLeft + lightFrameOffset, glazingBottom, fieldLeft + lightFrameOffset, glazingTop);
                                AddLine(fieldRight - lightFrameOffset, glazingBottom, fieldRight - lightFrameOffset, glazingTop);
                            }
                            else
                            {
                                // Inner fields use FieldWidth. The pass-door field is drawn with
                                // pass-door glazing and the frame for its role instead of a plain
                                // glass field, and the helpers read the fieldLeft and fieldRight
                                // set just above.
                                halfFieldWidth = FieldWidth * 0.5;
                                fieldLeft = center - halfFieldWidth;
                                fieldRight = center + halfFieldWidth;

                                // The role comes from the SectionModel bits alone;
                                // PassDoorSectionCount is not checked here.
                                if (field == doorleaf.PassDoorField && isPassDoorBottom)
                                {
                                    AddPassDoorGlazing(glazingTop);
                                    AddPassDoorBottomFrame();
                                }
                                else if (field == doorleaf.PassDoorField && isPassDoorMiddle)
                                {
                                    AddPassDoorGlazing(glazingTop);
                                    AddPassDoorSideFrames();
                                }
                                else if (field == doorleaf.PassDoorField && isPassDoorTop)
                                {
                                    // In the pass-door top section the glass stops at Height − 152
                                    // and the frame top at Height − 41. The frame helper also
                                    // records those corners on the door leaf.
                                    AddPassDoorGlazing(Height - 152);
                                    AddPassDoorTopFrame(Height - 41);
                                }
                                else
                                {
                                    // Glass plate
                                    AddGlassPlate(fieldLeft + lightFrameOffset, fieldRight - lightFrameOffset, glazingBottom, glazingTop);

                                    AddLine(fieldLeft, glazingBottom, fieldRight, glazingBottom);
                                    AddLine(fieldLeft, glazingTop, fieldRight, glazingTop);
                                    AddLine(fieldLeft + lightFrameOffset, glazingBottom, fieldLeft + lightFrameOffset, glazingTop);
                                    AddLine(fieldRight - lightFrameOffset, glazingBottom, fieldRight - lightFrameOffset, glazingTop);
                                }
                            }

                            // Stegdoppelplatte adds a block at double scale, centred at the field
                            // centre and halfway up the glass band.
                            if (Glazing == Glazing.Stegdoppelplatte)
                                AddInsert($"{trackType}-VA-STEGDOPPELPLATTE", center, (glazingTop + glazingBottom) * 0.5, 2, 2);
                        }
                    }
                    else
                    {
                        // Non-light-band face. motifSpaces is sorted before the line walk, and the
                        // walk moves lineStart leftwards from the right frame line, so it relies
                        // on Sort putting the spaces in that order.
                        motifSpaces.Sort();

                        commands.Add(new Cecolor { ColorIndex = 9 });
                        // Each motif line runs in colour 9 from orderWidth − 6 to 6 and is broken
                        // at every motif space it crosses. The height test is strict, so a line
                        // lying exactly on a space's top or bottom edge is not broken.
                        foreach (double lineY in motifSpaceLineLocations)
                        {
                            double lineStart = orderWidth + sectionToFrameOffset - frameProfileWidth;
                            double lineEnd;

                            foreach (MotifSpace space in motifSpaces)
                            {
                                if (lineY < space.Position.Y + space.Height * 0.5 && lineY > space.Position.Y - space.Height * 0.5)
                                {
                                    // Round spaces are cut along the circle, with half chord =
                                    // √(r² − dy²). Example: Variante8 at cover 255.75 and a line
                                    // at 248.25 give dy −7.5 and a half chord of about 174.84. The
                                    // strict height test keeps |dy| below half the height, which
                                    // for Variante8 equals the radius.
                                    if (space.Radius > 0)
                                    {
                                        double offsetY = lineY - space.Position.Y;
                                        double halfChord = Math.Sqrt(space.Radius * space.Radius - offsetY * offsetY);
                                        lineEnd = space.Position.X + halfChord;
                                        AddLine(lineStart, lineY, lineEnd, lineY);
                                        lineStart = space.Position.X - halfChord;
                                    }
                                    else
                                    {
                                        // Rectangular spaces: draw up to the right edge X + W/2,
                                        // then resume at the left edge. Example: orderWidth 2500
                                        // and an opening at 1852.2 that is 460 wide give the
                                        // segment 2494 → 2082.2; the walk resumes at 1622.2 and
                                        // the closing segment ends at 6.
                                        lineEnd = space.Position.X + space.Width * 0.5;
                                        AddLine(lineStart, lineY, lineEnd, lineY);
                                        lineStart = space.Position.X - space.Width * 0.5;
                                    }
                                }
                            }

                            lineEnd = -sectionToFrameOffset + frameProfileWidth;
                            AddLine(lineStart, lineY, lineEnd, lineY);
                        }
                        // The colour goes back to 256 so the cassettes, pass-door frames and
                        // openings are drawn in the default colour.
                        commands.Add(new Cecolor { ColorIndex = 256 });

                        foreach (XY position in fieldSpaces)
                        {
                            // A field counts as holding an opening when an opening centre matches
                            // it exactly in X and Y, which happens when a FieldDistance equals an
                            // OpeningDistance. Both Y values are cover.
                            bool hasOpening = openingSpaces.Exists(p => p.X == position.X && p.Y == position.Y);

                            switch (Opening)
                            {
                                case Opening.Variante1:
                                case Opening.Variante2:
                                case Opening.Variante3:
                                case Opening.Variante1a:
                                    // Variante1, 2, 3 and 1a use KASSETTE2 on fields with an
                                    // opening and Lüftungsgitter uses KASSETTE3; every other field
                                    // or opening gets KASSETTE1.
                                    blockName = hasOpening ? $"{trackType}-VA-KASSETTE2" : $"{trackType}-VA-KASSETTE1";
                                    break;
                                case Opening.Lüftungsgitter:
                                    blockName = hasOpening ? $"{trackType}-VA-KASSETTE3" : $"{trackType}-VA-KASSETTE1";
                                    break;
                                default:
                                    blockName = $"{trackType}-VA-KASSETTE1";
                                    break;
                            }

                            commands.Add(new Insert { Name = blockName, Position = position, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        }

                        // Pass-door frames are drawn on inner fields only, and the frame type
                        // follows the SectionModel pass-door bits.
                        for (int field = FieldCount - 1; field > 1; field--)
                        {
                            double center = field < 8 ? FieldCenter(field) : 0;

                            halfFieldWidth = SectionMotif == SectionMotif.Kassettenprägung ? 404.5 : 511;
                            fieldLeft = center - halfFieldWidth;
                            fieldRight = center + halfFieldWidth;

                            if (field == doorleaf.PassDoorField && isPassDoorBottom)
                            {
                                AddPassDoorBottomFrame();
                            }
                            else if (field == doorleaf.PassDoorField && isPassDoorMiddle)
                            {
                                AddPassDoorSideFrames();
                            }
                            else if (field == doorleaf.PassDoorField && isPassDoorTop)
                            {
                                // With Kassettenprägung, the top section also gets a colour 9 line
                                // at Height − 46 on each side of the door, stopping at the outer
                                // stile edges, and a lower frame top of Height − 43.2. Other
                                // motifs put the frame top at Height − 55, where the stile motif
                                // spaces end.
                                if (SectionMotif == SectionMotif.Kassettenprägung)
                                {
                                    commands.Add(new Cecolor { ColorIndex = 9 });
                                    AddLine(-sectionToFrameOffset + frameProfileWidth, Height - 46, fieldLeft + 47.5, Height - 46);
                                    AddLine(fieldRight - 47.5, Height - 46, orderWidth + sectionToFrameOffset - frameProfileWidth, Height - 46);
                                    commands.Add(new Cecolor { ColorIndex = 256 });

                                    AddPassDoorTopFrame(Height - 43.2);
                                }
                                else
                                {
                                    AddPassDoorTopFrame(Height - 55);
                                }
                            }
                        }

                        // openingIndex counts openings actually placed, not distance slots, so a
                        // skipped zero distance shifts later openings to earlier entries of the
                        // Variante1a table.
                        int openingIndex = 1;
                        foreach (XY position in openingSpaces)
                        {
                            // The Kristall glazing block goes in before the opening block at the
                            // same position.
                            if (glazingBlock != string.Empty)
                                commands.Add(new Insert { Name = glazingBlock, Position = position, Rotation = 0, ScaleX = 1, ScaleY = 1 });

                            blockName = opening;
                            double scaleX = 1;

                            // Variante1a picks a numbered block per position from a symmetric
                            // table for 3 to 8 openings and mirrors the first half with scaleX −1.
                            // Example: five openings map to 5, 4, 0, 4, 5, and the first two are
                            // mirrored because 5 / 2 = 2 in integer division. Any other count
                            // keeps the plain Variante1 block, unmirrored.
                            if (Opening == Opening.Variante1a)
                            {
                                string[] variants = null;
                                switch (OpeningCount)
                                {
                                    case 3:
                                        variants = new[] { "1", "0", "1" };
                                        break;
                                    case 4:
                                        variants = new[] { "1", "2", "2", "1" };
                                        break;
                                    case 5:
                                        variants = new[] { "5", "4", "0", "4", "5" };
                                        break;
                                    case 6:
                                        variants = new[] { "5", "4", "2", "2", "4", "5" };
                                        break;
                                    case 7:
                                        variants = new[] { "7", "6", "4", "0", "4", "6", "7" };
                                        break;
                                    case 8:
                                        variants = new[] { "7", "6", "4", "2", "2", "4", "6", "7" };
                                        break;
                                }

                                if (variants != null && openingIndex <= variants.Length)
                                {
                                    blockName = $"{trackType}-VA-VAR1A{variants[openingIndex - 1]}";
                                    scaleX = openingIndex <= variants.Length / 2 ? -1 : 1;
                                }
                            }

                            if (blockName != string.Empty)
                                commands.Add(new Insert { Name = blockName, Position = position, Rotation = 0, ScaleX = scaleX, ScaleY = 1 });

                            openingIndex++;
                        }

                        // The locking block is skipped when Locking has the enum's default value;
                        // otherwise it goes at the position worked out in the first pass.
                        if (Locking != default(Locking))
                            commands.Add(new Insert { Name = locking, Position = motifInsertLocation, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                    }

                    // In-opening installation draws the outer frame profiles dashed in colour 9.
                    // Line type and colour are reset to ByLayer and 256 before the inner frame
                    // lines, so those stay solid.
                    if (tracks.Installation == DoorInstallation.InÖffnung)
                    {
                        commands.Add(new Celtype { LineTypeName = "DASHED" });
                        commands.Add(new Cecolor { ColorIndex = 9 });
                    }

                    // Each frame side is an open C shape from the inner frame line out to the
                    // frame edge and back, starting 2 above the bottom and ending 2 below the top.
                    AddPline(false,
                        Point(-sectionToFrameOffset + frameProfileWidth, 2),
                        Point(-sectionToFrameOffset, 2),
                        Point(-sectionToFrameOffset, Height - 2),
                        Point(-sectionToFrameOffset + frameProfileWidth, Height - 2));

                    AddPline(false,
                        Point(orderWidth + sectionToFrameOffset - frameProfileWidth, 2),
                        Point(orderWidth + sectionToFrameOffset, 2),
                        Point(orderWidth + sectionToFrameOffset, Height - 2),
                        Point(orderWidth + sectionToFrameOffset - frameProfileWidth, Height - 2));

                    commands.Add(new Celtype { LineTypeName = "ByLayer" });
                    commands.Add(new Cecolor { ColorIndex = 256 });

                    // Inner frame lines at 6 and orderWidth − 6, always solid; they are also the
                    // ends of the motif lines.
                    AddPline(false,
                        Point(-sectionToFrameOffset + frameProfileWidth, 2),
                        Point(-sectionToFrameOffset + frameProfileWidth, Height - 2));

                    AddPline(false,
                        Point(orderWidth + sectionToFrameOffset - frameProfileWidth, 2),
                        Point(orderWidth + sectionToFrameOffset - frameProfileWidth, Height - 2));

                    // The top section gets a header outline from the lip lines up to Height +
                    // headerHeight across the whole width. Example: Iso45 at 525 reaches 561.2.
                    if (Number == doorleaf.SectionCount)
                    {
                        if (tracks.Installation == DoorInstallation.InÖffnung)
                        {
                            commands.Add(new Celtype { LineTypeName = "DASHED" });
                            commands.Add(new Cecolor { ColorIndex = 9 });
                        }

                        AddPline(false,
                            Point(-sectionToFrameOffset + frameLipWidth, Height - 2),
                            Point(-sectionToFrameOffset + frameLipWidth, Height + headerHeight),
                            Point(orderWidth + sectionToFrameOffset - frameLipWidth, Height + headerHeight),
                            Point(orderWidth + sectionToFrameOffset - frameLipWidth, Height - 2));

                        commands.Add(new Celtype { LineTypeName = "ByLayer" });
                        commands.Add(new Cecolor { ColorIndex = 256 });
                    }
                    else
                    {
                        // Every other section ends with a joint line at Height. Behind-opening
                        // installation adds the lip returns from −12.5 and orderWidth + 12.5 to
                        // it.
                        if (tracks.Installation == DoorInstallation.HinterÖffnung)
                        {
                            AddPline(false,
                                Point(-sectionToFrameOffset + frameLipWidth, Height - 2),
                                Point(-sectionToFrameOffset + frameLipWidth, Height),
                                Point(orderWidth, Height));

                            AddPline(false,
                                Point(orderWidth, Height),
                                Point(orderWidth + sectionToFrameOffset - frameLipWidth, Height),
                                Point(orderWidth + sectionToFrameOffset - frameLipWidth, Height - 2));
                        }

                        AddPline(false, Point(0, Height), Point(orderWidth, Height));
                    }

                    // The bottom line is drawn except in section 1 of a leaf with a pass door,
                    // where only the pass-door bottom frame helper draws bottom lines, around the
                    // door.
                    if (Number != 1 || !doorleaf.PassDoor)
                    {
                        if (tracks.Installation == DoorInstallation.HinterÖffnung)
                        {
                            AddPline(false,
                                Point(orderWidth + sectionToFrameOffset - frameLipWidth, 2),
                                Point(orderWidth + sectionToFrameOffset - frameLipWidth, 0),
                                Point(orderWidth, 0));

                            AddPline(false,
                                Point(0, 0),
                                Point(-sectionToFrameOffset + frameLipWidth, 0),
                                Point(-sectionToFrameOffset + frameLipWidth, 2));
                        }

                        AddPline(false, Point(orderWidth, 0), Point(0, 0));
                    }

                    string description = string.Empty;

                    // The label is chosen by exact SectionModel value, and a combination not
                    // listed gets no label. Middle sections are numbered Number − 2, so section 3
                    // is labelled with 1.
                    switch (SectionModel)
                    {
                        case SectionModel.Bodensektion:
                        case SectionModel.Bodensektion | SectionModel.Schlupftürbodensektion:
                            description = Resources.BottomSection;
                            break;
                        case SectionModel.Schlosssektion:
                        case SectionModel.Schlosssektion | SectionModel.Schlupftürschlosssektion:
                        case SectionModel.Schlosssektion | SectionModel.Schlupftürmiddelsektion:
                            description = Resources.LockSection;
                            break;
                        case SectionModel.Mittelsektion:
                        case SectionModel.Mittelsektion | SectionModel.Schlupftürschlosssektion:
                        case SectionModel.Mittelsektion | SectionModel.Schlupftürmiddelsektion:
                        case SectionModel.Mittelsektion | SectionModel.Schlupftürkopfsektion:
                            description = $"{Resources.MiddleSection} {Number - 2}";
                            break;
                        case SectionModel.Kopfsektion:
                        case SectionModel.Kopfsektion | SectionModel.Schlupftürkopfsektion:
                            description = Resources.TopSection;
                            break;
                    }

                    // This writes to the shared SectionalDoor, so once it is set it also hides the
                    // labels of sections drawn after this one.
                    if (tracks.Installation == DoorInstallation.InÖffnung && tracks.FrameCoverSideProfile != FrameCoverSideProfile.Ohne)
                        sectionParts.HideSectionAnnotations = true;

                    // The label goes 165 to the right of the order width, 54 high, at Y 54.
                    if (description != string.Empty && !sectionParts.HideSectionAnnotations)
                        commands.Add(new Text { Justify = "", Position = new XY { X = orderWidth + sectionToFrameOffset + 150.0, Y = 54.0 }, Height = 54, Rotation = 0, Contents = description });
                    break;
                case Views.CrossSectionAA:
                case Views.CrossSectionCC:
                    switch (doorleaf.DoorleafVariant)
                    {
                        case DoorleafVariant.Iso20:
                            coverColor = 256;
                            // Cross sections AA and CC: CC draws the cover parts in colour 9
                            // instead of 256, and hardware inserts always use colour 9.
                            if (views == Views.CrossSectionCC)
                                coverColor = 9;

                            commands.Add(new Cecolor { ColorIndex = coverColor });

                            // Section 1 gets the closing profile and the rope fixing, and every
                            // section except the top one gets the outer hinge at its top edge.
                            // Iso20 uses one fixed closing block.
                            if (Number == 1)
                                AddInsert("DE-ISO20-VS-TORABSCHLUSS", sectionThickness, 0);

                            commands.Add(new Cecolor { ColorIndex = 9 });

                            if (Number == 1)
                                AddInsert("DE-ISO20-SA-SEILBEVESTIGUNG", sectionThickness, 0);

                            if (Number != doorleaf.SectionCount)
                                AddInsert("DE-ISO20-SA-AUSSENBAND", sectionThickness, Height);

                            commands.Add(new Cecolor { ColorIndex = coverColor });

                            // The section profile comes from the cross-section table by key and is
                            // drawn from the origin with thickness, cover and glazing height; its
                            // commands are appended in the order returned.
                            foreach (var command in Constants.IsoCrossSections[crossSection].GetCommands(0, 0, sectionThickness, cover, glazingHeight))
                                commands.Add(command);

                            // The opening block is centred in the thickness at cover height, and
                            // only when an opening name was set and OpeningCount is positive.
                            if (opening != string.Empty && OpeningCount > 0)
                                AddInsert(opening, sectionThickness * 0.5, cover);

                            // Heights 450, 500 and 525 get no separate head profile; any other
                            // height gets one at Height + headerHeight.
                            if (Height != 525 && Height != 500 && Height != 450)
                                AddInsert("DE-ISO20-VS-KOPFPROFIL", sectionThickness, Height + headerHeight);
                            break;
                        case DoorleafVariant.Iso45:
                        case DoorleafVariant.Iso70:
                            coverColor = 256;
                            if (views == Views.CrossSectionCC)
                                coverColor = 9;

                            commands.Add(new Cecolor { ColorIndex = coverColor });

                            string bottomBlock = string.Empty;
                            // The bottom closing block is chosen by exact SectionModel. A
                            // Bodensektion with exactly Lichtband gets the plain block, any other
                            // Bodensektion opening gets the LB block, and the pass-door bottom
                            // gets its own block.
                            switch (SectionModel)
                            {
                                case SectionModel.Bodensektion:
                                    bottomBlock = trackType + (Opening == Opening.Lichtband ? "-VS-TORABSCHLUSS" : "-VS-LB-TORABSCHLUSS");
                                    break;
                                case SectionModel.Bodensektion | SectionModel.Schlupftürbodensektion:
                                    bottomBlock = $"{trackType}-VS-STT-TORABSCHLUSS";
                                    break;
                            }

                            if (Number == 1)
                                AddInsert(bottomBlock, sectionThickness, 0);

                            commands.Add(new Cecolor { ColorIndex = 9 });

                            if (Number == 1)
                                AddInsert($"{trackType}-SA-SEILBEVESTIGUNG", sectionThickness, 0);

                            if (Number != doorleaf.SectionCount)
                                AddInsert($"{trackType}-SA-AUSSENBAND", sectionThickness, Height);

                            // A pass-door lock section also shows the lock in the section, at the
                            // height from PassDoorLockHeight, which is 0 for heights other than
                            // 450, 500 and 525.
                            if (isPassDoorLock)
                            {
                                itemY = PassDoorLockHeight();
                                AddInsert($"{trackType}-VS-SCHLOSS", sectionThickness, itemY);
                            }

                            commands.Add(new Cecolor { ColorIndex = coverColor });

                            // Light-band section: head and foot blocks are chosen by exact
                            // SectionModel, then a colour 9 line runs on the inner face between
                            // the glass edges, followed by the glass and two beads. topEdge is
                            // measured down from Height, and the pass-door top models add 102 to
                            // it. Example: Kopfsektion with Lichtband at 525 puts the glass edges
                            // at 62 and 458.7.
                            if (isLightBand)
                            {
                                string topBlock = string.Empty;
                                string footBlock = string.Empty;
                                double topEdge = glazingTopOffset;
                                double bottomEdge = glazingBottomOffset;

                                switch (SectionModel)
                                {
                                    case SectionModel.Kopfsektion:
                                        // For a Kopfsektion only exactly Lichtband gets the KOPF
                                        // head block; LichtbandC and LichtbandH get the MITTEL
                                        // block.
                                        topBlock = trackType + (Opening == Opening.Lichtband ? "-VS-LB-KOPF" : "-VS-LB-MITTEL");
                                        footBlock = $"{trackType}-VS-LB-FUSS";
                                        break;
                                    case SectionModel.Schlosssektion:
                                    case SectionModel.Mittelsektion:
                                        topBlock = $"{trackType}-VS-LB-MITTEL";
                                        footBlock = $"{trackType}-VS-LB-FUSS";
                                        break;
                                    case SectionModel.Bodensektion:
                                        topBlock = $"{trackType}-VS-LB-MITTEL";
                                        footBlock = trackType + (Opening == Opening.Lichtband ? "-VS-LB-FUSS" : "-VS-LB-BODEN");
                                        break;
                                    case SectionModel.Mittelsektion | SectionModel.Schlupftürkopfsektion:
                                    case SectionModel.Kopfsektion | SectionModel.Schlupftürkopfsektion:
                                        topBlock = $"{trackType}-VS-STT-LB-KOPF";
                                        footBlock = $"{trackType}-VS-STT-LB-FUSS";
                                        topEdge = glazingTopOffset + 102;
                                        break;
                                    case SectionModel.Schlosssektion | SectionModel.Schlupftürschlosssektion:
                                    case SectionModel.Mittelsektion | SectionModel.Schlupftürmiddelsektion:
                                        topBlock = $"{trackType}-VS-STT-LB-MITTEL";
                                        footBlock = $"{trackType}-VS-STT-LB-FUSS";
                                        break;
                                    case SectionModel.Bodensektion | SectionModel.Schlupftürbodensektion:
                                        topBlock = $"{trackType}-VS-STT-LB-MITTEL";
                                        footBlock = trackType + (Opening == Opening.Lichtband ? "-VS-STT-LB-FUSS" : "-VS-LB-BODEN");
                                        break;
                                }

                                commands.Add(new Cecolor { ColorIndex = 9 });
                                AddLine(sectionThickness, bottomEdge, sectionThickness, Height - topEdge);

                                commands.Add(new Cecolor { ColorIndex = coverColor });
                                AddInsert(footBlock, sectionThickness, 0);
                                AddInsert(topBlock, sectionThickness, Height);

                                // The glass extends 12 beyond both edges, at x = 9. Streckgitter
                                // is a single line; any other glazing is a closed rectangle
                                // glazingThickness wide (16 or 38). The layer is reset to 0
                                // afterwards.
                                if (Glazing == Glazing.Streckgitter)
                                {
                                    commands.Add(new Clayer { LayerName = "Streckgitter" });
                                    AddPline(false,
                                        Point(9, bottomEdge - 12),
                                        Point(9, Height - topEdge + 12));
                                }
                                else
                                {
                                    commands.Add(new Clayer { LayerName = "Doppelscheibe" });
                                    AddPline(true,
                                        Point(9, bottomEdge - 12),
                                        Point(9, Height - topEdge + 12),
                                        Point(9 + glazingThickness, Height - topEdge + 12),
                                        Point(9 + glazingThickness, bottomEdge - 12));
                                }
                                commands.Add(new Clayer { LayerName = "0" });

                                // The bead block follows the glazing: the 32 variant for
                                // Streckgitter, the 20 variant otherwise.
                                string glazingBead = Glazing == Glazing.Streckgitter
                                                   ? $"{trackType}-VS-GLASLEISTE32"
                                                   : $"{trackType}-VS-GLASLEISTE20";

                                AddInsert(glazingBead, sectionThickness, bottomEdge);
                                // The top bead is the same block mirrored with scaleY −1, so it
                                // faces down onto the glass edge.
                                AddInsert(glazingBead, sectionThickness, Height - topEdge, 1, -1);
                            }
                            else
                            {
                                // Pass-door head block and the itemY passed to the section
                                // profile: Height − 84 in general, or Height − 72 for
                                // Kassettenprägung, which also switches to a differently named
                                // head block. Other sections keep itemY 0 and get no head block.
                                string headBlock = string.Empty;
                                itemY = 0;

                                if (SectionModel == (SectionModel.Mittelsektion | SectionModel.Schlupftürkopfsektion))
                                {
                                    itemY = Height - 84;
                                    headBlock = $"{trackType}-VS-STT-KOPF";

                                    if (SectionMotif == SectionMotif.Kassettenprägung)
                                    {
                                        itemY = Height - 33 - 39;
                                        headBlock = $"{trackType}-VS-STT-KOPF-TAU";
                                    }
                                }
                                else if (SectionModel == (SectionModel.Kopfsektion | SectionModel.Schlupftürkopfsektion))
                                {
                                    itemY = Height - 84;

                                    // Only the Kopfsektion pass-door case uses a short head block,
                                    // for heights other than 450, 500 and 525.
                                    switch ((int)Height)
                                    {
                                        case 450:
                                        case 500:
                                        case 525:
                                            headBlock = $"{trackType}-VS-STT-KOPF";
                                            break;
                                        default:
                                            headBlock = $"{trackType}-VS-STT-KOPF-KURZ";
                                            break;
                                    }

                                    if (SectionMotif == SectionMotif.Kassettenprägung)
                                    {
                                        itemY = Height - 33 - 39;
                                        headBlock = $"{trackType}-VS-STT-KOPF-OMEGA";
                                    }
                                }

                                if (headBlock != string.Empty)
                                    AddInsert(headBlock, sectionThickness, Height);

                                foreach (var command in Constants.IsoCrossSections[crossSection].GetCommands(0, itemY, sectionThickness, cover, glazingHeight))
                                    commands.Add(command);

                                if (opening != string.Empty && OpeningCount > 0)
                                    AddInsert(opening, sectionThickness * 0.5, cover);

                                // As in Iso20, a separate head profile is added only for heights
                                // other than 450, 500 and 525.
                                if (Height != 525 && Height != 500 && Height != 450)
                                    AddInsert($"{trackType}-VS-KOPFPROFIL", sectionThickness, Height + headerHeight);
                            }
                            break;
                    }
                    break;
                // Horizontal section through the light band, field by field. End bars sit at −12.5
                // and, mirrored, at orderWidth + 12.5, and the bars between fields at each field's
                // fieldRight.
                case Views.CrossSectionBB:
                    if (isLightBand)
                    {
                        for (int field = FieldCount; field >= 1; field--)
                        {
                            double center = FieldCenter(field);

                            if (field == FieldCount)
                            {
                                if (SectionMotif == SectionMotif.Kassettenprägung)
                                    halfFieldWidth = FieldWidth * 0.5;
                                else
                                    halfFieldWidth = center - edgeOffset;
                                fieldLeft = edgeOffset;
                                fieldRight = center + halfFieldWidth;

                                AddInsert($"{trackType}-HS-AUßENSPROSSE", -12.5, sectionThickness);

                                // When the next lower-numbered field is the pass-door field, the
                                // bar at this field's right edge is replaced by the pass-door leaf
                                // profile 58 further in.
                                if (doorleaf.PassDoor && field - 1 == doorleaf.PassDoorField)
                                    AddInsert($"{trackType}-HS-STT-LB-TÜRBLATTPROFIL", fieldRight + 58, sectionThickness);
                                else
                                    AddInsert($"{trackType}-HS-MITTELSPROSSE", fieldRight, sectionThickness);
                            }
                            else if (field == 1)
                            {
                                if (SectionMotif == SectionMotif.Kassettenprägung)
                                    halfFieldWidth = FieldWidth * 0.5;
                                else
                                    halfFieldWidth = orderWidth - center - edgeOffset;
                                fieldLeft = center - halfFieldWidth;
                                fieldRight = orderWidth - edgeOffset;

                                AddInsert($"{trackType}-HS-AUßENSPROSSE", orderWidth + 12.5, sectionThickness, -1);
                            }
                            else
                            {
                                halfFieldWidth = FieldWidth * 0.5;
                                fieldLeft = center - halfFieldWidth;
                                fieldRight = center + halfFieldWidth;

                                // The pass-door field gets a mirrored leaf profile 58 inside its
                                // right edge and the lock in colour 9, 110 from the edge opposite
                                // the hinge; a Links hinge mirrors the lock to the right side.
                                if (doorleaf.PassDoor && field == doorleaf.PassDoorField)
                                {
                                    AddInsert($"{trackType}-HS-STT-LB-TÜRBLATTPROFIL", fieldRight - 58, sectionThickness, -1);

                                    commands.Add(new Cecolor { ColorIndex = 9 });
                                    if (doorleaf.PassDoorHingeSide == HingeSide.Links)
                                        AddInsert($"{trackType}-HS-SCHLOSS", fieldRight - 110, sectionThickness, -1);
                                    else
                                        AddInsert($"{trackType}-HS-SCHLOSS", fieldLeft + 110, sectionThickness);
                                    commands.Add(new Cecolor { ColorIndex = 256 });
                                }
                                else if (doorleaf.PassDoor && field - 1 == doorleaf.PassDoorField)
                                {
                                    AddInsert($"{trackType}-HS-STT-LB-TÜRBLATTPROFIL", fieldRight + 58, sectionThickness);
                                }
                                else
                                {
                                    AddInsert($"{trackType}-HS-MITTELSPROSSE", fieldRight, sectionThickness);
                                }
                            }

                            // The pass-door field's glass is inset 160 from each side instead of
                            // 25. The colour 9 line marks the inner face across the glass span,
                            // and the glass and beads follow as in the vertical section.
                            double inset = doorleaf.PassDoor && field == doorleaf.PassDoorField ? 160 : lightFrameOffset;

                            commands.Add(new Cecolor { ColorIndex = 9 });
                            AddLine(fieldLeft + inset, sectionThickness, fieldRight - inset, sectionThickness);
                            // coverColor is set only in the AA/CC branch, so in BB it keeps its
                            // start value 256.
                            commands.Add(new Cecolor { ColorIndex = coverColor });

                            if (Glazing == Glazing.Streckgitter)
                            {
                                commands.Add(new Clayer { LayerName = "Streckgitter" });
                                AddPline(false,
                                    Point(fieldLeft + inset - 12, 9),
                                    Point(fieldRight - inset + 12, 9));
                            }
                            else
                            {
                                commands.Add(new Clayer { LayerName = "Doppelscheibe" });
                                AddPline(true,
                                    Point(fieldLeft + inset - 12, 9),
                                    Point(fieldLeft + inset - 12, 9 + glazingThickness),
                                    Point(fieldRight - inset + 12, 9 + glazingThickness),
                                    Point(fieldRight - inset + 12, 9));
                            }
                            commands.Add(new Clayer { LayerName = "0" });

                            string glazingBead = Glazing == Glazing.Streckgitter
                                               ? $"{trackType}-HS-GLASLEISTE32"
                                               : $"{trackType}-HS-GLASLEISTE20";

                            AddInsert(glazingBead, fieldLeft + inset, sectionThickness);
                            AddInsert(glazingBead, fieldRight - inset, sectionThickness, -1);
                        }
                    }
                    else
                    {
                        // Without a light band, the skins are drawn as line pairs at 0 and at the
                        // section thickness, from orderWidth + 12.5 leftwards, broken at each
                        // opening's glazing width. Example: orderWidth 2500 and one opening at
                        // 1852.2 with 436 glazing give 2512.5 → 2070.2, then 1634.2 → −12.5. The
                        // walk relies on openingSpaces running right to left, which holds when the
                        // opening distances rise.
                        commands.Add(new Cecolor { ColorIndex = 256 });
                        fieldLeft = orderWidth + sectionToFrameOffset - frameLipWidth;
                        fieldRight = 0;

                        foreach (XY p in openingSpaces)
                        {
                            fieldRight = p.X + glazingWidth * 0.5;
                            AddPline(false, Point(fieldLeft, 0), Point(fieldRight, 0));
                            AddPline(false, Point(fieldLeft, sectionThickness), Point(fieldRight, sectionThickness));

                            fieldLeft = p.X - glazingWidth * 0.5;
                        }

                        fieldRight = -sectionToFrameOffset + frameLipWidth;

                        AddPline(false, Point(fieldLeft, 0), Point(fieldRight, 0));
                        AddPline(false, Point(fieldLeft, sectionThickness), Point(fieldRight, sectionThickness));

                        // Opening blocks are centred in the thickness at each opening's X, after
                        // the skin lines.
                        foreach (XY point in openingSpaces)
                        {
                            if (opening != string.Empty)
                                AddInsert(opening, point.X, sectionThickness * 0.5);
                        }

                        // Pass-door leaf profiles 58 inside both edges of the pass-door field and
                        // the lock 110 from the edge opposite the hinge. The field span uses the
                        // fixed half width, as in the face.
                        for (int field = FieldCount; field >= 1; field--)
                        {
                            double center = FieldCenter(field);

                            halfFieldWidth = SectionMotif == SectionMotif.Kassettenprägung ? 404.5 : 511;
                            fieldLeft = center - halfFieldWidth;
                            fieldRight = center + halfFieldWidth;

                            if (doorleaf.PassDoor && field == doorleaf.PassDoorField)
                            {
                                AddInsert($"{trackType}-HS-STT-TÜRBLATTPROFIL", fieldLeft + 58, sectionThickness);
                                AddInsert($"{trackType}-HS-STT-TÜRBLATTPROFIL", fieldRight - 58, sectionThickness, -1);

                                if (doorleaf.PassDoorHingeSide == HingeSide.Links)
                                    AddInsert($"{trackType}-HS-SCHLOSS", fieldRight - 110, sectionThickness, -1);
                                else
                                    AddInsert($"{trackType}-HS-SCHLOSS", fieldLeft + 110, sectionThickness);
                            }
                        }
                    }

                    // Outer hinge at each end of the horizontal section, mirrored at orderWidth.
                    AddInsert($"{trackType}-DA-AUSSENBAND", 0, 0);
                    AddInsert($"{trackType}-DA-AUSSENBAND", orderWidth, 0, -1);
                    break;
            }

            // move ucs back
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });

            // Centre X of a field from its distance, orderWidth − FieldDistanceN, or 0 for field
            // numbers outside 1 to 8. It reads the arrays copied at the start of Draw.
            double FieldCenter(int field)
            {
                return field >= 1 && field <= 8 ? orderWidth - fieldDistances[field - 1] : 0;
            }

            // Lock height of the pass door for heights 450, 500 and 525; any other height gives 0.
            double PassDoorLockHeight()
            {
                switch ((int)Height)
                {
                    case 500:
                        return 293;
                    case 450:
                        return 268;
                    case 525:
                        return 306;
                    default:
                        return 0;
                }
            }

            // Straight polyline vertex; bulge 0 means the segment has no arc.
            Vertex Point(double x, double y)
            {
                return new Vertex { X = x, Y = y, Bulge = 0 };
            }

            // Adds a single line segment in the current colour, layer and line type.
            void AddLine(double startX, double startY, double endX, double endY)
            {
                commands.Add(new Line { StartPoint = new XY { X = startX, Y = startY }, EndPoint = new XY { X = endX, Y = endY } });
            }

            // Sets the closed flag from PlineFlags.Closed and copies the vertex array into a new
            // list for the polyline.
            void AddPline(bool closed, params Vertex[] vertices)
            {
                var pline = closed ? new Pline { Flags = (int)PlineFlags.Closed } : new Pline { Flags = 0 };
                pline.Vertices = new List<Vertex>(vertices);
                commands.Add(pline);
            }

            // Rotation is always 0. A negative scale mirrors the block about its insertion point,
            // which is how the code draws right-hand counterparts of blocks.
            void AddInsert(string name, double x, double y, double scaleX = 1, double scaleY = 1)
            {
                commands.Add(new Insert
                {
                    Name = name,
                    Position = new XY { X = x, Y = y },
                    Rotation = 0,
                    ScaleX = scaleX,
                    ScaleY = scaleY
                });
            }

            // Only Kristall and Streckgitter draw anything. Kristall draws a solid on layer
            // Doppelscheibe. Streckgitter draws two user hatches at +18° and −18° with spacing 20
            // on layer Streckgitter, forming a crossed pattern over one shared boundary list. The
            // layer goes back to 0 afterwards.
            void AddGlassPlate(double left, double right, double bottom, double top)
            {
                switch (Glazing)
                {
                    case Glazing.Kristall:
                        commands.Add(new Clayer { LayerName = "Doppelscheibe" });
                        commands.Add(new Solid
                        {
                            Point1 = new XY { X = left, Y = bottom },
                            Point2 = new XY { X = left, Y = top },
                            Point3 = new XY { X = right, Y = bottom },
                            Point4 = new XY { X = right, Y = top }
                        });
                        commands.Add(new Clayer { LayerName = "0" });
                        break;
                    case Glazing.Streckgitter:
                        commands.Add(new Clayer { LayerName = "Streckgitter" });
                        var itemVertices = new List<Vertex>
                        {
                            Point(left, bottom),
                            Point(left, top),
                            Point(right, top),
                            Point(right, bottom)
                        };
                        commands.Add(new Hatch { PatternType = PatternType.User, Angle = 18, Spacing = 20, Double = false, Flags = (int)HatchFlags.Associative, Boundary = itemVertices });
                        commands.Add(new Hatch { PatternType = PatternType.User, Angle = -18, Spacing = 20, Double = false, Flags = (int)HatchFlags.Associative, Boundary = itemVertices });
                        commands.Add(new Clayer { LayerName = "0" });
                        break;
                }
            }

            // Draws the pass-door field glazing from fieldLeft + 160 to fieldRight − 160, using
            // the fieldLeft, fieldRight, glazingBottom and glazingTop in effect at the call.
            // Bottom and top lines skip the two 39-wide stiles that start 47.5 in from each edge.
            // The middle top line sits at innerTop, while the short outer pieces stay at
            // glazingTop.
            void AddPassDoorGlazing(double innerTop)
            {
                AddGlassPlate(fieldLeft + 160, fieldRight - 160, glazingBottom, innerTop);

                AddLine(fieldLeft, glazingBottom, fieldLeft + 47.5, glazingBottom);
                AddLine(fieldLeft + 47.5 + 39, glazingBottom, fieldRight - 47.5 - 39, glazingBottom);
                AddLine(fieldRight - 47.5, glazingBottom, fieldRight, glazingBottom);
                AddLine(fieldLeft, glazingTop, fieldLeft + 47.5, glazingTop);
                AddLine(fieldLeft + 47.5 + 39, innerTop, fieldRight - 47.5 - 39, innerTop);
                AddLine(fieldRight - 47.5, glazingTop, fieldRight, glazingTop);

                AddLine(fieldLeft + 160, glazingBottom, fieldLeft + 160, innerTop);
                AddLine(fieldRight - 160, glazingBottom, fieldRight - 160, innerTop);
            }

            // Closed outline of a U-shaped door frame: the outer edge runs from −6 up to Height −
            // 2, the stiles are 39 wide and the inner bottom sits at 33. The section's bottom line
            // follows in colour 9, drawn only outside the door, from each lip to the outer edge of
            // a stile.
            void AddPassDoorBottomFrame()
            {
                // Pass door outer frame
                AddPline(true,
                    Point(fieldLeft + 47.5, Height - 2),
                    Point(fieldLeft + 47.5, -6),
                    Point(fieldRight - 47.5, -6),
                    Point(fieldRight - 47.5, Height - 2),
                    Point(fieldRight - 47.5 - 39, Height - 2),
                    Point(fieldRight - 47.5 - 39, 33),
                    Point(fieldLeft + 47.5 + 39, 33),
                    Point(fieldLeft + 47.5 + 39, Height - 2));

                // Bottom ruler
                commands.Add(new Cecolor { ColorIndex = 9 });
                AddPline(false,
                    Point(-sectionToFrameOffset + frameLipWidth, 2),
                    Point(-sectionToFrameOffset + frameLipWidth, 0),
                    Point(fieldLeft + 47.5, 0));

                AddPline(false,
                    Point(fieldRight - 47.5, 0),
                    Point(orderWidth + sectionToFrameOffset - frameLipWidth, 0),
                    Point(orderWidth + sectionToFrameOffset - frameLipWidth, 2));
                commands.Add(new Cecolor { ColorIndex = 256 });
            }

            // Two closed 39-wide stile rectangles from 2 to Height − 2, starting 47.5 in from each
            // field edge.
            void AddPassDoorSideFrames()
            {
                AddPline(true,
                    Point(fieldLeft + 47.5, Height - 2),
                    Point(fieldLeft + 47.5, 2),
                    Point(fieldLeft + 47.5 + 39, 2),
                    Point(fieldLeft + 47.5 + 39, Height - 2));

                AddPline(true,
                    Point(fieldRight - 47.5, Height - 2),
                    Point(fieldRight - 47.5, 2),
                    Point(fieldRight - 47.5 - 39, 2),
                    Point(fieldRight - 47.5 - 39, Height - 2));

                // Only lock sections go on to place the lock.
                if (!isPassDoorLock)
                    return;

                lockingOffset = 110;
                itemY = PassDoorLockHeight();

                // The lock goes 110 in from the edge opposite the hinge, at PassDoorLockHeight;
                // Links mirrors it, and any other hinge value adds no lock.
                switch (doorleaf.PassDoorHingeSide)
                {
                    case HingeSide.Links:
                        AddInsert($"{trackType}-VA-SCHLOSS", fieldRight - lockingOffset, itemY, -1);
                        break;
                    case HingeSide.Rechts:
                        AddInsert($"{trackType}-VA-SCHLOSS", fieldLeft + lockingOffset, itemY);
                        break;
                }
            }

            // Closed inverted-U outline of the door frame top: the outer edge runs from 2 up to
            // frameTop, the inner edge is 39 lower, and the stiles are 39 wide.
            void AddPassDoorTopFrame(double frameTop)
            {
                AddPline(true,
                    Point(fieldLeft + 47.5, 2),
                    Point(fieldLeft + 47.5, frameTop),
                    Point(fieldRight - 47.5, frameTop),
                    Point(fieldRight - 47.5, 2),
                    Point(fieldRight - 47.5 - 39, 2),
                    Point(fieldRight - 47.5 - 39, frameTop - 39),
                    Point(fieldLeft + 47.5 + 39, frameTop - 39),
                    Point(fieldLeft + 47.5 + 39, 2));

                // Stores the frame's upper outer corners on the door leaf. X stays in the
                // section's local coordinates, while Y has location.Y added.
                doorleaf.PassDoorUpperLeft = new XY { X = fieldLeft + 47.5, Y = location.Y + frameTop };
                doorleaf.PassDoorUpperRight = new XY { X = fieldRight - 47.5, Y = location.Y + frameTop };
            }
        }
        #endregion
    }
}
