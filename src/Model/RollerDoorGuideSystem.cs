/*
 * Builds the drawing of a roller door's guide rails and box as a list of drafting commands, from a
 * set of dimensions with fixed starting values. GetGuideWidth, GetGuideHeight and
 * GetClearOpeningHeight turn these settings and a Construction's wall opening into derived sizes.
 * The sizes change with the installation mode: InÖffnung places the guides inside the opening,
 * while HinterÖffnung and vorÖffnung place them outside it and add HeadRoom. Draw uses these sizes
 * to add polylines, block inserts, dimensions and system-variable changes for the front elevation
 * and three sections. It wraps all of them in a pair of UCS moves, so every coordinate is relative
 * to the given location.
 */
using Newtonsoft.Json.Converters;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using SystemVariables = Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;
using System;
using System.Collections.Generic;
using Pline = Telderel.CAD.Drafting.Pline;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Instances carry only plain fields, and the drawing-time Options flag sits in one of them, so
    /// a stored object keeps whatever mirroring was last set.
    /// </summary>
    [Serializable]
    public class RollerDoorGuideSystem
    {
        /// <summary>
        /// A bit-flag set read by Draw through HasFlag. Mirror is the only flag it tests, and it
        /// turns the section geometry into its mirror image.
        /// </summary>
        [System.Flags]
        internal enum DraftingOptions
        {
            None = 0,
            Mirror = 1
        }

        // used for default values
        private DoorInstallation _installation = DoorInstallation.HinterÖffnung;
        /// <summary>
        /// HeadRoom is added above the wall opening only when the installation is HinterÖffnung or
        /// vorÖffnung. InÖffnung ignores it in every calculation below.
        /// </summary>
        private double _headRoom = 300;
        private double _boxHeight = 300;
        private double _boxWidth = 300;
        private double _offsetInOpening = 0;

        /// <summary>
        /// Clearance between each guide's outer edge and the side of the wall opening. It is
        /// subtracted from the opening width for InÖffnung and added to it for the other two modes.
        /// </summary>
        private double _guideProfileToWallLeft = 90;
        private double _guideProfileToWallRight = 90;

        private double _guideProfileWidth = 90; // profile width
        private double _guideProfileDepth = 34; // profile depth

        /// <summary>
        /// Subtracted, together with BoxHeight, in GetClearOpeningHeight.
        /// </summary>
        private double _clearOpeningFromBox = 100; // how far below box clear opening height

        /// <summary>
        /// With no variant given, the object is set up as if Novorol77 had been chosen.
        /// </summary>
        public RollerDoorGuideSystem() : this(DoorCurtainVariant.Novorol77) { }

        public RollerDoorGuideSystem(DoorCurtainVariant doorCurtainVariant) 
        {
            // Both listed variants assign the same values the fields already start with. Any other
            // variant skips the switch and also keeps the field defaults.
            switch (doorCurtainVariant)
            {
                case DoorCurtainVariant.Novorol55:
                case DoorCurtainVariant.Novorol77:
                    _guideProfileWidth = 90;
                    _boxHeight = 300;
                    _boxWidth = 300;
                    break;
            }
        }

        /// <summary>
        /// Serializes the installation mode as its enum name rather than as its number.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public DoorInstallation Installation
        {
            get => _installation;
            set => _installation = value;
        }

        public double HeadRoom
        {
            get => _headRoom;
            set => _headRoom = value;
        }

        public double BoxHeight
        {
            get => _boxHeight; 
            set => _boxHeight = value;
        }

        public double BoxWidth
        {
            get => _boxWidth;
            set => _boxWidth = value;
        }

        public double OffsetInOpening
        {
            get => _offsetInOpening;
            set => _offsetInOpening = value;
        }

        public double GuideProfileToWallLeft
        {
            get => _guideProfileToWallLeft;
            set => _guideProfileToWallLeft = value;
        }

        public double GuideProfileToWallRight
        {
            get => _guideProfileToWallRight;
            set => _guideProfileToWallRight = value;
        }

        public double GuideProfileWidth
        {
            get => _guideProfileWidth;
            set => _guideProfileWidth = value;
        }

        public double GuideProfileDepth
        {
            get => _guideProfileDepth;
            set => _guideProfileDepth = value;
        }

        public double ClearOpeningFromBox
        {
            get => _clearOpeningFromBox;
            set => _clearOpeningFromBox = value;
        }

        /// <summary>
        /// temps options for drawings
        /// </summary>
        internal DraftingOptions Options
        {
            get => _options; 
            set => _options = value;
        }
        /// <summary>
        /// Starts as None, so Draw produces unmirrored geometry until a caller sets Mirror.
        /// </summary>
        DraftingOptions _options;

        /// <summary>
        /// Outer width across both guides. For InÖffnung the two wall clearances come off the
        /// opening width; for the other modes they are added to it. Example with a 2500 opening and
        /// 90 on each side: InÖffnung gives 2500 − 180 = 2320, and HinterÖffnung gives 2680. An
        /// installation value not listed here returns 0.
        /// </summary>
        public double GetGuideWidth(Construction construction)
        {
            double result = 0;

            switch (Installation)
            {
                case DoorInstallation.InÖffnung:
                    result = construction.WallOpeningWidth - (GuideProfileToWallLeft + GuideProfileToWallRight);
                    break;
                case DoorInstallation.HinterÖffnung:
                case DoorInstallation.vorÖffnung:
                    result = construction.WallOpeningWidth + (GuideProfileToWallLeft + GuideProfileToWallRight);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Guide height is the top of the usable height minus the box sitting on the guides.
        /// Example with a 2000 opening, box 300 and headroom 300: InÖffnung gives 2000 − 300 =
        /// 1700, and HinterÖffnung or vorÖffnung gives 2000 + 300 − 300 = 2000. An unlisted
        /// installation returns 0.
        /// </summary>
        public double GetGuideHeight(Construction construction)
        {
            double result = 0;

            switch (Installation)
            {
                case DoorInstallation.InÖffnung:
                    result = construction.WallOpeningHeight - BoxHeight;
                    break;
                case DoorInstallation.HinterÖffnung:
                case DoorInstallation.vorÖffnung:
                    result = construction.WallOpeningHeight + HeadRoom - BoxHeight;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Clear passage height is the guide height reduced by ClearOpeningFromBox. Example with a
        /// 2000 opening, box 300, gap 100 and headroom 300: InÖffnung gives 1600, and the other
        /// modes give 1900.
        /// </summary>
        public double GetClearOpeningHeight(Construction construction)
        {
            double result = 0;

            switch (Installation)
            {
                case DoorInstallation.InÖffnung:
                    result = construction.WallOpeningHeight - BoxHeight - ClearOpeningFromBox;
                    break;
                case DoorInstallation.HinterÖffnung:
                case DoorInstallation.vorÖffnung:
                    result = construction.WallOpeningHeight + HeadRoom - BoxHeight - ClearOpeningFromBox;
                    // For modes outside the opening, the result never exceeds the wall opening
                    // itself. Example: with headroom 500, 2000 + 500 − 300 − 100 = 2100 is clamped
                    // to 2000.
                    if (result>construction.WallOpeningHeight)
                        result = construction.WallOpeningHeight;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Appends the commands for one view to the caller's list. The UCS is moved to location
        /// first and moved back at the end. Views other than FrontElevation, CrossSectionAA,
        /// CrossSectionCC and CrossSectionBB add only the two UCS moves.
        /// </summary>
        public void Draw(List<Command> commands, Views views, XY location, object data)
        {
            // data must be a RollerDoor; its Construction supplies the wall sizes and its
            // DoorCurtain selects the block name prefix.
            var doorSpecification = data as RollerDoor;

            var construction = doorSpecification.Construction;
            var doorCurtain = doorSpecification.DoorCurtain;

            // Shifts the coordinate origin to location, so every point below is written relative
            // to the door's own origin, with the opening's lower left corner at 0,0 in the front
            // view.
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY { X = location.X, Y = location.Y },
            });

            // In the AA/CC sections this factor multiplies X coordinates and the box block's
            // ScaleX. In the BB section it multiplies Y coordinates and ScaleY instead.
            double vmirror = Options.HasFlag(DraftingOptions.Mirror) ? -1 : 1; // mirrors to -1 on vertical axis

            var guideHeight = GetGuideHeight(construction);
            var clearOpeningHeight = GetClearOpeningHeight(construction);
            double height = 0, x = 0, xr = 0, dimz = 0;
            string name;

            double offset = 0;

            // x and xr are the outer edges of the left and right guide, so xr − x always equals
            // GetGuideWidth. Example with a 2500 opening and 90 clearances: InÖffnung gives x = 90
            // and xr = 2410, while the other modes give x = −90 and xr = 2590.
            switch (Installation)
            {
                case DoorInstallation.InÖffnung:
                    x = (GuideProfileToWallLeft);
                    xr = construction.WallOpeningWidth - (GuideProfileToWallRight);
                    break;
                case DoorInstallation.HinterÖffnung:
                case DoorInstallation.vorÖffnung:
                    x = - (GuideProfileToWallLeft);
                    xr = construction.WallOpeningWidth + (GuideProfileToWallRight);
                    break;
            }

            // VS and HS block names, prefixed with de-rol55 or de-rol77
            name = String.Empty;
            // Any curtain variant not listed leaves the prefix empty, so the inserted block names
            // then begin with the hyphen.
            switch (doorCurtain.DoorCurtainVariant)
            {
                case DoorCurtainVariant.Novorol55:
                    name = "DE-ROL55";
                    break;
                case DoorCurtainVariant.Novorol77:
                    name = "DE-ROL77";
                    break;
            }

            switch (views)
            {
                case Views.FrontElevation: // guides and box in front view
                    // For HinterÖffnung the guides and box lie behind the wall. Parts hidden by
                    // the wall are drawn grey and dashed, and only what shows through the opening
                    // is drawn with the layer's own style afterwards.
                    switch (Installation)
                    {
                        case DoorInstallation.HinterÖffnung:
                            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 }); // grey
                            commands.Add(new SystemVariables.Celtype() { LineTypeName = "DASHED" });

                            // Right guide, hidden style: the bottom edge from its inner side to
                            // its outer side, then the outer edge up to the box.
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new()
                                {
                                    new Vertex() { X = xr - GuideProfileWidth, Y = 0, Bulge = 0 },
                                    new Vertex() { X = xr, Y = 0, Bulge = 0 },
                                    new Vertex() { X = xr, Y = guideHeight, Bulge = 0 }
                                }
                            });

                            // True when HeadRoom ≤ BoxHeight, since guideHeight = opening height +
                            // HeadRoom − BoxHeight here. In that case the box's lower edge lies at
                            // or below the opening top. The outline then leaves out the stretch of
                            // that edge between 0 and the opening width, which the visible-lines
                            // block below may draw instead.
                            if (construction.WallOpeningHeight >= guideHeight)
                            {
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = construction.WallOpeningWidth, Y = guideHeight, Bulge = 0 },
                                        new Vertex() { X = xr, Y = guideHeight, Bulge = 0 },
                                        new Vertex() { X = xr, Y = guideHeight + BoxHeight, Bulge = 0 },
                                        new Vertex() { X = x, Y = guideHeight + BoxHeight, Bulge = 0 },
                                        new Vertex() { X = x, Y = guideHeight, Bulge = 0 },
                                        new Vertex() { X = 0, Y = guideHeight, Bulge = 0 }
                                    }
                                });
                            } 
                            else
                            {
                                // Here the box sits completely above the opening, so its full
                                // rectangle is hidden and drawn closed. The inner edges of both
                                // guides are also hidden between the opening top and the box
                                // bottom.
                                commands.Add(new Pline()
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = xr, Y = guideHeight, Bulge = 0 },
                                        new Vertex() { X = xr, Y = guideHeight + BoxHeight, Bulge = 0 },
                                        new Vertex() { X = x, Y = guideHeight + BoxHeight, Bulge = 0 },
                                        new Vertex() { X = x, Y = guideHeight, Bulge = 0 }
                                    }
                                });

                                // Left guide inner edge, hidden above the opening top up to the
                                // box.
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = x + GuideProfileWidth, Y = construction.WallOpeningHeight, Bulge = 0 },
                                        new Vertex() { X = x + GuideProfileWidth, Y = guideHeight, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = xr - GuideProfileWidth, Y = construction.WallOpeningHeight, Bulge = 0 },
                                        new Vertex() { X = xr - GuideProfileWidth, Y = guideHeight, Bulge = 0 }
                                    }
                                });
                            }

                            // zero-height guides
                            height = construction.WallOpeningHeight < guideHeight ? construction.WallOpeningHeight : guideHeight;
                            // height is the lower of opening height and guide height. An inner
                            // guide edge is drawn hidden only when it lies more than 3 units
                            // outside the opening side. Example: x = −95 with width 90 puts the
                            // edge at −5, which is drawn; at −2, or exactly at 0, it is not.
                            if (x + GuideProfileWidth < -3)
                            {
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = x + GuideProfileWidth, Y = 0, Bulge = 0 },
                                        new Vertex() { X = x + GuideProfileWidth, Y = height, Bulge = 0 }
                                    }
                                });
                            }
                            // Same 3-unit rule on the right: the inner edge must lie more than 3
                            // beyond the opening width.
                            if (xr - GuideProfileWidth > (construction.WallOpeningWidth + 3))
                            {
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = xr - GuideProfileWidth, Y = 0, Bulge = 0 },
                                        new Vertex() { X = xr - GuideProfileWidth, Y = height, Bulge = 0 }
                                    }
                                });
                            }

                            // Left guide, hidden style: the bottom edge and the outer edge,
                            // mirroring the right-guide polyline above.
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new()
                                {
                                    new Vertex() { X = x + GuideProfileWidth, Y = 0, Bulge = 0 },
                                    new Vertex() { X = x, Y = 0, Bulge = 0 },
                                    new Vertex() { X = x, Y = guideHeight, Bulge = 0 }
                                }
                            });

                            // Linetype and colour go back to ByLayer before the visible parts are
                            // drawn. Without this reset, the remaining lines would still come out
                            // grey and dashed.
                            commands.Add(new SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });  // normal by layer
                            
                            // last part of wall that stays visible
                            height = guideHeight;
                            // When the box bottom is below the opening top, its lower edge is seen
                            // through the opening and is drawn solid across the opening width.
                            // Otherwise height is cut to the opening top, which is where the
                            // visible inner guide edges end.
                            if (construction.WallOpeningHeight > guideHeight)
                            {
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = 0 , Y = guideHeight, Bulge = 0 },
                                        new Vertex() { X = construction.WallOpeningWidth, Y = height, Bulge = 0 }
                                    }
                                });
                            }
                            else
                            {
                                height = construction.WallOpeningHeight;
                            }

                            // An inner guide edge that falls inside the opening is visible and is
                            // drawn solid up to height. Example: x = −80 with width 90 gives a
                            // line at X = 10, while the default x = −90 gives 0 and draws nothing.
                            if (x + GuideProfileWidth > 0)
                            {
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = x + GuideProfileWidth, Y = 0, Bulge = 0 },
                                        new Vertex() { X = x + GuideProfileWidth, Y = height, Bulge = 0 }
                                    }
                                });
                            }
                            // Right counterpart: drawn only when the right guide's inner edge is
                            // inside the opening width.
                            if (xr - GuideProfileWidth < construction.WallOpeningWidth)
                            {
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new()
                                    {
                                        new Vertex() { X = xr - GuideProfileWidth, Y = 0, Bulge = 0 },
                                        new Vertex() { X = xr - GuideProfileWidth, Y = height, Bulge = 0 }
                                    }
                                });
                            }

                            break;
                        case DoorInstallation.InÖffnung:
                            // InÖffnung front view: a line across both guides at guideHeight, plus
                            // each guide's inner edge from the floor up to it. All lines use
                            // whatever colour and linetype are current.
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new()
                                {
                                    new Vertex() { X = x, Y = guideHeight, Bulge = 0 },
                                    new Vertex() { X = xr, Y = guideHeight, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new()
                                {
                                    new Vertex() { X = x + GuideProfileWidth, Y = 0, Bulge = 0 },
                                    new Vertex() { X = x + GuideProfileWidth, Y = guideHeight, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new()
                                {
                                    new Vertex() { X = xr - GuideProfileWidth, Y = 0, Bulge = 0 },
                                    new Vertex() { X = xr - GuideProfileWidth, Y = guideHeight, Bulge = 0 }
                                }
                            });

                            break;
                        case DoorInstallation.vorÖffnung:
                            // vorÖffnung front view: the box as a closed rectangle resting on the
                            // guides, with both guides fully visible in front of the wall.
                            commands.Add(new Pline()
                            {
                                Flags = (int)PlineFlags.Closed,
                                Vertices = new()
                                {
                                    new Vertex() { X = xr, Y = guideHeight, Bulge = 0 },
                                    new Vertex() { X = xr, Y = guideHeight + BoxHeight, Bulge = 0 },
                                    new Vertex() { X = x, Y = guideHeight + BoxHeight, Bulge = 0 },
                                    new Vertex() { X = x, Y = guideHeight, Bulge = 0 }
                                }
                            });

                            // Left guide as an open U: inner edge down, along the bottom, and
                            // outer edge up. The polyline for the right guide follows the same
                            // path mirrored.
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new()
                                {
                                    new Vertex() { X = x + GuideProfileWidth, Y = guideHeight, Bulge = 0 },
                                    new Vertex() { X = x + GuideProfileWidth, Y = 0, Bulge = 0 },
                                    new Vertex() { X = x, Y = 0, Bulge = 0 },
                                    new Vertex() { X = x, Y = guideHeight, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new()
                                {
                                    new Vertex() { X = xr - GuideProfileWidth, Y = guideHeight, Bulge = 0 },
                                    new Vertex() { X = xr - GuideProfileWidth, Y = 0, Bulge = 0 },
                                    new Vertex() { X = xr, Y = 0, Bulge = 0 },
                                    new Vertex() { X = xr, Y = guideHeight, Bulge = 0 }
                                }
                            });

                            // Floor line joining the inner bottom corners of the two guides.
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new()
                                {
                                    new Vertex() { X = x + GuideProfileWidth, Y = 0, Bulge = 0 },
                                    new Vertex() { X = xr - GuideProfileWidth, Y = 0, Bulge = 0 }
                                }
                            });
                            break;
                    }

                    break;
                case Views.CrossSectionAA: // vertical section through guide and box
                case Views.CrossSectionCC:
                    // system variables
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 }); // grey

                    // wall as lines
                    if (Installation == DoorInstallation.InÖffnung)
                    {
                        // For InÖffnung the section line is pushed back by the wall thickness and
                        // then forward by OffsetInOpening. The other modes keep it at the wall
                        // face, at 0.
                        offset = -construction.WallThickness + OffsetInOpening;
                    }
                    else
                    {
                        offset = 0;
                    }

                    // Two vertical lines GuideProfileDepth apart, running from the floor to
                    // guideHeight, each multiplied by vmirror so that mirroring flips them to the
                    // other side.
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new()
                        {
                            new Vertex() { X = offset * vmirror, Y = 0, Bulge = 0 },
                            new Vertex() { X = offset * vmirror, Y = guideHeight, Bulge = 0 }
                        }
                    });

                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new()
                        {
                            new Vertex() { X = (offset + GuideProfileDepth) * vmirror, Y = 0, Bulge = 0 },
                            new Vertex() { X = (offset + GuideProfileDepth) * vmirror, Y = guideHeight, Bulge = 0 }
                        }
                    });

                    // Colour returns to ByLayer before the box block is inserted at the top of
                    // those lines. Its ScaleX of vmirror flips the block along with the rest of
                    // the section.
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 }); // normal by layer
                    
                    // box block
                    commands.Add(new Insert()
                    {
                        Name = name + "-VS-ROLLPANZER",
                        Position = new XY { X = offset * vmirror, Y = guideHeight },
                        Rotation = 0,
                        ScaleX = vmirror,
                        ScaleY = 1
                    });

                    // system variables (enable/disable extension lines)
                    commands.Add(new SystemVariables.Dimtix { BetweenOn = true });

                    // box width + line
                    height = guideHeight + BoxHeight;
                    commands.Add(new Dimhorizontal()
                    {
                        StartPoint = new XY { X = offset * vmirror, Y = height },
                        EndPoint = new XY { X = (offset + BoxWidth) * vmirror, Y = height },
                        Location = new XY { X = offset * vmirror, Y = height + 250 },
                        TextOverride = "<>",
                    });

                    // Dimtix is switched off for the head-room dimension only when HeadRoom is
                    // below 300, and is switched back on after it. The later guide and box
                    // dimensions are therefore always drawn with it on.
                    if (HeadRoom < 300)
                    {
                        // system variables (disable extension lines)
                        commands.Add(new SystemVariables.Dimtix { BetweenOn = false });
                    }
                    // With zero or negative headroom no head-room dimension is drawn, and
                    // InÖffnung never gets one, because its case is not in the switch.
                    if (HeadRoom > 0)
                    {
                        // height from wall opening top to + headroom + line
                        switch (Installation)
                        {
                            case DoorInstallation.HinterÖffnung:
                            case DoorInstallation.vorÖffnung:
                                // Overwrites offset with the far face of the wall. The head-room
                                // dimension runs from the opening top at that face to the point
                                // HeadRoom above it at X = 0, placed 250 further out.
                                offset = -construction.WallThickness;
                                height = construction.WallOpeningHeight;
                                commands.Add(new Dimvertical()
                                {
                                    StartPoint = new XY { X = offset * vmirror, Y = height },
                                    EndPoint = new XY { X = 0, Y = height + HeadRoom },
                                    Location = new XY { X = (offset - 250) * vmirror, Y = height },
                                    TextOverride = "<>",
                                });

                                // Level mark on the Y axis at the top of the headroom, shown with
                                // a leading plus sign.
                                commands.Add(new Dimordinate()
                                {
                                    UseXAxis = false, 
                                    StartPoint = new XY { X = 0, Y = height + HeadRoom },
                                    EndPoint = new XY { X = (offset - 300) * vmirror, Y = height + HeadRoom },
                                    TextOverride = "+<>",
                                });
                                break;
                        }
                    }

                    if (HeadRoom < 300)
                    {
                        // system variables (default dimtix on, extension lines)
                        commands.Add(new SystemVariables.Dimtix { BetweenOn = true });
                    }

                    // guide height from left and right side
                    if (Installation == DoorInstallation.InÖffnung)
                    {
                        // offset has to be recomputed here because the head-room branch may have
                        // replaced it with −WallThickness. Without this, the guide dimensions
                        // would start from the wall's far face.
                        offset = -construction.WallThickness + OffsetInOpening;
                    }
                    else
                    {
                        offset = 0;
                    }
                    height = guideHeight;
                    // These two vertical dimensions share one location, so they form a chain:
                    // floor to guideHeight, then guideHeight to the top of the box. The first ends
                    // 90 short of the box's far side.
                    commands.Add(new Dimvertical()
                    {
                        StartPoint = new XY { X = offset * vmirror, Y = 0 },
                        EndPoint = new XY { X = (offset + BoxWidth - 90) * vmirror, Y = height },
                        Location = new XY { X = (offset + BoxWidth + 500) * vmirror, Y = height },
                        TextOverride = "<>",
                    });

                    commands.Add(new Dimvertical()
                    {
                        StartPoint = new XY { X = (offset + BoxWidth - 90) * vmirror, Y = height },
                        EndPoint = new XY { X = (offset + BoxWidth) * vmirror, Y = height + BoxHeight },
                        Location = new XY { X = (offset + BoxWidth + 500) * vmirror, Y = height },
                        TextOverride = "<>",
                    });

                    // clear internal passage height
                    height = clearOpeningHeight;
                    // Clear passage height from the floor, placed 250 beyond the box side. Its
                    // text is the resource abbreviation followed by the measured value.
                    commands.Add(new Dimvertical()
                    {
                        StartPoint = new XY { X = offset * vmirror, Y = 0 },
                        EndPoint = new XY { X = offset * vmirror, Y = height },
                        Location = new XY { X = (offset + BoxWidth + 250) * vmirror, Y = height },
                        TextOverride = Resources.ClearPassageHeightAbbr + " <>",
                    });

                    // system variables (disable extension lines)
                    commands.Add(new SystemVariables.Dimtix { BetweenOn = false });

                    // This view ends with Dimtix switched off, and any later commands in the list
                    // inherit that state.
                    break;
                case Views.CrossSectionBB: // horizontal section through the guides
                    // height is the Y of the guides' front face and dimz is where the overall
                    // width dimension sits. Both are negated when mirrored.
                    switch (Installation)
                    {
                        case DoorInstallation.InÖffnung:
                            height = -construction.WallThickness + OffsetInOpening;
                            dimz = 200;
                            break;
                        case DoorInstallation.HinterÖffnung:
                        case DoorInstallation.vorÖffnung:
                            height = 0;
                            dimz = 400;
                            break;
                    }

                    // guide extensions
                    commands.Add(new Insert()
                    {
                        Name = name + "-HS-LAUFSCHIENEN",
                        Position = new XY { X = x, Y = height * vmirror },
                        Rotation = 0,
                        ScaleX = 1,
                        ScaleY = vmirror
                    });

                    // Both guides use the same block. The right one has ScaleX −1, so it is a
                    // mirror copy anchored at its outer edge xr. The guide width dimension that
                    // follows measures x to xr, which is the value GetGuideWidth returns.
                    commands.Add(new Insert()
                    {
                        Name = name + "-HS-LAUFSCHIENEN",
                        Position = new XY { X = xr, Y = height * vmirror },
                        Rotation = 0,
                        ScaleX = -1,
                        ScaleY = vmirror
                    });

                    // guide width
                    commands.Add(new Dimhorizontal()
                    {
                        StartPoint = new XY { X = x, Y = height * vmirror },
                        EndPoint = new XY { X = xr, Y = height * vmirror },
                        Location = new XY { X = x, Y = dimz * vmirror },
                        TextOverride = Resources.GuideDimensionAbbr + " <>"
                    });

                    // distance from wall to left and right guide
                    switch (Installation)
                    {
                        // Only HinterÖffnung and vorÖffnung get clearance dimensions. The
                        // dimension line sits 200 beyond the wall's far face.
                        case DoorInstallation.HinterÖffnung:
                        case DoorInstallation.vorÖffnung:
                            height = -construction.WallThickness;
                            dimz = height - 200;

                            // x + GuideProfileToWallLeft is 0 here, the opening side, so this
                            // measures from the wall to the outer edge x. On the right side, xr −
                            // GuideProfileToWallRight likewise equals the opening width.
                            commands.Add(new Dimhorizontal()
                            {
                                StartPoint = new XY { X = x + GuideProfileToWallLeft, Y = height * vmirror },
                                EndPoint = new XY { X = x, Y = 0 },
                                Location = new XY { X = x, Y = dimz * vmirror },
                                TextOverride = "<>"
                            });

                            commands.Add(new Dimhorizontal()
                            {
                                StartPoint = new XY { X = xr - GuideProfileToWallRight, Y = height * vmirror },
                                EndPoint = new XY { X = xr, Y = 0 },
                                Location = new XY { X = xr, Y = dimz * vmirror },
                                TextOverride = "<>"
                            });
                            break;
                    }

                    // center guide width
                    switch (Installation)
                    {
                        // x and xr are reused as the inner edges of the guides, and height as the
                        // guides' back face. Example with a 2500 opening, 90 clearances and 90
                        // profiles: HinterÖffnung gives 0 to 2500, and InÖffnung gives 180 to
                        // 2320, a width of 2140.
                        case DoorInstallation.InÖffnung:
                            x = GuideProfileToWallLeft + GuideProfileWidth;
                            xr = construction.WallOpeningWidth - GuideProfileToWallRight - GuideProfileWidth;
                            height = -construction.WallThickness + OffsetInOpening + GuideProfileDepth;
                            break;
                        case DoorInstallation.HinterÖffnung:
                        case DoorInstallation.vorÖffnung:
                            x = -GuideProfileToWallLeft + GuideProfileWidth;
                            xr = construction.WallOpeningWidth + GuideProfileToWallRight - GuideProfileWidth;
                            height = GuideProfileDepth;
                            break;
                    }

                    // The inner width between the guides, with its dimension line placed 200
                    // beyond the back face.
                    commands.Add(new Dimhorizontal()
                    {
                        StartPoint = new XY { X = xr, Y = height * vmirror },
                        EndPoint = new XY { X = x, Y = height * vmirror },
                        Location = new XY { X = xr, Y = (height + 200) * vmirror },
                        TextOverride = "<>"
                    });
                    break;
            }

            // Moves the origin back by the negated location, undoing the opening move so later
            // commands in the list use the caller's coordinates again.
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY { X = -location.X, Y = -location.Y },
            });
        }
    }
}
