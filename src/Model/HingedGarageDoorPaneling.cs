/*
 * Models the paneling of a two-leaf hinged garage door and turns it into drawing commands. The
 * class holds the opening size, the opening and hinge settings, the hinge and handle settings, and
 * a six-slot array of panel sections; the public get/set properties are what the serializers
 * store, with enums written to JSON by name. Draw reads frame and construction data from a
 * HingedGarageDoor passed as object. It first derives shared geometry: clearances, the two leaf
 * widths, the meeting-stile X and the hinge heights. It then tags each section's role and trims
 * the top section, and finally emits the commands for one requested view, with every command
 * wrapped in a pair of UCS moves. Sections draw themselves through
 * HingedGarageDoorPanelSection.Draw. Draw also writes back into shared objects: the sections'
 * SectionModel and Cut values, the CrossSection point, and the door's HideSectionAnnotations flag,
 * which is set for a while and then restored.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using SystemVariables = Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Only CrossSection carries JsonIgnore and XmlIgnore, so it stays out of both JSON and XML;
    /// Draw refills it on each front-elevation pass.
    /// </summary>
    [Serializable]
    public class HingedGarageDoorPaneling
    {
        /// <summary>
        /// Six, the same as the length of _sections and the constructor's loop bound. Those two
        /// places write 6 as a literal, so changing this constant does not resize the array or the
        /// loop.
        /// </summary>
        private const int MaxSections = 6;

        /// <summary>
        /// Chooses where the third hinge sits. False puts it 150 below the upper hinge; true puts
        /// it midway between the lower and upper hinge. Draw only reads it in branches gated on
        /// HingeCount being 3.
        /// </summary>
        private bool _middleHingeCentered;

        private bool _hasVerticalSectionLayout;

        /// <summary>
        /// The defaults are 2400 by 2100. With the default ActivePanelWidth of 1163, Draw's width
        /// formula 2400 - 2*34 - 6 - 1163 also gives 1163 for the second leaf, and the leaf height
        /// becomes 2100 - 45 = 2055.
        /// </summary>
        private double _coordinatingSizeWidth = 2400.0;

        private double _coordinatingSizeHeight = 2100.0;

        /// <summary>
        /// Together with _hingeSide (default Rechts), the opening direction decides which drawn
        /// leaf gets ActivePanelWidth, which block names are used, and on which edge the dimensions
        /// go.
        /// </summary>
        private OpeningDirection _openingDirection = OpeningDirection.Auswärt;

        private HingeSide _hingeSide = HingeSide.Rechts;

        /// <summary>
        /// Width of the leaf that gets the handle in Draw. The other drawn leaf receives the rest
        /// of the coordinating width after 2 * 34 for the frame and the 6 gap between the leaves.
        /// </summary>
        private double _activePanelWidth = 1163.0;

        private double _passivePanelWidth = 1163.0;

        /// <summary>
        /// Draw only tells 3 apart from all other values. A value of 3 adds a middle hinge insert
        /// and an extra gap in the Auswärt hinge-edge outline. Any other value, including 0 or 1,
        /// draws exactly two hinges per leaf.
        /// </summary>
        private int _hingeCount = 2;

        /// <summary>
        /// Draw places the handle and its dimension end at DoorHandleHeight - sillClearance. For
        /// example, 1050 with a sill clearance of 10 lands at local Y 1040, and the dimension
        /// starts at Y -10, so it still reads 1050.
        /// </summary>
        private double _doorHandleHeight = 1050.0;

        /// <summary>
        /// Draw uses this many entries of _sections, starting at index 0. A value larger than the
        /// array length (6 from the constructor) makes the indexing throw IndexOutOfRangeException.
        /// </summary>
        private int _sectionCount = 4;

        private DoorleafVariant _doorleafVariant = DoorleafVariant.Iso45;

        /// <summary>
        /// Filled by the constructor. Draw reads the first SectionCount entries and writes
        /// SectionModel into each, and Cut into the top one, so drawing changes these objects.
        /// </summary>
        private HingedGarageDoorPanelSection[] _sections = new HingedGarageDoorPanelSection[6];

        /// <summary>
        /// Position of the section-marker lines. It starts at the origin and is overwritten in
        /// place by the front-elevation branch of Draw.
        /// </summary>
        private XY _crossSection = new XY
        {
            X = 0.0, 
            Y = 0.0
        };

        /// <summary>
        /// Overall width. After the UCS move in Draw the left edge is local X 0 and the right edge
        /// is X = CoordinatingSizeWidth; right-side blocks, dimensions and the mirrored sections
        /// all anchor there.
        /// </summary>
        public double CoordinatingSizeWidth
        {
            get => _coordinatingSizeWidth;
            set => _coordinatingSizeWidth = value;
        }

        /// <summary>
        /// Drives the leaf height and the upper hinge height. The horizontal top-section cut and
        /// the AA height dimension read doorFrame.CoordinatingSizeHeight instead. If the two values
        /// differ, the top section's Cut follows the frame while the leaf outline follows this
        /// value.
        /// </summary>
        public double CoordinatingSizeHeight
        {
            get => _coordinatingSizeHeight;
            set => _coordinatingSizeHeight = value;
        }

        /// <summary>
        /// StringEnumConverter writes the enum to JSON by member name instead of by number.
        /// HingeSide and DoorleafVariant use the same converter.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public OpeningDirection OpeningDirection
        {
            get => _openingDirection;
            set => _openingDirection = value;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public HingeSide HingeSide
        {
            get => _hingeSide;
            set => _hingeSide = value;
        }

        public double ActivePanelWidth
        {
            get => _activePanelWidth;
            set => _activePanelWidth = value;
        }

        public double PassivePanelWidth
        {
            get => _passivePanelWidth;
            set => _passivePanelWidth = value;
        }

        public int HingeCount
        {
            get => _hingeCount;
            set => _hingeCount = value;
        }

        public bool MiddleHingeCentered
        {
            get => _middleHingeCentered;
            set => _middleHingeCentered = value;
        }

        public double DoorHandleHeight
        {
            get => _doorHandleHeight;
            set => _doorHandleHeight = value;
        }

        /// <summary>
        /// When true, Draw places sections side by side along X, starting at 108.5 -
        /// Sections[0].Cut, and passes swap: true. When false, it stacks them along Y, starting at
        /// 86.5 - Sections[0].Cut.
        /// </summary>
        public bool HasVerticalSectionLayout
        {
            get => _hasVerticalSectionLayout;
            set => _hasVerticalSectionLayout = value;
        }

        /// <summary>
        /// With a count of 1, the single section is both first and last. Draw's role loop tags it
        /// Bodensektion, because that test comes first, and leaves its Cut unchanged.
        /// </summary>
        public int SectionCount
        {
            get => _sectionCount;
            set => _sectionCount = value;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public DoorleafVariant DoorleafVariant
        {
            get => _doorleafVariant;
            set => _doorleafVariant = value;
        }

        /// <summary>
        /// Fills all six slots, so Draw can read Sections[0].Cut and, in the BB view, fall back to
        /// Sections[3] without null checks. Numbers run from 1 to 6, and only the first section
        /// gets a starting Cut of 62.
        /// </summary>
        public HingedGarageDoorPaneling()
        {
            for (int i = 0; i < 6; i++)
            {
                _sections[i] = new HingedGarageDoorPanelSection();
                _sections[i].Number = i + 1;
            }
            _sections[0].Cut = 62.0;
        }

        /// <summary>
        /// The setter replaces the whole array and bypasses the constructor's numbering and Cut. A
        /// replacement needs at least SectionCount entries, and at least four when the BB view
        /// falls back to index 3.
        /// </summary>
        public HingedGarageDoorPanelSection[] Sections
        {
            get => _sections;
            set => _sections = value;
        }

        /// <summary>
        /// An output rather than an input: it is meaningful only after Draw has run the
        /// front-elevation branch. Draw assigns CrossSection.X directly through this property,
        /// which compiles only because XY is a reference type, so the object held in _crossSection
        /// itself changes.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public XY CrossSection
        {
            get => _crossSection;
            set => _crossSection = value;
        }

        /// <summary>
        /// Appends commands for one view to the caller's list and returns nothing. views is
        /// switched on by exact value, so only Combination, FrontElevation,
        /// FrontElevation|Combination, CrossSectionAA and CrossSectionBB add geometry. Any other
        /// value yields just the two UCS moves. location becomes the local origin for everything in
        /// between.
        /// </summary>
        public void Draw(List<Command> commands, Views views, XY location, object data)
        {
            // data must be a HingedGarageDoor. Any other object, or null, leaves door null, and
            // the next line throws NullReferenceException before any command is added.
            HingedGarageDoor door = data as HingedGarageDoor;
            HingedGarageDoorConstruction construction = door.Construction;
            HingedGarageDoorFrame doorFrame = door.DoorFrame;
            // Scratch values shared by all views, several of which change meaning later. For
            // example, the BB view overwrites lowerHingeY and upperHingeY with the Y of dimension
            // points. Read each one from its most recent assignment, not from its name.
            double dimPointX = 0.0;
            double startX = 0.0;
            double endX = 0.0;
            double pointY = 0.0;
            double lowerHingeY = 0.0;
            double upperHingeY = 0.0;
            double middleHingeY = 0.0;
            double hingeSideClearance = 0.0;
            double sillClearance = 0.0;
            double meetingStileX = 0.0;
            double dimLocationX = 0.0;
            double dimLocationY = 0.0;
            // Corner points of the current leaf outline, its inner bevel rectangle and, for
            // Einwärt, the strip beside the left leaf. The front-elevation branch fills them once
            // for the left leaf and again for the right leaf.
            XY leafBottomLeft = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY leafTopLeft = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY leafTopRight = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY leafBottomRight = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY bevelBottomLeft = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY bevelTopLeft = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY bevelTopRight = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY bevelBottomRight = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY stripBottomLeft = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY stripTopLeft = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY stripTopRight = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            XY stripBottomRight = new XY
            {
                X = 0.0,
                Y = 0.0
            };
            // Block names and dimension text picked per view. For frame kinds other than
            // Blockzarge, the BB view never assigns leftBlock, rightBlock or handleBlock, so they
            // are inserted with empty names.
            string hingeBlock1 = string.Empty;
            string hingeBlock2 = string.Empty;
            string handleBlock = string.Empty;
            string leftBlock = string.Empty;
            string rightBlock = string.Empty;
            // Horizontal scale shared by the three BB inserts; -1 mirrors them.
            double blockScaleX = 1.0;
            // Encodes direction and hinge side for the Combination view: 1 is Einwärt/Links, 2
            // Einwärt/Rechts, 3 Auswärt/Links and 4 Auswärt/Rechts. It stays 0 when neither switch
            // matches, and then no ordinate dimension is drawn.
            int dimensionSide = 0;
            double leftLeafWidth = 0.0;
            double rightLeafWidth = 0.0;
            double leafHeight = 0.0;
            // stileGap is the gap between the two leaves, and frameWidth is the amount subtracted
            // twice when deriving leaf widths. Many coordinates below use the literal 34.0, the
            // same value as frameWidth, as the X where the left leaf begins. Changing the variable
            // alone does not move those coordinates.
            double stileGap = 6.0;
            // Added only to the passive leaf's bracketed figure in the BB view. With default
            // widths that figure is 34 + 1163 + 24 = 1221.
            double rebateWidth = 24.0;
            double frameWidth = 34.0;
            // 65 is the character code of 'A'. The front-elevation branch overwrites it with 'A'
            // or 'C' before writing any label.
            int sectionLetter = 65;
            double sectionOffset = 0.0;
            double topEdge = 0.0;
            double sectionPosition = 0.0;
            double sectionInset = 0.0;
            string dimensionText = string.Empty;
            // Only a Blockzarge frame sets hingeSideClearance. InÖffnung uses the frame's own
            // hinge-side joint clearance; HinterÖffnung adds 20 to the construction's minimum
            // frame-to-wall distance, so 10 becomes 30. Every other frame kind or installation
            // keeps 0. The value moves the edge X where the floor-level and handle-height
            // dimensions start.
            switch (doorFrame.FrameKind)
            {
                case FrameKind.Blockzarge:
                    {
                        switch (doorFrame.Installation)
                        {
                            case DoorInstallation.InÖffnung:
                                hingeSideClearance = doorFrame.JointClearanceHingeSide;
                                break;
                            case DoorInstallation.HinterÖffnung:
                                hingeSideClearance = 20.0 + construction.MinFrameToWallDistance;
                                break;
                        }
                        break;
                    }
            }
            // Moves the handle and the start of its dimension below local Y 0 by this amount.
            sillClearance = doorFrame.JointClearanceSill;
            // Takes 11 below and 34 above off the coordinating height, giving H - 45. The full
            // leaf outline then runs from Y 11 to Y 11 + leafHeight = H - 34, which is 2066 for
            // 2100.
            leafHeight = -11.0 + CoordinatingSizeHeight - 34.0;
            // Gives ActivePanelWidth to one drawn leaf and the remainder to the other.
            // Einwärt/Links and Auswärt/Rechts put the active width on the right leaf; the other
            // two combinations put it on the left. Example: width 2400 and active 1400 give 2400 -
            // 68 - 6 - 1400 = 926. No clamp is applied, so an active width above 2326 gives a
            // negative second leaf.
            switch (OpeningDirection)
            {
                case OpeningDirection.Einwärt:
                    switch (HingeSide)
                    {
                        case HingeSide.Links:
                            leftLeafWidth = CoordinatingSizeWidth - frameWidth * 2.0 - stileGap - ActivePanelWidth;
                            rightLeafWidth = ActivePanelWidth;
                            break;
                        case HingeSide.Rechts:
                            leftLeafWidth = ActivePanelWidth;
                            rightLeafWidth = CoordinatingSizeWidth - frameWidth * 2.0 - stileGap - ActivePanelWidth;
                            break;
                    }
                    break;
                case OpeningDirection.Auswärt:
                    switch (HingeSide)
                    {
                        case HingeSide.Links:
                            leftLeafWidth = ActivePanelWidth;
                            rightLeafWidth = CoordinatingSizeWidth - frameWidth * 2.0 - stileGap - ActivePanelWidth;
                            break;
                        case HingeSide.Rechts:
                            leftLeafWidth = CoordinatingSizeWidth - frameWidth * 2.0 - stileGap - ActivePanelWidth;
                            rightLeafWidth = ActivePanelWidth;
                            break;
                    }
                    break;
            }
            // Centre of the gap between the leaves: the left leaf start at 34, plus the left leaf
            // width, plus half of the 6 gap. The defaults give 34 + 1163 + 3 = 1200, the middle of
            // 2400. The handle, the BB blocks and the BB dimensions all refer to this X.
            meetingStileX = 34.0 + leftLeafWidth + stileGap * 0.5;
            // Hinge heights are set only for Blockzarge: 231 above the local origin and 184 below
            // the coordinating height, which is 1916 for 2100. For other frame kinds both stay 0.
            switch (doorFrame.FrameKind)
            {
                case FrameKind.Blockzarge:
                    lowerHingeY = 231.0;
                    upperHingeY = CoordinatingSizeHeight - 184.0;
                    break;
            }
            // With MiddleHingeCentered, the middle hinge goes midway: (231 + 1916) / 2 = 1073.5.
            // Otherwise it goes 150 below the upper hinge: 1766. Only the branches gated on
            // HingeCount == 3 read it.
            middleHingeY = ((!MiddleHingeCentered) ? (upperHingeY - 150.0) : ((lowerHingeY + upperHingeY) * 0.5));
            // Fixes where the sections start and where the top one must end, before anything is
            // drawn. Vertical layout measures along X: the start is 108.5 - first Cut and the end
            // is 77.5 short of the left leaf's right edge. Horizontal layout measures along Y: the
            // start is 86.5 - first Cut and the end is 109.5 below the frame's coordinating
            // height. Other frame kinds leave both at 0.
            switch (doorFrame.FrameKind)
            {
                case FrameKind.Blockzarge:
                    if (HasVerticalSectionLayout)
                    {
                        topEdge = 34.0 + leftLeafWidth - 77.5;
                        sectionPosition = 108.5 - Sections[0].Cut;
                    }
                    else
                    {
                        topEdge = doorFrame.CoordinatingSizeHeight - 109.5;
                        sectionPosition = 86.5 - Sections[0].Cut;
                    }
                    break;
            }
            // Tags roles and trims the top section; sectionPosition is the running start of each
            // section. Example, horizontal layout with frame height 2100, first Cut 62 and three
            // 500-high lower sections: the start is 24.5, the top section starts at 1524.5, and
            // its Cut = 1990.5 - 1524.5 = 466. These writes change the shared section objects that
            // later drawing reads.
            for (int i = 1; i <= SectionCount; i++)
            {
                HingedGarageDoorPanelSection section = Sections[i - 1];
                // The i == 1 test comes first, so with a single section it becomes Bodensektion
                // and its Cut is left as it was.
                if (i == 1)
                {
                    section.SectionModel = SectionModel.Bodensektion;
                }
                else if (i == SectionCount)
                {
                    section.SectionModel = SectionModel.Kopfsektion;
                    section.Cut = topEdge - sectionPosition;
                }
                else
                {
                    section.SectionModel = SectionModel.Mittelsektion;
                }
                sectionPosition += section.Height;
            }
            // Moves the coordinate origin to location; every coordinate below is relative to it
            // until the opposite move at the end. The two moves must stay paired on every path, or
            // later drawings in the same command list would be offset.
            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = location.X,
                    Y = location.Y
                }
            });
            // Combination alone only adds the floor-level ordinate. FrontElevation and
            // FrontElevation|Combination share the full elevation, and each cross-section view has
            // its own case.
            switch (views)
            {
                case Views.Combination:
                    {
                        switch (OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        dimensionSide = 1;
                                        break;
                                    case HingeSide.Rechts:
                                        dimensionSide = 2;
                                        break;
                                }
                                break;
                            case OpeningDirection.Auswärt:
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        dimensionSide = 3;
                                        break;
                                    case HingeSide.Rechts:
                                        dimensionSide = 4;
                                        break;
                                }
                                break;
                        }
                        // Cases 1 and 4 measure at the left edge, from X -hingeSideClearance with
                        // the leader to X -250. Cases 2 and 3 measure at the right edge, from W -
                        // hingeSideClearance to W + 250. Y is the floor height difference, so the
                        // ordinate shows that value; non-negative values get a plus sign before
                        // the measured-value token, and negative values show the token alone.
                        switch (dimensionSide)
                        {
                            case 1:
                            case 4:
                                commands.Add(new Dimordinate
                                {
                                    UseXAxis = false,
                                    StartPoint = new XY
                                    {
                                        X = 0.0 - hingeSideClearance,
                                        Y = door.HeightDifferenceFloors
                                    },
                                    EndPoint = new XY
                                    {
                                        X = -250.0,
                                        Y = door.HeightDifferenceFloors
                                    },
                                    TextOverride = ((!(door.HeightDifferenceFloors >= 0.0)) ? "<>" : "+<>")
                                });
                                break;
                            case 2:
                            case 3:
                                commands.Add(new Dimordinate
                                {
                                    UseXAxis = false,
                                    StartPoint = new XY
                                    {
                                        X = CoordinatingSizeWidth - hingeSideClearance,
                                        Y = door.HeightDifferenceFloors
                                    },
                                    EndPoint = new XY
                                    {
                                        X = CoordinatingSizeWidth + 250.0,
                                        Y = door.HeightDifferenceFloors
                                    },
                                    TextOverride = ((!(door.HeightDifferenceFloors >= 0.0)) ? "<>" : "+<>")
                                });
                                break;
                        }
                        break;
                    }
                case Views.FrontElevation:
                case Views.FrontElevation | Views.Combination:
                    {
                        // The elevation's hinge block names depend only on opening direction, and
                        // the handle block name is fixed. Both leaves reuse these names later.
                        switch (OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                hingeBlock1 = "DE-DP700-VA-BLZ-EIN-BAND1";
                                hingeBlock2 = "DE-DP700-VA-BLZ-EIN-BAND2";
                                break;
                            case OpeningDirection.Auswärt:
                                hingeBlock1 = "DE-DP700-VA-BLZ-AUS-BAND1";
                                hingeBlock2 = "DE-DP700-VA-BLZ-AUS-BAND2";
                                break;
                        }
                        handleBlock = "DE-DP700-VA-BLZ-DRUCKER";
                        // Einwärt draws three lines across the opening between X 52 and W - 52, at
                        // Y 2, 19 and 29; the last is in color 9, after which color 256 is set.
                        // Auswärt draws a single line at Y 2 between X 28 and W - 28.
                        switch (OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = 52.0,
                                            Y = 2.0,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = CoordinatingSizeWidth - 52.0,
                                            Y = 2.0,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = 52.0,
                                            Y = 19.0,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = CoordinatingSizeWidth - 52.0,
                                            Y = 19.0,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                commands.Add(new SystemVariables.Cecolor
                                {
                                    ColorIndex = 9
                                });
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = 52.0,
                                            Y = 29.0,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = CoordinatingSizeWidth - 52.0,
                                            Y = 29.0,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                commands.Add(new SystemVariables.Cecolor
                                {
                                    ColorIndex = 256
                                });
                                break;
                            case OpeningDirection.Auswärt:
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = 28.0,
                                            Y = 2.0,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = CoordinatingSizeWidth - 28.0,
                                            Y = 2.0,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                        }
                        // For the left leaf, Auswärt uses the full leaf rectangle: X 34 to 34 +
                        // leftLeafWidth and Y 11 to 11 + leafHeight, with the bevel 96 inside.
                        // Einwärt draws the leaf 24 inside that on every side and the bevel a
                        // further 72 in. The bevel therefore lands on the same rectangle for both
                        // directions; with defaults it is (130, 107) to (1101, 1970).
                        switch (OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                leafBottomLeft.X = 58.0;
                                leafBottomLeft.Y = 35.0;
                                leafTopLeft.X = leafBottomLeft.X;
                                leafTopLeft.Y = 11.0 + leafHeight - 24.0;
                                leafTopRight.X = 34.0 + leftLeafWidth - 24.0;
                                leafTopRight.Y = leafTopLeft.Y;
                                leafBottomRight.X = leafTopRight.X;
                                leafBottomRight.Y = leafBottomLeft.Y;
                                bevelBottomLeft.X = leafBottomLeft.X + 72.0;
                                bevelBottomLeft.Y = leafBottomLeft.Y + 72.0;
                                bevelTopLeft.X = leafTopLeft.X + 72.0;
                                bevelTopLeft.Y = leafTopLeft.Y - 72.0;
                                bevelTopRight.X = leafTopRight.X - 72.0;
                                bevelTopRight.Y = leafTopRight.Y - 72.0;
                                bevelBottomRight.X = leafBottomRight.X - 72.0;
                                bevelBottomRight.Y = leafBottomRight.Y + 72.0;
                                // The Einwärt strip starts 6 right of the leaf, is 42 wide and
                                // spans the leaf's height. With defaults it covers X 1179 to 1221
                                // and Y 35 to 2042.
                                stripBottomLeft.X = leafBottomRight.X + 6.0;
                                stripBottomLeft.Y = leafBottomRight.Y;
                                stripTopLeft.X = stripBottomLeft.X;
                                stripTopLeft.Y = leafTopRight.Y;
                                stripTopRight.X = stripBottomLeft.X + 42.0;
                                stripTopRight.Y = stripTopLeft.Y;
                                stripBottomRight.X = stripTopRight.X;
                                stripBottomRight.Y = stripBottomLeft.Y;
                                break;
                            case OpeningDirection.Auswärt:
                                leafBottomLeft.X = 34.0;
                                leafBottomLeft.Y = 11.0;
                                leafTopLeft.X = leafBottomLeft.X;
                                leafTopLeft.Y = 11.0 + leafHeight;
                                leafTopRight.X = 34.0 + leftLeafWidth;
                                leafTopRight.Y = leafTopLeft.Y;
                                leafBottomRight.X = leafTopRight.X;
                                leafBottomRight.Y = leafBottomLeft.Y;
                                bevelBottomLeft.X = leafBottomLeft.X + 96.0;
                                bevelBottomLeft.Y = leafBottomLeft.Y + 96.0;
                                bevelTopLeft.X = leafTopLeft.X + 96.0;
                                bevelTopLeft.Y = leafTopLeft.Y - 96.0;
                                bevelTopRight.X = leafTopRight.X - 96.0;
                                bevelTopRight.Y = leafTopRight.Y - 96.0;
                                bevelBottomRight.X = leafBottomRight.X - 96.0;
                                bevelBottomRight.Y = leafBottomRight.Y + 96.0;
                                break;
                        }
                        // Einwärt draws closed rectangles for the leaf and the strip. Auswärt
                        // draws the outline open, leaving gaps on the hinge edge at X 34:
                        // lowerHingeY - 69 to + 69, upperHingeY - 69 to + 27 and, with three
                        // hinges, middleHingeY - 69 to + 27. These gaps lie at the heights where
                        // the hinge blocks are inserted below.
                        switch (OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = leafBottomLeft.X,
                                            Y = leafBottomLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafTopLeft.X,
                                            Y = leafTopLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafTopRight.X,
                                            Y = leafTopRight.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafBottomRight.X,
                                            Y = leafBottomRight.Y,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = stripBottomLeft.X,
                                            Y = stripBottomLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = stripTopLeft.X,
                                            Y = stripTopLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = stripTopRight.X,
                                            Y = stripTopRight.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = stripBottomRight.X,
                                            Y = stripBottomRight.Y,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                            case OpeningDirection.Auswärt:
                                // Hinge-edge segments between the gaps. With defaults and two
                                // hinges, a single segment runs from Y 300 to 1847.
                                if (HingeCount == 3)
                                {
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = leafBottomLeft.X,
                                                Y = lowerHingeY + 69.0,
                                                Bulge = 0.0
                                            },
                                            new Vertex
                                            {
                                                X = leafBottomLeft.X,
                                                Y = middleHingeY - 69.0,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = leafBottomLeft.X,
                                                Y = middleHingeY + 27.0,
                                                Bulge = 0.0
                                            },
                                            new Vertex
                                            {
                                                X = leafBottomLeft.X,
                                                Y = upperHingeY - 69.0,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                }
                                else
                                {
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = leafBottomLeft.X,
                                                Y = lowerHingeY + 69.0,
                                                Bulge = 0.0
                                            },
                                            new Vertex
                                            {
                                                X = leafBottomLeft.X,
                                                Y = upperHingeY - 69.0,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                }
                                // The rest of the Auswärt outline as one open polyline. It runs
                                // from just above the upper hinge (1943 with defaults) up to the
                                // top-left corner, across the top, down the right edge and along
                                // the bottom, then ends just below the lower hinge at 162.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = leafTopLeft.X,
                                            Y = upperHingeY + 27.0,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafTopLeft.X,
                                            Y = leafTopLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafTopRight.X,
                                            Y = leafTopRight.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafBottomRight.X,
                                            Y = leafBottomRight.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafBottomLeft.X,
                                            Y = leafBottomLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafBottomLeft.X,
                                            Y = lowerHingeY - 69.0,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                        }
                        // Left-leaf sections, each drawn at the running offset and given
                        // leftLeafWidth. Both layouts start at the same values the role loop used,
                        // so the Cut computed for the top section fits the space left under
                        // topEdge.
                        if (HasVerticalSectionLayout)
                        {
                            sectionOffset = 108.5 - Sections[0].Cut;
                            for (int j = 0; j < SectionCount; j++)
                            {
                                HingedGarageDoorPanelSection section = Sections[j];
                                section.Draw(commands, views, new XY
                                {
                                    X = sectionOffset,
                                    Y = 0.0
                                }, door, leftLeafWidth, swap: true, mirror: false);
                                sectionOffset += section.Height;
                            }
                        }
                        else
                        {
                            sectionOffset = 86.5 - Sections[0].Cut;
                            for (int k = 0; k < SectionCount; k++)
                            {
                                HingedGarageDoorPanelSection section = Sections[k];
                                section.Draw(commands, views, new XY
                                {
                                    X = 0.0,
                                    Y = sectionOffset
                                }, door, leftLeafWidth, swap: false, mirror: false);
                                sectionOffset += section.Height;
                            }
                        }
                        // A closed bevel rectangle, then four short lines joining each bevel
                        // corner to the matching leaf corner.
                        commands.Add(new Pline
                        {
                            Flags = (int)PlineFlags.Closed,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelBottomLeft.X,
                                    Y = bevelBottomLeft.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = bevelTopLeft.X,
                                    Y = bevelTopLeft.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = bevelTopRight.X,
                                    Y = bevelTopRight.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = bevelBottomRight.X,
                                    Y = bevelBottomRight.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelBottomLeft.X,
                                    Y = bevelBottomLeft.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = leafBottomLeft.X,
                                    Y = leafBottomLeft.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelTopLeft.X,
                                    Y = bevelTopLeft.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = leafTopLeft.X,
                                    Y = leafTopLeft.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelTopRight.X,
                                    Y = bevelTopRight.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = leafTopRight.X,
                                    Y = leafTopRight.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelBottomRight.X,
                                    Y = bevelBottomRight.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = leafBottomRight.X,
                                    Y = leafBottomRight.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        // Einwärt draws its hinges in color 8, while Auswärt keeps the current
                        // color. Color 256 is set after the hinges in both cases.
                        if (OpeningDirection == OpeningDirection.Einwärt)
                        {
                            commands.Add(new SystemVariables.Cecolor
                            {
                                ColorIndex = 8
                            });
                        }
                        // Left-leaf hinges at X 0: the second block name goes at the lower hinge,
                        // the first at the upper hinge and, with three hinges, the first again at
                        // the middle.
                        commands.Add(new Insert
                        {
                            Name = hingeBlock2,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = lowerHingeY
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = 1.0
                        });
                        commands.Add(new Insert
                        {
                            Name = hingeBlock1,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = upperHingeY
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = 1.0
                        });
                        if (HingeCount == 3)
                        {
                            commands.Add(new Insert
                            {
                                Name = hingeBlock1,
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = middleHingeY
                                },
                                Rotation = 0.0,
                                ScaleX = 1.0,
                                ScaleY = 1.0
                            });
                        }
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 256
                        });
                        // Handle on the left leaf. This condition holds exactly for the two
                        // combinations that gave the left leaf ActivePanelWidth. The right-leaf
                        // condition further down covers the other two, so the handle always sits
                        // on the active leaf. ScaleX -1 mirrors this insert relative to the
                        // right-leaf one.
                        if (OpeningDirection == OpeningDirection.Auswärt && HingeSide == HingeSide.Links || OpeningDirection == OpeningDirection.Einwärt && HingeSide == HingeSide.Rechts)
                        {
                            commands.Add(new Insert
                            {
                                Name = handleBlock,
                                Position = new XY
                                {
                                    X = meetingStileX,
                                    Y = (0.0 - sillClearance) + DoorHandleHeight
                                },
                                Rotation = 0.0,
                                ScaleX = -1.0,
                                ScaleY = 1.0
                            });
                            // Measures from the sill level at the hinge-side edge to a point 170
                            // left of the meeting stile at handle height, with the line at X -350.
                            // Only the Y difference counts, so it reads DoorHandleHeight, shown
                            // after the resource abbreviation.
                            commands.Add(new Dimvertical
                            {
                                StartPoint = new XY
                                {
                                    X = 0.0 - hingeSideClearance,
                                    Y = 0.0 - sillClearance
                                },
                                EndPoint = new XY
                                {
                                    X = meetingStileX - 170.0,
                                    Y = (0.0 - sillClearance) + DoorHandleHeight
                                },
                                Location = new XY
                                {
                                    X = -350.0,
                                    Y = 0.0 - sillClearance
                                },
                                TextOverride = Resources.DoorHandleHeightAbbr + " <>"
                            });
                        }
                        // The right leaf starts 3 right of meetingStileX, at the far side of the 6
                        // gap, and spans rightLeafWidth. It uses the same 24 and 72 insets for
                        // Einwärt and 96 for Auswärt as the left leaf. With defaults, the Auswärt
                        // leaf covers X 1203 to 2366, which is W - 34.
                        switch (OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                leafBottomLeft.X = meetingStileX + 3.0 + 24.0;
                                leafBottomLeft.Y = 35.0;
                                leafTopLeft.X = leafBottomLeft.X;
                                leafTopLeft.Y = 11.0 + leafHeight - 24.0;
                                leafTopRight.X = meetingStileX + 3.0 + rightLeafWidth - 24.0;
                                leafTopRight.Y = leafTopLeft.Y;
                                leafBottomRight.X = leafTopRight.X;
                                leafBottomRight.Y = leafBottomLeft.Y;
                                bevelBottomLeft.X = leafBottomLeft.X + 72.0;
                                bevelBottomLeft.Y = leafBottomLeft.Y + 72.0;
                                bevelTopLeft.X = leafTopLeft.X + 72.0;
                                bevelTopLeft.Y = leafTopLeft.Y - 72.0;
                                bevelTopRight.X = leafTopRight.X - 72.0;
                                bevelTopRight.Y = leafTopRight.Y - 72.0;
                                bevelBottomRight.X = leafBottomRight.X - 72.0;
                                bevelBottomRight.Y = leafBottomRight.Y + 72.0;
                                break;
                            case OpeningDirection.Auswärt:
                                leafBottomLeft.X = meetingStileX + 3.0;
                                leafBottomLeft.Y = 11.0;
                                leafTopLeft.X = leafBottomLeft.X;
                                leafTopLeft.Y = 11.0 + leafHeight;
                                leafTopRight.X = meetingStileX + 3.0 + rightLeafWidth;
                                leafTopRight.Y = leafTopLeft.Y;
                                leafBottomRight.X = leafTopRight.X;
                                leafBottomRight.Y = leafBottomLeft.Y;
                                bevelBottomLeft.X = leafBottomLeft.X + 96.0;
                                bevelBottomLeft.Y = leafBottomLeft.Y + 96.0;
                                bevelTopLeft.X = leafTopLeft.X + 96.0;
                                bevelTopLeft.Y = leafTopLeft.Y - 96.0;
                                bevelTopRight.X = leafTopRight.X - 96.0;
                                bevelTopRight.Y = leafTopRight.Y - 96.0;
                                bevelBottomRight.X = leafBottomRight.X - 96.0;
                                bevelBottomRight.Y = leafBottomRight.Y + 96.0;
                                break;
                        }
                        // Same outline rules as the left leaf, except that the hinge edge is the
                        // right edge (leafBottomRight.X) and the open polyline runs the other way
                        // round. No strip is drawn on this side.
                        switch (OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = leafBottomLeft.X,
                                            Y = leafBottomLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafTopLeft.X,
                                            Y = leafTopLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafTopRight.X,
                                            Y = leafTopRight.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafBottomRight.X,
                                            Y = leafBottomRight.Y,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                            case OpeningDirection.Auswärt:
                                if (HingeCount == 3)
                                {
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = leafBottomRight.X,
                                                Y = lowerHingeY + 69.0,
                                                Bulge = 0.0
                                            },
                                            new Vertex
                                            {
                                                X = leafBottomRight.X,
                                                Y = middleHingeY - 69.0,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = leafBottomRight.X,
                                                Y = middleHingeY + 27.0,
                                                Bulge = 0.0
                                            },
                                            new Vertex
                                            {
                                                X = leafBottomRight.X,
                                                Y = upperHingeY - 69.0,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                }
                                else
                                {
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = leafBottomRight.X,
                                                Y = lowerHingeY + 69.0,
                                                Bulge = 0.0
                                            },
                                            new Vertex
                                            {
                                                X = leafBottomRight.X,
                                                Y = upperHingeY - 69.0,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                }
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = leafTopRight.X,
                                            Y = upperHingeY + 27.0,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafTopRight.X,
                                            Y = leafTopRight.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafTopLeft.X,
                                            Y = leafTopLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafBottomLeft.X,
                                            Y = leafBottomLeft.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafBottomRight.X,
                                            Y = leafBottomRight.Y,
                                            Bulge = 0.0
                                        },
                                        new Vertex
                                        {
                                            X = leafBottomRight.X,
                                            Y = lowerHingeY - 69.0,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                        }
                        // Right-leaf sections are drawn with the door's HideSectionAnnotations set
                        // to true. Placement mirrors the left leaf: anchored at X = W, or at W
                        // minus the running offset in vertical layout, with mirror: true and
                        // rightLeafWidth.
                        bool hideSectionAnnotations = door.HideSectionAnnotations;
                        door.HideSectionAnnotations = true;
                        if (HasVerticalSectionLayout)
                        {
                            sectionOffset = 108.5 - Sections[0].Cut;
                            for (int l = 0; l < SectionCount; l++)
                            {
                                HingedGarageDoorPanelSection section = Sections[l];
                                section.Draw(commands, views, new XY
                                {
                                    X = CoordinatingSizeWidth - sectionOffset,
                                    Y = 0.0
                                }, door, rightLeafWidth, swap: true, mirror: true);
                                sectionOffset += section.Height;
                            }
                        }
                        else
                        {
                            sectionOffset = 86.5 - Sections[0].Cut;
                            for (int m = 0; m < SectionCount; m++)
                            {
                                HingedGarageDoorPanelSection section = Sections[m];
                                section.Draw(commands, views, new XY
                                {
                                    X = CoordinatingSizeWidth,
                                    Y = sectionOffset
                                }, door, rightLeafWidth, swap: false, mirror: true);
                                sectionOffset += section.Height;
                            }
                        }
                        // door belongs to the caller, so its original flag value is put back here,
                        // before any further drawing.
                        door.HideSectionAnnotations = hideSectionAnnotations;
                        commands.Add(new Pline
                        {
                            Flags = (int)PlineFlags.Closed,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelBottomLeft.X,
                                    Y = bevelBottomLeft.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = bevelTopLeft.X,
                                    Y = bevelTopLeft.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = bevelTopRight.X,
                                    Y = bevelTopRight.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = bevelBottomRight.X,
                                    Y = bevelBottomRight.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelBottomLeft.X,
                                    Y = bevelBottomLeft.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = leafBottomLeft.X,
                                    Y = leafBottomLeft.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelTopLeft.X,
                                    Y = bevelTopLeft.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = leafTopLeft.X,
                                    Y = leafTopLeft.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelTopRight.X,
                                    Y = bevelTopRight.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = leafTopRight.X,
                                    Y = leafTopRight.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = bevelBottomRight.X,
                                    Y = bevelBottomRight.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = leafBottomRight.X,
                                    Y = leafBottomRight.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        if (OpeningDirection == OpeningDirection.Einwärt)
                        {
                            commands.Add(new SystemVariables.Cecolor
                            {
                                ColorIndex = 8
                            });
                        }
                        // Right-leaf hinges at X = W with ScaleX -1, mirroring the left ones. The
                        // same color 8 rule for Einwärt applies.
                        commands.Add(new Insert
                        {
                            Name = hingeBlock2,
                            Position = new XY
                            {
                                X = CoordinatingSizeWidth,
                                Y = lowerHingeY
                            },
                            Rotation = 0.0,
                            ScaleX = -1.0,
                            ScaleY = 1.0
                        });
                        commands.Add(new Insert
                        {
                            Name = hingeBlock1,
                            Position = new XY
                            {
                                X = CoordinatingSizeWidth,
                                Y = upperHingeY
                            },
                            Rotation = 0.0,
                            ScaleX = -1.0,
                            ScaleY = 1.0
                        });
                        if (HingeCount == 3)
                        {
                            commands.Add(new Insert
                            {
                                Name = hingeBlock1,
                                Position = new XY
                                {
                                    X = CoordinatingSizeWidth,
                                    Y = middleHingeY
                                },
                                Rotation = 0.0,
                                ScaleX = -1.0,
                                ScaleY = 1.0
                            });
                        }
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 256
                        });
                        // Right-leaf handle for the remaining two combinations, inserted
                        // unmirrored at meetingStileX. Its height dimension starts at W +
                        // hingeSideClearance, ends 170 right of the stile and sits at W + 350.
                        if (OpeningDirection == OpeningDirection.Auswärt && HingeSide == HingeSide.Rechts || OpeningDirection == OpeningDirection.Einwärt && HingeSide == HingeSide.Links)
                        {
                            commands.Add(new Insert
                            {
                                Name = handleBlock,
                                Position = new XY
                                {
                                    X = meetingStileX,
                                    Y = (0.0 - sillClearance) + DoorHandleHeight
                                },
                                Rotation = 0.0,
                                ScaleX = 1.0,
                                ScaleY = 1.0
                            });
                            commands.Add(new Dimvertical
                            {
                                StartPoint = new XY
                                {
                                    X = CoordinatingSizeWidth + hingeSideClearance,
                                    Y = 0.0 - sillClearance
                                },
                                EndPoint = new XY
                                {
                                    X = meetingStileX + 170.0,
                                    Y = (0.0 - sillClearance) + DoorHandleHeight
                                },
                                Location = new XY
                                {
                                    X = CoordinatingSizeWidth + 350.0,
                                    Y = 0.0 - sillClearance
                                },
                                TextOverride = Resources.DoorHandleHeightAbbr + " <>"
                            });
                        }
                        // X of the vertical section line. With defaults it is 1200 + 6 + 581.5 =
                        // 1787.5.
                        CrossSection.X = meetingStileX + stileGap + rightLeafWidth * 0.5;
                        CrossSection.Y = 0.0;
                        // Finds the Y of the horizontal section line. It always starts from the
                        // horizontal-layout value 86.5 - first Cut, even when
                        // HasVerticalSectionLayout is set. The third section's centre is the
                        // fallback. Any section whose Opening is not Ohne overrides it, and a
                        // later one overrides an earlier one. With fewer than three sections and
                        // no opening, Y stays 0.
                        sectionOffset = 86.5 - Sections[0].Cut;
                        for (int n = 1; n <= SectionCount; n++)
                        {
                            HingedGarageDoorPanelSection section = Sections[n - 1];
                            if (n == 3)
                            {
                                CrossSection.Y = sectionOffset + section.Height * 0.5;
                            }
                            // A section whose motif is not Sicke uses its centre. A Sicke section
                            // uses a fixed offset per section height, with a separate offset for
                            // Variante8 and Variante9 at heights 500 and 525. Example: a 450-high
                            // Sicke section starting at 1024.5 gives Y 1242.75.
                            if (section.Opening != Opening.Ohne)
                            {
                                if (section.SectionMotif != SectionMotif.Sicke)
                                {
                                    CrossSection.Y = sectionOffset + section.Height * 0.5;
                                }
                                else
                                {
                                    // The cast truncates, so a height of 500.9 still matches case
                                    // 500. Any height other than 450, 500 or 525 leaves the
                                    // previous Y in place.
                                    switch ((int)section.Height)
                                    {
                                        case 500:
                                            switch (section.Opening)
                                            {
                                                case Opening.Variante8:
                                                case Opening.Variante9:
                                                    CrossSection.Y = sectionOffset + 243.25;
                                                    break;
                                                default:
                                                    CrossSection.Y = sectionOffset + 180.75;
                                                    break;
                                            }
                                            break;
                                        case 450:
                                            CrossSection.Y = sectionOffset + 218.25;
                                            break;
                                        case 525:
                                            switch (section.Opening)
                                            {
                                                case Opening.Variante8:
                                                case Opening.Variante9:
                                                    CrossSection.Y = sectionOffset + 255.75;
                                                    break;
                                                default:
                                                    CrossSection.Y = sectionOffset + 190.125;
                                                    break;
                                            }
                                            break;
                                    }
                                }
                            }
                            sectionOffset += section.Height;
                        }
                        // The letter is 'C' only when views includes Combination, which inside
                        // this case means the combined value; otherwise it is 'A'. In plain
                        // FrontElevation the vertical line takes 'A' and the increment gives 'B'
                        // to the horizontal line. With Combination included, only the horizontal
                        // line is drawn, labelled 'C'.
                        sectionLetter = (int)(((views & Views.Combination) == Views.Combination) ? 'C' : 'A');
                        // The vertical section line appears only in plain FrontElevation. It is
                        // drawn in color 8 with the CENTER linetype from Y -200 to coordinating
                        // height + 200, after which the linetype and color are reset. Markers go
                        // 150 outside each end, rotated 270 and scaled 20, and the letter is
                        // written 70 high, centred 150 to the right of each marker.
                        if (views == Views.FrontElevation)
                        {
                            commands.Add(new SystemVariables.Cecolor
                            {
                                ColorIndex = 8
                            });
                            commands.Add(new SystemVariables.Celtype
                            {
                                LineTypeName = "CENTER"
                            });
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>
                                {
                                    new Vertex
                                    {
                                        X = CrossSection.X,
                                        Y = -200.0,
                                        Bulge = 0.0
                                    },
                                    new Vertex
                                    {
                                        X = CrossSection.X,
                                        Y = CoordinatingSizeHeight + 200.0,
                                        Bulge = 0.0
                                    }
                                }
                            });
                            commands.Add(new SystemVariables.Celtype
                            {
                                LineTypeName = "ByLayer"
                            });
                            commands.Add(new SystemVariables.Cecolor
                            {
                                ColorIndex = 256
                            });
                            commands.Add(new Insert
                            {
                                Name = Resources.ANNCROSSSECTION,
                                Position = new XY
                                {
                                    X = CrossSection.X,
                                    Y = -150.0
                                },
                                Rotation = 270.0,
                                ScaleX = 20.0,
                                ScaleY = 20.0
                            });
                            commands.Add(new Insert
                            {
                                Name = Resources.ANNCROSSSECTION,
                                Position = new XY
                                {
                                    X = CrossSection.X,
                                    Y = CoordinatingSizeHeight + 150.0
                                },
                                Rotation = 270.0,
                                ScaleX = 20.0,
                                ScaleY = 20.0
                            });
                            commands.Add(new Text
                            {
                                Justify = "mc",
                                Position = new XY
                                {
                                    X = CrossSection.X + 150.0,
                                    Y = -150.0
                                },
                                Height = 70.0,
                                Rotation = 0.0,
                                Contents = new string((char)sectionLetter, 1)
                            });
                            commands.Add(new Text
                            {
                                Justify = "mc",
                                Position = new XY
                                {
                                    X = CrossSection.X + 150.0,
                                    Y = CoordinatingSizeHeight + 150.0
                                },
                                Height = 70.0,
                                Rotation = 0.0,
                                Contents = new string((char)sectionLetter, 1)
                            });
                            sectionLetter++;
                        }
                        // The horizontal section line is drawn for both elevation values: from X
                        // -200 to W + 200, with unrotated markers at X -150 and W + 150 and the
                        // letter centred 150 above each marker.
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 8
                        });
                        commands.Add(new SystemVariables.Celtype
                        {
                            LineTypeName = "CENTER"
                        });
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = -200.0,
                                    Y = CrossSection.Y,
                                    Bulge = 0.0
                                },
                                new Vertex
                                {
                                    X = CoordinatingSizeWidth + 200.0,
                                    Y = CrossSection.Y,
                                    Bulge = 0.0
                                }
                            }
                        });
                        commands.Add(new SystemVariables.Celtype
                        {
                            LineTypeName = "ByLayer"
                        });
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 256
                        });
                        commands.Add(new Insert
                        {
                            Name = Resources.ANNCROSSSECTION,
                            Position = new XY
                            {
                                X = -150.0,
                                Y = CrossSection.Y
                            },
                            Rotation = 0.0,
                            ScaleX = 20.0,
                            ScaleY = 20.0
                        });
                        commands.Add(new Insert
                        {
                            Name = Resources.ANNCROSSSECTION,
                            Position = new XY
                            {
                                X = CoordinatingSizeWidth + 150.0,
                                Y = CrossSection.Y
                            },
                            Rotation = 0.0,
                            ScaleX = 20.0,
                            ScaleY = 20.0
                        });
                        commands.Add(new Text
                        {
                            Justify = "mc",
                            Position = new XY
                            {
                                X = -150.0,
                                Y = CrossSection.Y + 150.0
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = new string((char)sectionLetter, 1)
                        });
                        commands.Add(new Text
                        {
                            Justify = "mc",
                            Position = new XY
                            {
                                X = CoordinatingSizeWidth + 150.0,
                                Y = CrossSection.Y + 150.0
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = new string((char)sectionLetter, 1)
                        });
                        break;
                    }
                case Views.CrossSectionAA:
                    {
                        // Blockzarge only. The dimension runs from Y 11 to the frame's
                        // coordinating height minus 34, the same span as the elevation leaf when
                        // both heights agree (2055 for 2100). Einwärt measures at X 70 with the
                        // line at 300; Auswärt measures at X 0 with the line at -300.
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            switch (OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    dimPointX = 70.0;
                                    dimLocationX = 300.0;
                                    break;
                                case OpeningDirection.Auswärt:
                                    dimPointX = 0.0;
                                    dimLocationX = -300.0;
                                    break;
                            }
                            commands.Add(new Dimvertical
                            {
                                StartPoint = new XY
                                {
                                    X = dimPointX,
                                    Y = 11.0
                                },
                                EndPoint = new XY
                                {
                                    X = dimPointX,
                                    Y = doorFrame.CoordinatingSizeHeight - 34.0
                                },
                                Location = new XY
                                {
                                    X = dimLocationX,
                                    Y = 11.0
                                },
                                TextOverride = Resources.DoorLeafDimensionHeight + " <>"
                            });
                        }
                        // This view has its own hinge and handle block names, chosen by direction.
                        // All are inserted at X 0: the hinges at the heights worked out at the top
                        // of Draw, and the handle at DoorHandleHeight - sillClearance.
                        switch (OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                hingeBlock1 = "DE-DP700-VS-BLZ-EIN-BAND1";
                                hingeBlock2 = "DE-DP700-VS-BLZ-EIN-BAND2";
                                break;
                            case OpeningDirection.Auswärt:
                                hingeBlock1 = "DE-DP700-VS-BLZ-AUS-BAND1";
                                hingeBlock2 = "DE-DP700-VS-BLZ-AUS-BAND2";
                                break;
                        }
                        handleBlock = "DE-DP700-VS-BLZ-DRUCKER";
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 9
                        });
                        commands.Add(new Insert
                        {
                            Name = hingeBlock2,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = lowerHingeY
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = 1.0
                        });
                        commands.Add(new Insert
                        {
                            Name = hingeBlock1,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = upperHingeY
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = 1.0
                        });
                        if (HingeCount == 3)
                        {
                            commands.Add(new Insert
                            {
                                Name = hingeBlock1,
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = middleHingeY
                                },
                                Rotation = 0.0,
                                ScaleX = 1.0,
                                ScaleY = 1.0
                            });
                        }
                        commands.Add(new Insert
                        {
                            Name = handleBlock,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = (0.0 - sillClearance) + DoorHandleHeight
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = 1.0
                        });
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 9
                        });
                        // A line at X 70 from Y 113 up to 136 below the coordinating height, in
                        // color 9, followed by color 256.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = 70.0,
                                Y = 113.0
                            },
                            EndPoint = new XY
                            {
                                X = 70.0,
                                Y = CoordinatingSizeHeight - 136.0
                            }
                        });
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 256
                        });
                        // Blockzarge moves the sections 6 along X in this view; other frames use
                        // 0.
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            sectionInset = 6.0;
                        }
                        // Vertical layout draws only the first section, at (inset, 0), through the
                        // overload without a leaf width. Horizontal layout stacks all SectionCount
                        // sections from 86.5 - first Cut, as in the elevation.
                        if (HasVerticalSectionLayout)
                        {
                            HingedGarageDoorPanelSection firstSection = Sections[0];
                            firstSection.Draw(commands, views, new XY
                            {
                                X = sectionInset,
                                Y = 0.0
                            }, door);
                        }
                        else
                        {
                            sectionOffset = 86.5 - Sections[0].Cut;
                            for (int i = 0; i < SectionCount; i++)
                            {
                                HingedGarageDoorPanelSection section = Sections[i];
                                section.Draw(commands, views, new XY
                                {
                                    X = sectionInset,
                                    Y = sectionOffset
                                }, door);
                                sectionOffset += section.Height;
                            }
                        }
                        break;
                    }
                case Views.CrossSectionBB:
                    {
                        // Blockzarge only. The clear-opening dimension runs from 110 inside the
                        // active leaf's outer edge to 21 past meetingStileX on the same side; for
                        // Auswärt/Links with defaults that is 110 to 1179, giving 1069.
                        // lowerHingeY and upperHingeY are reused as the points' Y (0 for Einwärt,
                        // 70 for Auswärt), so they no longer hold hinge heights. The line sits at
                        // -225 for Einwärt and 225 for Auswärt.
                        switch (doorFrame.FrameKind)
                        {
                            case FrameKind.Blockzarge:
                                switch (OpeningDirection)
                                {
                                    case OpeningDirection.Einwärt:
                                        switch (HingeSide)
                                        {
                                            case HingeSide.Links:
                                                startX = CoordinatingSizeWidth - 110.0;
                                                lowerHingeY = 0.0;
                                                endX = meetingStileX + 21.0;
                                                upperHingeY = 0.0;
                                                break;
                                            case HingeSide.Rechts:
                                                startX = 110.0;
                                                lowerHingeY = 0.0;
                                                endX = meetingStileX - 21.0;
                                                upperHingeY = 0.0;
                                                break;
                                        }
                                        dimLocationY = -225.0;
                                        break;
                                    case OpeningDirection.Auswärt:
                                        switch (HingeSide)
                                        {
                                            case HingeSide.Links:
                                                startX = 110.0;
                                                lowerHingeY = 70.0;
                                                endX = meetingStileX - 21.0;
                                                upperHingeY = 70.0;
                                                break;
                                            case HingeSide.Rechts:
                                                startX = CoordinatingSizeWidth - 110.0;
                                                lowerHingeY = 70.0;
                                                endX = meetingStileX + 21.0;
                                                upperHingeY = 70.0;
                                                break;
                                        }
                                        dimLocationY = 225.0;
                                        break;
                                }
                                break;
                        }
                        commands.Add(new Dimhorizontal
                        {
                            StartPoint = new XY
                            {
                                X = startX,
                                Y = lowerHingeY
                            },
                            EndPoint = new XY
                            {
                                X = endX,
                                Y = upperHingeY
                            },
                            Location = new XY
                            {
                                X = startX,
                                Y = dimLocationY
                            },
                            TextOverride = Resources.ClearOpeningAbbr + " <>"
                        });
                        // The active-leaf dimension runs from the edge at 34 (or W - 34) to the
                        // near side of the gap, so its length equals that leaf's width: 34 to 1197
                        // gives 1163 with defaults. The leaf chosen for each combination is the
                        // one that received ActivePanelWidth.
                        dimensionText = Resources.ActiveDoor + " <>";
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            switch (OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    switch (HingeSide)
                                    {
                                        case HingeSide.Links:
                                            startX = CoordinatingSizeWidth - 34.0;
                                            endX = meetingStileX + stileGap * 0.5;
                                            // "min." is prefixed only when the width equals
                                            // exactly 838.0, a floating-point equality test, so
                                            // 838.0001 gets no prefix.
                                            dimensionText = ((rightLeafWidth == 838.0) ? "min." : "") + dimensionText;
                                            break;
                                        case HingeSide.Rechts:
                                            startX = 34.0;
                                            endX = meetingStileX - stileGap * 0.5;
                                            dimensionText = ((leftLeafWidth == 838.0) ? "min." : "") + dimensionText;
                                            break;
                                    }
                                    break;
                                case OpeningDirection.Auswärt:
                                    switch (HingeSide)
                                    {
                                        case HingeSide.Links:
                                            startX = 34.0;
                                            endX = meetingStileX - stileGap * 0.5;
                                            dimensionText = ((leftLeafWidth == 838.0) ? "min." : "") + dimensionText;
                                            break;
                                        case HingeSide.Rechts:
                                            startX = CoordinatingSizeWidth - 34.0;
                                            endX = meetingStileX + stileGap * 0.5;
                                            dimensionText = ((rightLeafWidth == 838.0) ? "min." : "") + dimensionText;
                                            break;
                                    }
                                    break;
                            }
                        }
                        pointY = 0.0;
                        dimLocationY = -350.0;
                        commands.Add(new Dimhorizontal
                        {
                            StartPoint = new XY
                            {
                                X = startX,
                                Y = pointY
                            },
                            EndPoint = new XY
                            {
                                X = endX,
                                Y = pointY
                            },
                            Location = new XY
                            {
                                X = startX,
                                Y = dimLocationY
                            },
                            TextOverride = dimensionText
                        });
                        // Same construction for the passive leaf. Its line drops from -350 to -475
                        // when the measured span is below 838; otherwise it shares -350 with the
                        // active dimension. Without Blockzarge, startX and endX keep the values
                        // from the previous dimension.
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            switch (OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    startX = ((HingeSide != HingeSide.Links) ? (CoordinatingSizeWidth - 34.0) : 34.0);
                                    endX = ((HingeSide != HingeSide.Links) ? (meetingStileX + stileGap * 0.5) : (meetingStileX - stileGap * 0.5));
                                    break;
                                case OpeningDirection.Auswärt:
                                    startX = ((HingeSide != HingeSide.Links) ? 34.0 : (CoordinatingSizeWidth - 34.0));
                                    endX = ((HingeSide != HingeSide.Links) ? (meetingStileX - stileGap * 0.5) : (meetingStileX + stileGap * 0.5));
                                    break;
                            }
                        }
                        pointY = 0.0;
                        dimLocationY = ((!(Math.Abs(endX - startX) < 838.0)) ? (-350.0) : (-475.0));
                        commands.Add(new Dimhorizontal
                        {
                            StartPoint = new XY
                            {
                                X = startX,
                                Y = pointY
                            },
                            EndPoint = new XY
                            {
                                X = endX,
                                Y = pointY
                            },
                            Location = new XY
                            {
                                X = startX,
                                Y = dimLocationY
                            },
                            TextOverride = Resources.PassiveDoor + " <>"
                        });
                        // A color-253 dimension whose points sit 110 and 180 from the active
                        // leaf's outer edge, at different Y. A horizontal dimension measures only
                        // X, so it reads 70. Einwärt puts the points at Y 200 and 733 with the
                        // line at 225; Auswärt puts them at -130 and -483 with the line at -225.
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 253
                        });
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            switch (OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    startX = ((HingeSide != HingeSide.Links) ? 110.0 : (CoordinatingSizeWidth - 110.0));
                                    lowerHingeY = 200.0;
                                    endX = ((HingeSide != HingeSide.Links) ? 180.0 : (CoordinatingSizeWidth - 180.0));
                                    upperHingeY = 733.0;
                                    dimLocationY = 225.0;
                                    break;
                                case OpeningDirection.Auswärt:
                                    startX = ((HingeSide != HingeSide.Links) ? (CoordinatingSizeWidth - 110.0) : 110.0);
                                    lowerHingeY = -130.0;
                                    endX = ((HingeSide != HingeSide.Links) ? (CoordinatingSizeWidth - 180.0) : 180.0);
                                    upperHingeY = -483.0;
                                    dimLocationY = -225.0;
                                    break;
                            }
                        }
                        commands.Add(new Dimhorizontal
                        {
                            StartPoint = new XY
                            {
                                X = startX,
                                Y = lowerHingeY
                            },
                            EndPoint = new XY
                            {
                                X = endX,
                                Y = upperHingeY
                            },
                            Location = new XY
                            {
                                X = startX,
                                Y = dimLocationY
                            },
                            TextOverride = "<>"
                        });
                        // Left-edge vertical dimension whose text is a computed bracketed figure:
                        // 34 + leftLeafWidth, plus rebateWidth when the left leaf is passive
                        // (Einwärt/Links, Auswärt/Rechts). The text has no measured-value token,
                        // unlike the other dimensions here. string.Format uses the current
                        // culture, so a fractional width prints with that culture's decimal
                        // separator.
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            switch (OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    dimPointX = ((HingeSide != HingeSide.Links) ? 40.0 : 110.0);
                                    pointY = 942.0;
                                    dimensionText = string.Format("[{0}]", 34.0 + leftLeafWidth + ((HingeSide != HingeSide.Links) ? 0.0 : rebateWidth));
                                    break;
                                case OpeningDirection.Auswärt:
                                    dimPointX = ((HingeSide != HingeSide.Links) ? 110.0 : 40.0);
                                    pointY = -622.0;
                                    dimensionText = string.Format("[{0}]", 34.0 + leftLeafWidth + ((HingeSide != HingeSide.Rechts) ? 0.0 : rebateWidth));
                                    break;
                            }
                        }
                        // The start point is at Y 70 for Einwärt and 0 otherwise; the end point
                        // takes the X and Y chosen just above.
                        commands.Add(new Dimvertical
                        {
                            StartPoint = new XY
                            {
                                X = 0.0,
                                Y = (OpeningDirection != OpeningDirection.Einwärt) ? 0.0 : 70.0
                            },
                            EndPoint = new XY
                            {
                                X = dimPointX,
                                Y = pointY
                            },
                            Location = new XY
                            {
                                X = -350.0,
                                Y = 0.0
                            },
                            TextOverride = dimensionText
                        });
                        // Right-edge counterpart measured from X = W, adding rebateWidth when the
                        // right leaf is passive (Einwärt/Rechts, Auswärt/Links). Defaults with
                        // Einwärt/Rechts give [1197] on the left and [1221] here.
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            switch (OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    dimPointX = CoordinatingSizeWidth - ((HingeSide != HingeSide.Links) ? 110.0 : 40.0);
                                    pointY = 942.0;
                                    dimensionText = string.Format("[{0}]", 34.0 + rightLeafWidth + ((HingeSide != HingeSide.Rechts) ? 0.0 : rebateWidth));
                                    break;
                                case OpeningDirection.Auswärt:
                                    dimPointX = CoordinatingSizeWidth - ((HingeSide != HingeSide.Links) ? 40.0 : 110.0);
                                    pointY = -622.0;
                                    dimensionText = string.Format("[{0}]", 34.0 + rightLeafWidth + ((HingeSide != HingeSide.Links) ? 0.0 : rebateWidth));
                                    break;
                            }
                        }
                        commands.Add(new Dimvertical
                        {
                            StartPoint = new XY
                            {
                                X = CoordinatingSizeWidth,
                                Y = (OpeningDirection != OpeningDirection.Einwärt) ? 0.0 : 70.0
                            },
                            EndPoint = new XY
                            {
                                X = dimPointX,
                                Y = pointY
                            },
                            Location = new XY
                            {
                                X = CoordinatingSizeWidth + 350.0,
                                Y = 0.0
                            },
                            TextOverride = dimensionText
                        });
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 256
                        });
                        // Blockzarge only. Picks the two edge blocks and the handle block from
                        // opening direction, hinge side and ThermallySeparated; the left and right
                        // names swap between hinge sides. blockScaleX is 1 for Einwärt/Links and
                        // Auswärt/Rechts and -1 for the other two.
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            switch (OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    switch (HingeSide)
                                    {
                                        case HingeSide.Links:
                                            leftBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-EIN-PASSIV" : "DE-DP700-HS-BLZ-THER-EIN-PASSIV");
                                            rightBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-EIN-AKTIV" : "DE-DP700-HS-BLZ-THER-EIN-AKTIV");
                                            blockScaleX = 1.0;
                                            break;
                                        case HingeSide.Rechts:
                                            leftBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-EIN-AKTIV" : "DE-DP700-HS-BLZ-THER-EIN-AKTIV");
                                            rightBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-EIN-PASSIV" : "DE-DP700-HS-BLZ-THER-EIN-PASSIV");
                                            blockScaleX = -1.0;
                                            break;
                                    }
                                    handleBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-EIN-DRUCKER" : "DE-DP700-HS-BLZ-THER-EIN-DRUCKER");
                                    break;
                                case OpeningDirection.Auswärt:
                                    switch (HingeSide)
                                    {
                                        case HingeSide.Links:
                                            leftBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-AUS-AKTIV" : "DE-DP700-HS-BLZ-THER-AUS-AKTIV");
                                            rightBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-AUS-PASSIV" : "DE-DP700-HS-BLZ-THER-AUS-PASSIV");
                                            blockScaleX = -1.0;
                                            break;
                                        case HingeSide.Rechts:
                                            leftBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-AUS-PASSIV" : "DE-DP700-HS-BLZ-THER-AUS-PASSIV");
                                            rightBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-AUS-AKTIV" : "DE-DP700-HS-BLZ-THER-AUS-AKTIV");
                                            blockScaleX = 1.0;
                                            break;
                                    }
                                    handleBlock = ((!doorFrame.ThermallySeparated) ? "DE-DP700-HS-BLZ-STND-AUS-DRUCKER" : "DE-DP700-HS-BLZ-THER-AUS-DRUCKER");
                                    break;
                            }
                        }
                        // Edge blocks at X 0 and X = W and the handle block at meetingStileX, all
                        // on Y 0 and all sharing blockScaleX.
                        commands.Add(new Insert
                        {
                            Name = leftBlock,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = 0.0
                            },
                            Rotation = 0.0,
                            ScaleX = blockScaleX,
                            ScaleY = 1.0
                        });
                        commands.Add(new Insert
                        {
                            Name = rightBlock,
                            Position = new XY
                            {
                                X = CoordinatingSizeWidth,
                                Y = 0.0
                            },
                            Rotation = 0.0,
                            ScaleX = blockScaleX,
                            ScaleY = 1.0
                        });
                        commands.Add(new Insert
                        {
                            Name = handleBlock,
                            Position = new XY
                            {
                                X = meetingStileX,
                                Y = 0.0
                            },
                            Rotation = 0.0,
                            ScaleX = blockScaleX,
                            ScaleY = 1.0
                        });
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 9
                        });
                        // Two lines at Y 70 in color 9, each running from 136 inside an edge to
                        // 105 short of the meeting stile, which leaves a 210 gap around it.
                        // Defaults give 136 to 1095 and 1305 to 2264.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = 136.0,
                                Y = 70.0
                            },
                            EndPoint = new XY
                            {
                                X = meetingStileX - 105.0,
                                Y = 70.0
                            }
                        });
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = meetingStileX + 105.0,
                                Y = 70.0
                            },
                            EndPoint = new XY
                            {
                                X = CoordinatingSizeWidth - 136.0,
                                Y = 70.0
                            }
                        });
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = 256
                        });
                        // Sections sit 6 above the base line for Blockzarge and at 0 otherwise.
                        if (doorFrame.FrameKind == FrameKind.Blockzarge)
                        {
                            sectionInset = 6.0;
                        }
                        // Vertical layout draws every section on both leaves: once at the running
                        // X offset, and once mirrored at W minus that same offset.
                        if (HasVerticalSectionLayout)
                        {
                            sectionOffset = 108.5 - Sections[0].Cut;
                            for (int i = 0; i < SectionCount; i++)
                            {
                                HingedGarageDoorPanelSection section = Sections[i];
                                section.Draw(commands, views, new XY
                                {
                                    X = sectionOffset,
                                    Y = sectionInset
                                }, door, leftLeafWidth, swap: true, mirror: false);
                                section.Draw(commands, views, new XY
                                {
                                    X = CoordinatingSizeWidth - sectionOffset,
                                    Y = sectionInset
                                }, door, rightLeafWidth, swap: true, mirror: true);
                                sectionOffset += section.Height;
                            }
                        }
                        else
                        {
                            // Horizontal layout draws one section on both leaves: the last of the
                            // first SectionCount sections whose Opening is not Ohne, or index 3
                            // when none has one. The fallback reads Sections[3] even when
                            // SectionCount is below 4, so the array needs at least four entries.
                            // Both calls use the same object, once at X 0 and once mirrored at X =
                            // W.
                            int openingSectionIndex = 3;
                            for (int i = 0; i < SectionCount; i++)
                            {
                                if (Sections[i].Opening != Opening.Ohne)
                                {
                                    openingSectionIndex = i;
                                }
                            }
                            HingedGarageDoorPanelSection leftSection = Sections[openingSectionIndex];
                            leftSection.Draw(commands, views, new XY
                            {
                                X = 0.0,
                                Y = sectionInset
                            }, door, leftLeafWidth, swap: true, mirror: false);
                            HingedGarageDoorPanelSection rightSection = Sections[openingSectionIndex];
                            rightSection.Draw(commands, views, new XY
                            {
                                X = CoordinatingSizeWidth,
                                Y = sectionInset
                            }, door, rightLeafWidth, swap: true, mirror: true);
                        }
                        break;
                    }
            }
            // Undoes the opening UCS move by shifting the origin by -location, so the caller's
            // command list ends in the coordinate system it started in.
            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = 0.0 - location.X,
                    Y = 0.0 - location.Y
                }
            });
        }

        private enum Detail
        {
            Unbekannt = 0,
            Links = 1,
            Rechts = 2,
            Top = 3,
            Bottom = 4
        }
    }
}
