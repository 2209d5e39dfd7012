/*
 * Emits drafting commands for one slat of a roller door curtain. The slat holds its own model,
 * height, opening count and opening spacing, while Draw reads everything else (construction, guide
 * system, curtain variant and mirror option) from the RollerDoor passed as data. Draw moves the
 * UCS to the given location first and moves it back by the negated location at the end, so each
 * slat draws at its own origin and the net shift is zero. The front elevation draws the slat line
 * between the guide profiles plus any opening blocks; cross sections AA and CC each insert one
 * section block picked by slat model.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using System;
using System.Collections.Generic;
using static Telderel.CAD.Model.RollerDoorCurtainSlat;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class RollerDoorCurtainSlat
    {
        #region RollerDoorCurtainSlat Properties        

        /// <summary>
        /// Slat position number; the curtain constructor sets it to the 1-based array index, and
        /// Draw never reads it.
        /// </summary>
        int _number = 0;
        public int Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        SlatModel _model = SlatModel.Standard;
        public SlatModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }

        /// <summary>
        /// The curtain stacks slats by adding each Height to the running position, so this value
        /// sets the vertical pitch of every slat above it.
        /// </summary>
        double _height = 81;
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// Used only in the front elevation of vented and vision slats, where it is the number of
        /// opening blocks placed along the slat.
        /// </summary>
        int _openingCount = 0;
        public int OpeningCount
        {
            get
            {
                return _openingCount;
            }
            set
            {
                _openingCount = value;
            }
        }

        /// <summary>
        /// Horizontal spacing between the centres of neighbouring opening blocks.
        /// </summary>
        double _centerDistance = 0.0;
        public double CenterDistance
        {
            get
            {
                return _centerDistance;
            }
            set
            {
                _centerDistance = value;
            }
        }
        #endregion RollerDoorCurtainSlat Properties


        #region RollerDoorCurtainSlat Constructors

        public RollerDoorCurtainSlat()
            : this(DoorCurtainVariant.Novorol77)
        {
        }


        /// <summary>
        /// Only Novorol55 and Novorol77 set the height, both to 81.0, so any other variant keeps
        /// the field default, which is also 81.
        /// </summary>
        public RollerDoorCurtainSlat(DoorCurtainVariant doorCurtainVariant)
        {
            switch (doorCurtainVariant)
            {
                case DoorCurtainVariant.Novorol55:
                case DoorCurtainVariant.Novorol77:
                    _height = 81.0;
                    break;
            }

        }
        #endregion RollerDoorCurtainSlat Constructors
        #region RollerDoorCurtainSlat Methods       
        #region RollerDoorCurtainSlat Inventor Methods        
        #region Drawing Methods


        public void Draw(List<Command> commands, Cabinet.Views views, XY location, object data)
        {
            // data must be a RollerDoor; the as-cast gives null for any other object, and the
            // member reads below need a non-null value.
            RollerDoor tempData = data as RollerDoor;
            Construction tempRollerDoorConstruction = tempData.Construction;
            RollerDoorCurtain tempRollerDoorCurtain = tempData.DoorCurtain;
            RollerDoorGuideSystem tempRollerDoorGuideSystem = tempData.GuideSystem;
            RollerDoorSpecifications tempRollerDoorSpecifications = tempData.Specifications;

            // Paired with the opposite move at the end of Draw; all coordinates below are relative
            // to the slat's own location.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            double orderWidth = tempRollerDoorSpecifications.OrderWidth;
            double orderHeight = tempRollerDoorSpecifications.OrderHeight;

            // The curtain's Mirror flag turns this into -1, which flips the cross-section CC block
            // through its ScaleX.
            double xMultiplier = tempRollerDoorCurtain.Options.HasFlag(RollerDoorCurtain.DraftingOptions.Mirror) ? -1.0 : 1.0;

            double rollPipOffset = 0.0;
            double startPos = 0.0;
            double guideProfileMinPos = 0.0;
            double guideProfileMaxPos = 0.0;
            double guideProfileMidPos = 0.0;

            // Any variant other than these two leaves the prefix empty, so the block names below
            // are built without it.
            string dynBlockPrefix = string.Empty;
            switch (tempRollerDoorCurtain.DoorCurtainVariant)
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

            string dynBlockName = string.Empty;

            // Views not listed below add nothing between the two UCS moves.
            switch (views)
            {
                case Cabinet.Views.FrontElevation:
                    {
                        switch (tempRollerDoorGuideSystem.Installation)
                        {
                            case DoorInstallation.InÖffnung:
                                // Inside the opening, the guide profiles sit inward from the
                                // opening edges at 0 and WallOpeningWidth, so the slat line starts
                                // and ends inside the opening.
                                guideProfileMinPos = +tempRollerDoorGuideSystem.GuideProfileToWallLeft + tempRollerDoorGuideSystem.GuideProfileWidth;
                                guideProfileMaxPos = tempRollerDoorConstruction.WallOpeningWidth - tempRollerDoorGuideSystem.GuideProfileToWallRight - tempRollerDoorGuideSystem.GuideProfileWidth;
                                break;
                            case DoorInstallation.HinterÖffnung:
                            case DoorInstallation.vorÖffnung:
                                // Behind or in front of the opening, the profiles sit outside it;
                                // for example, a width of 3000, 100 to each wall and a profile
                                // width of 60 give -40 and 3040.
                                guideProfileMinPos = 0 - tempRollerDoorGuideSystem.GuideProfileToWallLeft + tempRollerDoorGuideSystem.GuideProfileWidth;
                                guideProfileMaxPos = tempRollerDoorConstruction.WallOpeningWidth + tempRollerDoorGuideSystem.GuideProfileToWallRight - tempRollerDoorGuideSystem.GuideProfileWidth;
                                break;
                            default:
                                break;
                        }

                        // Taken before clamping, so openings are centred between the profiles even
                        // when the line is clipped; the example above gives 1500.
                        guideProfileMidPos = (guideProfileMinPos + guideProfileMaxPos) / 2;

                        // The slat line is clipped to the wall opening, so in the example it runs
                        // from 0 to 3000.
                        if (guideProfileMinPos < 0.0)
                        {
                            guideProfileMinPos = 0.0;
                        }

                        if (guideProfileMaxPos > tempRollerDoorConstruction.WallOpeningWidth)
                        {
                            guideProfileMaxPos = tempRollerDoorConstruction.WallOpeningWidth;
                        }

                        /// Draw the slat line between the guide profiles.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                        {
                            /// Start the slat line at the left guide profile.
                            new Vertex
                            {
                                X = guideProfileMinPos,
                                Y = 0.0,
                                Bulge = 0.0
                            },
                            /// End the slat line at the right guide profile.
                            new Vertex
                            {
                                X = guideProfileMaxPos,
                                Y = 0.0,
                                Bulge = 0.0
                            }
                        }
                        });

                        /// Openings of vented and vision slats.
                        if (Model == SlatModel.Vented || Model == SlatModel.Vision)
                        {
                            // Nominal opening width used to test whether a full block would reach
                            // past a clipped end of the slat line.
                            double offsetForPip = 0.0;
                            switch (Model)
                            {
                                case SlatModel.Vented:
                                    dynBlockName = dynBlockPrefix + "-VA-LÜFTUNG";
                                    offsetForPip = 80.0;
                                    break;
                                case SlatModel.Vision:
                                    dynBlockName = dynBlockPrefix + "-VA-CARBOGLAS";
                                    offsetForPip = 80.0;
                                    break;
                                default:
                                    break;
                            }

                            // Centres the row of openings on guideProfileMidPos; with 4 openings,
                            // 200 spacing and a midpoint of 1500, the start is 1500 - 400 + 100 =
                            // 1200, giving 1200, 1400, 1600 and 1800.
                            startPos = guideProfileMidPos - (OpeningCount * CenterDistance) / 2 + (CenterDistance / 2);
                            // Vertical offset of the opening blocks above the slat base, the same
                            // 39 the curtain adds to a vision slat's position for its height
                            // dimensions.
                            rollPipOffset = 39;

                            // With OpeningCount zero or less, the loop does not run and only the
                            // slat line is drawn.
                            for (int i = 1; i <= OpeningCount; i++)
                            {
                                // An opening whose half-width crosses the left end of the line
                                // gets the half block; one crossing the right end gets the same
                                // half block mirrored by ScaleX -1.
                                if (startPos - (offsetForPip * .5) < guideProfileMinPos)
                                {
                                    commands.Add(new Insert { Name = dynBlockName + "-HALB", Position = new XY { X = startPos, Y = rollPipOffset }, Rotation = 0.0, ScaleX = 1.0, ScaleY = 1.0 });
                                }
                                else if (startPos + (offsetForPip * .5) > guideProfileMaxPos)
                                {
                                    commands.Add(new Insert { Name = dynBlockName + "-HALB", Position = new XY { X = startPos, Y = rollPipOffset }, Rotation = 0.0, ScaleX = -1.0, ScaleY = 1.0 });
                                }
                                else
                                {
                                    commands.Add(new Insert { Name = dynBlockName, Position = new XY { X = startPos, Y = rollPipOffset }, Rotation = 0.0, ScaleX = 1.0, ScaleY = 1.0 });
                                }
                                // Advances to the next opening centre; a negative CenterDistance
                                // would place the openings right to left.
                                startPos = startPos + CenterDistance;
                            }
                        }

                        break;
                    }

                case Cabinet.Views.CrossSectionAA:
                    {
                        // Standard slats and any unlisted model keep this block; vented and vision
                        // slats switch to their own section blocks.
                        dynBlockName = dynBlockPrefix + "-VS-LAMELLE";
                        switch (Model)
                        {
                            case SlatModel.Standard:
                                break;

                            case SlatModel.Vented:
                                dynBlockName = dynBlockPrefix + "-VS-LÜFTUNGSLAMELLE";
                                break;

                            case SlatModel.Vision:
                                dynBlockName = dynBlockPrefix + "-VS-CARBOGLAS-LAMELLE";
                                break;

                            default:
                                break;
                        }

                        // Computed the same way as xMultiplier, so AA and CC mirror alike.
                        double xMultiplier2 = tempRollerDoorCurtain.Options.HasFlag(RollerDoorCurtain.DraftingOptions.Mirror) ? -1.0 : 1.0;

                        commands.Add(new Insert { Name = dynBlockName, Position = new XY { X = 0.0, Y = 0.0 }, Rotation = 0.0, ScaleX = xMultiplier2, ScaleY = 1.0 });

                        break;
                    }

                case Cabinet.Views.CrossSectionCC:
                    {
                        dynBlockName = dynBlockPrefix + "-VS-LAMELLE";
                        switch (Model)
                        {
                            case SlatModel.Standard:
                                break;

                            case SlatModel.Vented:
                                dynBlockName = dynBlockPrefix + "-VS-LÜFTUNGSLAMELLE";
                                break;

                            case SlatModel.Vision:
                                dynBlockName = dynBlockPrefix + "-VS-CARBOGLAS-LAMELLE";
                                break;

                            default:
                                break;
                        }

                        // Same block choice as AA, inserted at the slat origin and mirrored
                        // through ScaleX when the curtain's Mirror option is set.
                        commands.Add(new Insert { Name = dynBlockName, Position = new XY { X = 0.0, Y = 0.0 }, Rotation = 0.0, ScaleX = xMultiplier, ScaleY = 1.0 });

                        break;
                    }

                default:
                    break;
            }

            /// Set the UCS origin so that it is no longer using this view's provided offset location.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }

        #endregion //Drawing Methods
        #endregion //RollerDoorCurtainSlat Inventor Methods

        #endregion RollerDoorCurtainSlat Methods
    }
}
