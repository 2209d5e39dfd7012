using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using Color = System.Drawing.Color;
using Telderel.CAD.Properties;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Roller door curtain
    /// </summary>
    [Serializable]
    public class RollerDoorCurtain
    {
        /// <summary>
        /// Maximum number of slats
        /// </summary>
        const int MaxSlats = 40;

        #region RollerDoorCurtain Constants         

        /// <summary>
        /// Bit flags for drafting; Mirror flips the end and section views about the Y axis by
        /// negating the X scale, and in the BB section the Y coordinates too.
        /// </summary>
        [Flags]
        internal enum DraftingOptions
        {
            None = 0,
            Mirror = 1,
        }
        #endregion RollerDoorCurtain Constants

        #region RollerDoorCurtain Properties
        internal DraftingOptions _options;
        internal DraftingOptions Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
            }
        }

        /// <summary>
        /// Only the first SlatCount entries of Slats are drawn; a value above the array length
        /// makes the drawing loops throw IndexOutOfRangeException.
        /// </summary>
        int _slatCount = 25;
        public int SlatCount
        {
            get
            {
                return _slatCount;
            }
            set
            {
                _slatCount = value;
            }
        }

        DoorCurtainVariant _doorCurtainVariant = DoorCurtainVariant.Novorol77;
        [JsonConverter(typeof(StringEnumConverter))]
        public DoorCurtainVariant DoorCurtainVariant
        {
            get
            {
                return _doorCurtainVariant;
            }
            set
            {
                _doorCurtainVariant = value;
            }
        }

        /// <summary>
        /// The first slat starts at this height, so every slat position and vision dimension is
        /// shifted up by it.
        /// </summary>
        double _endSlatSealHeight = 21.0;
        public double EndSlatSealHeight
        {
            get
            {
                return _endSlatSealHeight;
            }
            set
            {
                _endSlatSealHeight = value;
            }
        }

        /// <summary>
        /// Fixed at MaxSlats entries, each pre-filled by the constructor; replacing the array with
        /// a shorter one limits the usable SlatCount.
        /// </summary>
        RollerDoorCurtainSlat[] _slats = new RollerDoorCurtainSlat[MaxSlats];
        public RollerDoorCurtainSlat[] Slats
        {
            get
            {
                return _slats;
            }
            set
            {
                _slats = value;
            }
        }

        /// <summary>
        /// Drawing-only positions of the section planes: X places the vertical AA line, Y the
        /// horizontal BB line. Kept out of JSON and XML, so it reverts to 400/467 after
        /// deserialization.
        /// </summary>
        XY _crossSection = new XY { X = 400.0, Y = 467.0 };
        [JsonIgnore, XmlIgnore]
        public XY CrossSection
        {
            get
            {
                return _crossSection;
            }
            set
            {
                _crossSection = value;
            }
        }
        #endregion RollerDoorCurtain Properties

        #region RollerDoorCurtain Constructor        

        public RollerDoorCurtain()
            : this(DoorCurtainVariant.Novorol77)
        {
        }

        /// <summary>
        /// Every slot gets a slat of the same variant, numbered from 1, so Slats never holds nulls
        /// after construction.
        /// </summary>
        public RollerDoorCurtain(DoorCurtainVariant doorCurtainVariant)
        {
            _doorCurtainVariant = doorCurtainVariant;
            for (int i = 0; i < MaxSlats; i++)
            {
                _slats[i] = new RollerDoorCurtainSlat(doorCurtainVariant);
                _slats[i].Number = (i + 1);
            }
        }
        #endregion RollerDoorCurtain Constructor
        #region RollerDoorCurtain Methods       

        #region RollerDoorCurtain Inventor Methods          

        #region Drawing Methods
        /// <summary>
        /// Emits commands relative to location: the UCS is moved there first and moved back by the
        /// same amount at the end, so calls can be chained. data must be a RollerDoor; anything
        /// else makes tempData null and the next line throws.
        /// </summary>
        public void Draw(List<Command> commands, Cabinet.Views views, XY location, object data)
        {
            /// Create a reference to the RollerDoor object from the data argument.
            RollerDoor tempData = data as RollerDoor;

            /// Create a reference to the Construction object and set the Construction
            /// value from the RollerDoor tempData data.
            Construction tempRollerDoorConstruction = tempData.Construction;

            /// Create a reference to the RollerDoorGuideSystem object and set the
            /// GuideSystem value from the RollerDoor tempData data.
            RollerDoorGuideSystem tempRollerDoorGuideSystem = tempData.GuideSystem;

            /// Create a reference to the RollerDoorSpecifications object and set the
            /// Specifications value from the RollerDoor tempData data.
            RollerDoorSpecifications tempRollerDoorSpecifications = tempData.Specifications;

            /// Set the UCS Origin using this view's calculated location.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            double orderWidth = tempRollerDoorSpecifications.OrderWidth;
            double orderHeight = tempRollerDoorSpecifications.OrderHeight;

            /// Calculate the height of the guide system.
            double guideSystemHeight = tempRollerDoorGuideSystem.GetGuideHeight(tempRollerDoorConstruction) + tempRollerDoorGuideSystem.BoxHeight;
            double guideSystemWidth = tempRollerDoorGuideSystem.GetGuideWidth(tempRollerDoorConstruction);

            // Built into the opening, the guides start at the opening edge; otherwise they sit
            // GuideProfileToWallLeft outside it, so lines are shifted left by that amount.
            double inOpeningOffset = tempRollerDoorGuideSystem.Installation == DoorInstallation.InÖffnung ? 0.0 : tempRollerDoorGuideSystem.GuideProfileToWallLeft;

            /// Declare some variables for sizing different components of the front and end views.
            double currSlatPos = 0.0;
            double nextSlatPos = 0.0;
            int pipValue = 65;

            // Both multipliers follow the same flag; they are kept apart so X and Y mirroring in
            // the BB section read separately.
            double xMultiplier = Options.HasFlag(DraftingOptions.Mirror) ? -1.0 : 1.0;
            double yMultiplier = Options.HasFlag(DraftingOptions.Mirror) ? -1.0 : 1.0;

            double rollPipOffset = 0.0;

            string dynBlockPrefix = string.Empty;
            // Block names are built from this prefix; for any other variant it stays empty and
            // names like "-VS-TORABSCHLUSS" are inserted without it.
            switch (DoorCurtainVariant)
            {
                case DoorCurtainVariant.Novorol55:
                    dynBlockPrefix = "DE-ROL55";
                    break;
                case DoorCurtainVariant.Novorol77:
                    dynBlockPrefix = "DE-ROL77";
                    break;
                default:
                    break;
            }

            switch (views)
            {
                case Cabinet.Views.FrontElevation:

                    // Slats are stacked upward: each starts where the previous one ended. With the
                    // defaults, slat 1 spans 21 to 102, slat 2 spans 102 to 183.
                    nextSlatPos = EndSlatSealHeight;
                    double ventMinPos = 0.0;
                    double ventMaxPos = 0.0;
                    double ventHeight = 0.0;

                    for (int i = 1; i <= SlatCount; i++)
                    {
                        RollerDoorCurtainSlat currRollerDoorCurtainSlat = Slats[i - 1];

                        /// Assigned update value from nextSlatPos.
                        currSlatPos = nextSlatPos;

                        /// Assigned update value from nextSlatPos.
                        nextSlatPos = currSlatPos + currRollerDoorCurtainSlat.Height;

                        // Slats starting at or above the wall opening height are skipped in the
                        // front view, but their height still advances the stack.
                        if (currSlatPos < tempRollerDoorConstruction.WallOpeningHeight)
                        {
                            /// Draw the slat. No offset is needed for the top slat.
                            currRollerDoorCurtainSlat.Draw(commands, views, new XY { X = 0.0, Y = currSlatPos }, data);
                        }

                        // Vision dimensions are collected for every slat, including those skipped
                        // above the opening. The dimensioned point is 39 above the slat base, e.g.
                        // 21 + 39 = 60 for slat 1.
                        if (currRollerDoorCurtainSlat.Model == SlatModel.Vision)
                        {
                            ventHeight = currSlatPos + 39.0;
                            // Zero marks "no vision slat yet"; this works because slat bases are
                            // never below EndSlatSealHeight when that is positive.
                            if (ventMinPos == 0) ventMinPos = ventHeight;
                            if (ventMaxPos < ventHeight) ventMaxPos = ventHeight;
                        }
                    }

                    // Only the lowest and highest vision slats get an ordinate dimension, 250
                    // right of the opening; a single vision slat gives one dimension.
                    if (ventMinPos > 0)
                    {
                        commands.Add(new Dimordinate { UseXAxis = false, StartPoint = new XY { X = tempRollerDoorConstruction.WallOpeningWidth, Y = ventMinPos }, EndPoint = new XY { X = tempRollerDoorConstruction.WallOpeningWidth + 250.0, Y = ventMinPos }, TextOverride = "+<>" });
                        if (ventMaxPos != ventMinPos)
                        {
                            commands.Add(new Dimordinate { UseXAxis = false, StartPoint = new XY { X = tempRollerDoorConstruction.WallOpeningWidth, Y = ventMaxPos }, EndPoint = new XY { X = tempRollerDoorConstruction.WallOpeningWidth + 250.0, Y = ventMaxPos }, TextOverride = "+<>" });
                        }
                    }

                    # region Create a section line to indicate the section plane location

                    /// Set the Cecolor index value to the Dashline color.
                    commands.Add(new Cecolor { ColorIndex = 8 });

                    /// Set the Celtype value to the ACAD DashLine.
                    commands.Add(new Celtype { LineTypeName = "CENTER" });

                    /// Draw a vertical line to represent the end view section plane setback.
                    commands.Add(new Pline
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            /// Start the line 200 mm below the UCS origin.
                            new Vertex
                            {
                                X = CrossSection.X,
                                Y = -200.0,
                                Bulge = 0.0
                            },
                            /// End the line 200 mm above the UCS guide system height.
                            new Vertex
                            {
                                X = CrossSection.X,
                                Y = guideSystemHeight + 200.0,
                                Bulge = 0.0
                            }
                        }
                    }
                        );

                    /// Return the Celtype to ByLayer.
                    commands.Add(new Celtype { LineTypeName = "ByLayer" });

                    /// Return the Cecolor to ByLayer.
                    commands.Add(new Cecolor { ColorIndex = 256 });

                    /// Put the AA section symbols below and above the guide system.
                    commands.Add(new Insert { Name = Resources.ANNCROSSSECTION, Position = new XY { X = CrossSection.X, Y = -150.0 }, Rotation = 270.0, ScaleX = 30.0, ScaleY = 30.0 });
                    // Section markers sit 150 beyond each end of the line, which overruns them by
                    // 200.
                    commands.Add(new Insert { Name = Resources.ANNCROSSSECTION, Position = new XY { X = CrossSection.X, Y = guideSystemHeight + 150.0 }, Rotation = 270.0, ScaleX = 30.0, ScaleY = 30.0 });

                    /// Reset the pip value.
                    pipValue = 65;

                    // Code point 65 is "A", labelling the vertical section plane; 66 below gives
                    // "B" for the horizontal one.
                    commands.Add(new Text { Justify = "mc", Position = new XY { X = CrossSection.X + 200.0, Y = -150.0 }, Height = 90.0, Rotation = 0.0, Contents = char.ConvertFromUtf32(pipValue) });
                    commands.Add(new Text { Justify = "mc", Position = new XY { X = CrossSection.X + 200.0, Y = guideSystemHeight + 150.0 }, Height = 90.0, Rotation = 0.0, Contents = char.ConvertFromUtf32(pipValue) });

                    /// Set the Cecolor index value to the Dashline color.
                    commands.Add(new Cecolor { ColorIndex = 8 });

                    /// Set the Celtype value to the ACAD DashLine.
                    commands.Add(new Celtype { LineTypeName = "CENTER" });

                    /// Draw a horizontal line to represent the cross section plane.
                    commands.Add(new Pline
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            /// Start the line 200 mm left of the guide system.
                            new Vertex
                            {
                                X = -inOpeningOffset - 200.0,
                                Y = CrossSection.Y,
                                Bulge = 0.0
                            },
                            /// End the line 200 mm right of the guide system.
                            new Vertex
                            {
                                X = -inOpeningOffset + guideSystemWidth + 200.0,
                                Y = CrossSection.Y,
                                Bulge = 0.0
                            }
                        }
                    }
                        );

                    /// Return the Celtype to ByLayer.
                    commands.Add(new Celtype { LineTypeName = "ByLayer" });

                    /// Return the Cecolor to ByLayer.
                    commands.Add(new Cecolor { ColorIndex = 256 });

                    /// Put the BB section symbols in the left and right guides.
                    commands.Add(new Insert { Name = Resources.ANNCROSSSECTION, Position = new XY { X = -inOpeningOffset - 150.0, Y = CrossSection.Y }, Rotation = 0.0, ScaleX = 30.0, ScaleY = 30.0 });
                    commands.Add(new Insert { Name = Resources.ANNCROSSSECTION, Position = new XY { X = -inOpeningOffset + guideSystemWidth + 150.0, Y = CrossSection.Y }, Rotation = 0.0, ScaleX = 30.0, ScaleY = 30.0 });

                    /// Reset the pip value.
                    pipValue = 66;

                    commands.Add(new Text { Justify = "mc", Position = new XY { X = -inOpeningOffset - 150.0, Y = CrossSection.Y + 200.0 }, Height = 90.0, Rotation = 0.0, Contents = char.ConvertFromUtf32(pipValue) });
                    commands.Add(new Text { Justify = "mc", Position = new XY { X = -inOpeningOffset + guideSystemWidth + 150.0, Y = CrossSection.Y + 200.0 }, Height = 90.0, Rotation = 0.0, Contents = char.ConvertFromUtf32(pipValue) });

                    #endregion Create a section line to indicate the section plane location

                    break;

                case Cabinet.Views.CrossSectionAA:
                case Cabinet.Views.CrossSectionCC:

                    // The end view places the curtain on the centre line of the guide profile
                    // depth; built into the opening, this moves back by the wall thickness and
                    // forward by the in-opening offset.
                    rollPipOffset = 0.0 + (tempRollerDoorGuideSystem.GuideProfileDepth * 0.5);

                    if (tempRollerDoorGuideSystem.Installation == DoorInstallation.InÖffnung)
                    {
                        rollPipOffset = rollPipOffset - tempRollerDoorConstruction.WallThickness + tempRollerDoorGuideSystem.OffsetInOpening;
                    }

                    # region Create a section line to indicate the section plane location

                    /// Set the Cecolor index value to ByLayer.
                    commands.Add(new Cecolor { ColorIndex = 256 });

                    /// Draw the end roll stop.
                    commands.Add(new Insert { Name = dynBlockPrefix + "-VS-TORABSCHLUSS", Position = new XY { X = rollPipOffset * xMultiplier, Y = EndSlatSealHeight }, Rotation = 0.0, ScaleX = xMultiplier, ScaleY = 1.0 });

                    # endregion Create a section line to indicate the section plane location

                    /// Assigned update value from nextSlatPos.
                    nextSlatPos = EndSlatSealHeight;

                    /// Draw the visual sections of components that appear in the roll.
                    for (int i = 1; i <= SlatCount; i++)
                    {
                        // Unlike the front view, every slat up to SlatCount is drawn here,
                        // regardless of the wall opening height.
                        RollerDoorCurtainSlat currRollerDoorCurtainSlat = Slats[i - 1];

                        /// Assigned update value from nextSlatPos.
                        currSlatPos = nextSlatPos;

                        /// Assigned update value from nextSlatPos.
                        nextSlatPos = currSlatPos + currRollerDoorCurtainSlat.Height;

                        /// Draw the slat.
                        currRollerDoorCurtainSlat.Draw(commands, views, new XY { X = rollPipOffset * xMultiplier, Y = currSlatPos }, data);
                    }

                    break;

                case Cabinet.Views.CrossSectionBB:

                    /// Declare the oppositeGuideSideX, ventCutoutMinX and ventCutoutMaxX to
                    /// initialize and support the logic for detail and visual section drawings.
                    double oppositeGuideSideX = default(double);
                    // These names are reused: ventCutoutMinX is the right X end of the BB strip,
                    // ventCutoutMaxX its Y centre.
                    double ventCutoutMinX = default(double);
                    double ventCutoutMaxX = default(double);

                    /// Reset the variable for dynamically drawing the vent cutout covers.
                    double ventCoverOffset = 15.0;

                    // For any other installation all three stay 0, and a degenerate strip is drawn
                    // at the origin.
                    switch (tempRollerDoorGuideSystem.Installation)
                    {
                        case DoorInstallation.InÖffnung:

                            // Each end sits 50 inside the outer edge of the guides on its side.
                            oppositeGuideSideX = 0.0 + tempRollerDoorGuideSystem.GuideProfileToWallLeft + 50.0;
                            ventCutoutMinX = tempRollerDoorConstruction.WallOpeningWidth - tempRollerDoorGuideSystem.GuideProfileToWallRight - 50.0;
                            ventCutoutMaxX = -tempRollerDoorConstruction.WallThickness + tempRollerDoorGuideSystem.OffsetInOpening + (tempRollerDoorGuideSystem.GuideProfileDepth * 0.5);

                            break;

                        case DoorInstallation.HinterÖffnung:
                        case DoorInstallation.vorÖffnung:

                            oppositeGuideSideX = -tempRollerDoorGuideSystem.GuideProfileToWallLeft + 50.0;
                            ventCutoutMinX = tempRollerDoorConstruction.WallOpeningWidth + tempRollerDoorGuideSystem.GuideProfileToWallRight - 50.0;
                            ventCutoutMaxX = tempRollerDoorGuideSystem.GuideProfileDepth * 0.5;

                            break;

                        default:
                            break;
                    }

                    /// Reset the variable for dynamically drawing the vent cutout covers.
                    switch (DoorCurtainVariant)
                    {
                        case DoorCurtainVariant.Novorol55:
                        case DoorCurtainVariant.Novorol77:
                            ventCoverOffset = 15.0;
                            break;

                        default:
                            break;
                    }

                    // Closed rectangle (Flags = 1) ventCoverOffset thick, centred on
                    // ventCutoutMaxX; with the Mirror flag its Y is negated, its X is not.
                    commands.Add(new Pline
                    {
                        Flags = (int)PlineFlags.Closed,
                        Vertices = new List<Vertex>
                        {
                            new Vertex
                            {
                                X = oppositeGuideSideX,
                                Y = (ventCutoutMaxX - (ventCoverOffset * 0.5))  * yMultiplier,
                                Bulge = 0.0
                            },
                            new Vertex
                            {
                                X = oppositeGuideSideX,
                                Y = (ventCutoutMaxX + (ventCoverOffset * 0.5)) * yMultiplier,
                                Bulge = 0.0
                            },
                            new Vertex
                            {
                                X = ventCutoutMinX,
                                Y = (ventCutoutMaxX + (ventCoverOffset * 0.5)) * yMultiplier,
                                Bulge = 0.0
                            },
                            new Vertex
                            {
                                X = ventCutoutMinX,
                                Y = (ventCutoutMaxX - (ventCoverOffset * 0.5)) * yMultiplier,
                                Bulge = 0.0
                            }

                        }
                    });

                    break;

                default:
                    break;
            }

            /// Set the UCS origin so that it is no longer using this view's provided offset location.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }

        #endregion Drawing Methods

        #endregion RollerDoorCurtain Inventor Methods

        #endregion RollerDoorCurtain Methods
    }
}
