/*
 * Builds the AutoCAD-style command list for the floor (bottom) section of one panel, drawn in a
 * coordinate system moved to the panel's location and moved back by the negated location at the
 * end. DrawFloor reads the family prefix and frame depth from the parent grid, loads profile
 * values, and then branches on Part. Door parts emit a threshold, door-rail block, optional seal,
 * glazing and dimensions. Side, base and fixed parts emit a fixed frame block, glazing and one
 * dimension. Both branches finish with DrawRaisedBottomRail, and a sill block follows only for
 * AluT0 frames.
 */
using System;
using System.Collections.Generic;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Represents a modular panel or insert for a tubular aluminum frame grid assembly (e.g., a window/door/vent within a mullion/transom grid).
    /// Encapsulates parameters for geometry, sill, threshold, seal, orientation, and all auxiliary profile insertion logic.
    /// </summary>
    public partial class TubularFrameGridPanel
    {
        /// <summary>
        /// Draws all required profile and dimension blocks for the floor section of this panel into the command set.
        /// Checks for variant, geometry, panel type and family code; adjusts commands accordingly.
        /// </summary>
        /// <param name="detail">Joint detail.</param>
        /// <param name="commands">Destination command list for output.</param>
        /// <param name="views">Views for drawing context.</param>
        /// <param name="location">Position/insertion point of the panel in the parent grid.</param>
        /// <param name="data">Parent TubularFrameGrid instance providing family and config</param>
        internal void DrawFloor(JointDetail detail, List<Drafting.Command> commands,
            Telderel.CAD.Cabinet.Views views, Telderel.CAD.Drafting.XY location, object data)
        {
            // The data argument must be a TubularFrameGrid; the as-cast turns anything else into
            // null, and the call on the next line then throws a NullReferenceException before any
            // command is added.
            var grid = data as TubularFrameGrid;
            // _prefix and _frameDepth are instance fields that are overwritten on every call, so
            // their values always come from the grid passed into the most recent DrawFloor call.
            // Every block name below starts with _prefix, and every outer-face X coordinate is
            // -_frameDepth.
            _prefix = grid.GetPrefix();
            _frameDepth = grid.GetFrameDepth();
            // Runs before any command is built, so the profile fields read further down are loaded
            // from the same grid as _prefix and _frameDepth.
            SetProfileValues(grid);

            // Remains empty unless one of the Part branches assigns a block name; Part values with
            // no matching case never read it.
            string typeText = string.Empty;

            // The (int) cast truncates GlassThickness toward zero. For example, 8.76 becomes 8,
            // and with prefix P the name becomes "P-VS-GLASLEISTE-8MM". Both the door branch and
            // the fixed branch insert this same glazing-bead block.
            string glasStopName = string.Format($"{_prefix}-VS-GLASLEISTE-{(int)GlassThickness}MM");

            // y1 is the floor reference height for everything drawn in this method. Door parts
            // compute y3 from it and fixed parts compute y2 from it; the other of the two stays 0.
            double y1 = BottomMargin;
            double y2 = 0;
            double y3 = 0;

            // Set positions
            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = location.X,
                    Y = location.Y
                }
            });

            // Begin command sequence construction
            switch (Part)
            {
                // Both door parts share one path. The nested switch handles only Auswärt and
                // Einwärt, so any other OpeningDirection adds nothing in this branch apart from
                // the UCS moves and a possible sill.
                case TubularFramePart.Einzeltür:
                case TubularFramePart.Doppeltür:
                    switch (OpeningDirection)
                    {
                        case OpeningDirection.Auswärt:
                        case OpeningDirection.Einwärt:
                            // y3 is the height of the top of the door's bottom rail face. Example:
                            // BottomMargin 0, ThresholdHeight 20, _floorToBottomRailDoor 10 and
                            // _doorBottomRailFaceHeight 60 give y3 = 90. The glazing, the frame
                            // stubs, the dimensions and the raised rail all hang off y3.
                            y3 = y1 + ThresholdHeight + _floorToBottomRailDoor + _doorBottomRailFaceHeight;
                            // The threshold body and its dimension are drawn only when a threshold
                            // height is set. With 0, the door rail block still sits at y1 and y3
                            // simply loses that term.
                            if (ThresholdHeight > 0)
                            {
                                // Color 8 is set before the threshold outline and reset to 256
                                // (ByLayer) right after, so only this polyline takes the override.
                                commands.Add(new Cecolor()
                                {
                                    ColorIndex = 8
                                });

                                // A closed rectangle that runs from X 0 to X -_frameDepth and from
                                // Y 0 up to ThresholdHeight. It starts at Y 0, not y1, so a
                                // nonzero BottomMargin does not shift it.
                                commands.Add(new Pline()
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = 0,
                                            Y = 0,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -_frameDepth,
                                            Y = 0,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -_frameDepth,
                                            Y = ThresholdHeight,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = 0,
                                            Y = ThresholdHeight,
                                            Bulge = 0
                                        },
                                    },
                                });

                                commands.Add(new Cecolor()
                                {
                                    ColorIndex = 256
                                });

                                // The threshold dimension is created under DIMSCALE 10 and the
                                // scale is put back to 20 right after it. The later dimension
                                // blocks repeat the same 10-then-20 pattern, so the method always
                                // leaves DIMSCALE at 20.
                                commands.Add(new Dimscale()
                                {
                                    Scale = 10
                                });

                                // The "<>" override keeps the measured value as the text, here
                                // ThresholdHeight. The label is placed at X -200, a fixed distance
                                // from X 0 rather than from the frame face.
                                commands.Add(new Dimvertical
                                {
                                    StartPoint = new XY
                                    {
                                        X = -_frameDepth,
                                        Y = 0,
                                    },
                                    EndPoint = new XY
                                    {
                                        X = -_frameDepth,
                                        Y = ThresholdHeight,
                                    },
                                    Location = new XY
                                    {
                                        X = -200,
                                        Y = 0,
                                    },
                                    TextOverride = "<>",
                                });

                                commands.Add(new Dimscale()
                                {
                                    Scale = 20
                                });
                            }

                            // Color 9 covers the two open polylines that follow; the reset to 256
                            // comes after both of them.
                            commands.Add(new Cecolor()
                            {
                                ColorIndex = 9
                            });

                            // Two open 200-unit stubs rise from y3, one at X 0 and one at X
                            // -_frameDepth, to mark the two frame faces above the rail. With y3 =
                            // 90 they run from Y 90 to Y 290.
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>
                                {
                                    new Vertex
                                    {
                                        X = 0,
                                        Y = y3,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = 0,
                                        Y = y3 + 200,
                                        Bulge = 0
                                    },
                                },
                            });

                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>
                                {
                                    new Vertex
                                    {
                                        X = -_frameDepth,
                                        Y = y3,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = -_frameDepth,
                                        Y = y3 + 200,
                                        Bulge = 0
                                    },
                                },
                            });

                            commands.Add(new Cecolor()
                            {
                                ColorIndex = 256
                            });

                            // This is the generic door bottom-rail block name, and it is what any
                            // frame variant other than AluT90 inserts.
                            typeText = $"{_prefix}-VS-FLUGEL-UNTEN";

                            switch (grid.FrameVariant)
                            {
                                case TubularFrameVariant.AluT90:
                                    // For AluT90 this builds prefix +
                                    // "-VS-FLUGEL-AUS-UNTEN" for outward doors and prefix +
                                    // "-VS-FLUGEL-EIN-UNTEN" for inward ones. All other variants
                                    // keep the generic block.
                                    typeText = $"{_prefix}{(OpeningDirection == OpeningDirection.Auswärt ? "-VS-FLUGEL-AUS-UNTEN" : "-VS-FLUGEL-EIN-UNTEN")}";
                                    break;
                            }

                            // The door rail block is anchored at the top of the threshold, y1 +
                            // ThresholdHeight, not at y3. That makes the block's own geometry
                            // responsible for reaching the rail face at y3.
                            commands.Add(new Insert()
                            {
                                Name = typeText,
                                Position = new XY
                                {
                                    X = 0,
                                    Y = y1 + ThresholdHeight
                                },
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = 1,
                            });

                            // The 20 mm bottom closure block is added only for the Rohr seal
                            // option, and it sits 20 units below the local origin. Any other seal
                            // value adds no block here.
                            if (DoorBottomSeal == TubularFrameDoorBottomSeal.Rohr)
                            {
                                commands.Add(new Insert()
                                {
                                    Name = $"{_prefix}-VS-BODENABSCHLUSS-20MM",
                                    Position = new XY
                                    {
                                        X = 0,
                                        Y = -20
                                    },
                                    Rotation = 0,
                                    ScaleX = 1,
                                    ScaleY = 1,
                                });
                            }

                            // The glazing bead is placed so that its top meets y3. For example, y3
                            // = 90 and _glazingBeadHeight 25 put its insertion point at Y 65.
                            commands.Add(new Insert()
                            {
                                Name = glasStopName,
                                Position = new XY
                                {
                                    X = 0,
                                    Y = y3 - _glazingBeadHeight
                                },
                                Rotation = 0,
                                ScaleX = 1,
                                ScaleY = 1,
                            });

                            // Only for the T90 variant, draw the glass reveal outline on the core layer
                            if (grid.FrameVariant == TubularFrameVariant.AluT90)
                            {
                                // The outline goes on layer Core and the layer is switched back to
                                // 0 straight after, so only this polyline lands on Core.
                                commands.Add(new Clayer
                                {
                                    LayerName = "Core"
                                });

                                // An open eight-point polyline in the band from y3-23 to y3-8. It
                                // traces a 5-unit step outside each face of the glass. Example:
                                // reveal depth 30 and GlassThickness 8 give X values -30, -30,
                                // -25, -25, -43, -43, -38, -38.
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = -_glazingOutsideRevealDepth,
                                            Y = y3 - 23,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -_glazingOutsideRevealDepth,
                                            Y = y3 - 8,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -(_glazingOutsideRevealDepth - 5),
                                            Y = y3 - 8,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -(_glazingOutsideRevealDepth - 5),
                                            Y = y3 - 23,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -(_glazingOutsideRevealDepth + GlassThickness + 5),
                                            Y = y3 - 23,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -(_glazingOutsideRevealDepth + GlassThickness + 5),
                                            Y = y3 - 8,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -(_glazingOutsideRevealDepth + GlassThickness),
                                            Y = y3 - 8,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -(_glazingOutsideRevealDepth + GlassThickness),
                                            Y = y3 - 23,
                                            Bulge = 0
                                        },
                                    },
                                });

                                commands.Add(new Clayer
                                {
                                    LayerName = "0"
                                });
                            }

                            // Color 8 applies only to the glass edge polyline below; color 256 is
                            // set again right after it.
                            commands.Add(new Cecolor()
                            {
                                ColorIndex = 8
                            });

                            // An open U shape that outlines the glass edge. It drops from y3+200
                            // down to y3-_glazingOffsetInProfile at the reveal depth, crosses the
                            // GlassThickness, and climbs back to y3+200. That puts the bottom of
                            // the glass _glazingOffsetInProfile below y3.
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>
                                {
                                    new Vertex
                                    {
                                        X = -_glazingOutsideRevealDepth,
                                        Y = y3 + 200,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = -_glazingOutsideRevealDepth,
                                        Y = y3 - _glazingOffsetInProfile,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = -(_glazingOutsideRevealDepth + GlassThickness),
                                        Y = y3 - _glazingOffsetInProfile,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = -(_glazingOutsideRevealDepth + GlassThickness),
                                        Y = y3 + 200,
                                        Bulge = 0
                                    },
                                },
                            });

                            commands.Add(new Cecolor
                            {
                                ColorIndex = 256
                            });

                            commands.Add(new Dimscale()
                            {
                                Scale = 10
                            });

                            // Vertical dimensions depend on the frame variant
                            switch (grid.FrameVariant)
                            {
                                // The T0 variant dimensions on the inner face (X 0): first
                                // from the threshold up to the rail gap, then from the rail gap up
                                // to y3. The labels sit 200 units inward.
                                case TubularFrameVariant.AluT0:
                                    // The first T0 dimension spans from the rail gap height down
                                    // to ThresholdHeight. The second spans from that same gap
                                    // height up to y3, so together the two split the height from
                                    // the threshold to the rail face at the gap.
                                    commands.Add(new Dimvertical
                                    {
                                        StartPoint = new XY
                                        {
                                            X = 0,
                                            Y = y1 + ThresholdHeight + _floorToBottomRailDoor,
                                        },
                                        EndPoint = new XY
                                        {
                                            X = 0,
                                            Y = ThresholdHeight,
                                        },
                                        Location = new XY
                                        {
                                            X = 200,
                                            Y = y1 + ThresholdHeight + _floorToBottomRailDoor,
                                        },
                                        TextOverride = "<>",
                                    });

                                    commands.Add(new Dimvertical
                                    {
                                        StartPoint = new XY
                                        {
                                            X = 0,
                                            Y = y1 + ThresholdHeight + _floorToBottomRailDoor,
                                        },
                                        EndPoint = new XY
                                        {
                                            X = 0,
                                            Y = y3,
                                        },
                                        Location = new XY
                                        {
                                            X = 200,
                                            Y = y1 + ThresholdHeight + _floorToBottomRailDoor,
                                        },
                                        TextOverride = "<>",
                                    });
                                    // Any frame variant other than AluT0 and AluT90 gets no
                                    // vertical door dimensions from this switch, because there is
                                    // no default case.
                                    break;
                                // T90 repeats the two T0 spans on the outer face, X -_frameDepth,
                                // with their labels another 200 units outward. It then adds extra
                                // dimensions on X 0 that depend on the opening direction.
                                case TubularFrameVariant.AluT90:
                                    commands.Add(new Dimvertical
                                    {
                                        StartPoint = new XY
                                        {
                                            X = -_frameDepth,
                                            Y = y1 + ThresholdHeight + _floorToBottomRailDoor,
                                        },
                                        EndPoint = new XY
                                        {
                                            X = -_frameDepth,
                                            Y = ThresholdHeight,
                                        },
                                        Location = new XY
                                        {
                                            X = -(_frameDepth + 200),
                                            Y = y1 + ThresholdHeight + _floorToBottomRailDoor,
                                        },
                                        TextOverride = "<>",
                                    });

                                    commands.Add(new Dimvertical
                                    {
                                        StartPoint = new XY
                                        {
                                            X = -_frameDepth,
                                            Y = y1 + ThresholdHeight + _floorToBottomRailDoor,
                                        },
                                        EndPoint = new XY
                                        {
                                            X = -_frameDepth,
                                            Y = y3,
                                        },
                                        Location = new XY
                                        {
                                            X = -(_frameDepth + 200),
                                            Y = y1 + ThresholdHeight + _floorToBottomRailDoor,
                                        },
                                        TextOverride = "<>",
                                    });

                                    // For outward doors, both dimensions start 8 above the
                                    // threshold. Example: ThresholdHeight 20 makes them start at Y
                                    // 28, with one ending at 20 and the other at y3.
                                    if (OpeningDirection == OpeningDirection.Auswärt)
                                    {
                                        commands.Add(new Dimvertical
                                        {
                                            StartPoint = new XY
                                            {
                                                X = 0,
                                                Y = ThresholdHeight + 8,
                                            },
                                            EndPoint = new XY
                                            {
                                                X = 0,
                                                Y = ThresholdHeight,
                                            },
                                            Location = new XY
                                            {
                                                X = 200,
                                                Y = ThresholdHeight + _floorToBottomRailDoor,
                                            },
                                            TextOverride = "<>",
                                        });

                                        commands.Add(new Dimvertical
                                        {
                                            StartPoint = new XY
                                            {
                                                X = 0,
                                                Y = ThresholdHeight + 8,
                                            },
                                            EndPoint = new XY
                                            {
                                                X = 0,
                                                Y = y3,
                                            },
                                            Location = new XY
                                            {
                                                X = 200,
                                                Y = ThresholdHeight + 8,
                                            },
                                            TextOverride = "<>",
                                        });
                                    }
                                    else
                                    {
                                        // For inward doors a single dimension is drawn, from
                                        // ThresholdHeight to the fixed height Y 18. Its measured
                                        // value depends on how ThresholdHeight compares with 18.
                                        commands.Add(new Dimvertical
                                        {
                                            StartPoint = new XY
                                            {
                                                X = 0,
                                                Y = ThresholdHeight,
                                            },
                                            EndPoint = new XY
                                            {
                                                X = 0,
                                                Y = 18,
                                            },
                                            Location = new XY
                                            {
                                                X = 200,
                                                Y = ThresholdHeight,
                                            },
                                            TextOverride = "<>",
                                        });
                                    }
                                    break;
                            }

                            // This puts DIMSCALE back to 20 after the door dimensions, whichever
                            // variant case ran.
                            commands.Add(new Dimscale()
                            {
                                Scale = 20
                            });

                            // Draw bottom raised rail for the door panel
                            DrawRaisedBottomRail(commands, views, new double[] { 0, 0, y3, 0 });
                            // Only the outward and inward door cases reach this point. They hand
                            // y3 to DrawRaisedBottomRail in the third element of a four-element
                            // array whose other elements are 0. The fixed-panel branch makes the
                            // same call with y2.
                            break;
                    }
                    // This break also ends the door case for opening directions the nested switch
                    // does not handle, so such doors skip all the drawing above.
                    break;
                case TubularFramePart.Seitenteil:
                case TubularFramePart.Grundelement:
                case TubularFramePart.Festelement:
                    // y2 is the top of the fixed frame profile. Example: BottomMargin 0 and
                    // _frameProfileWidth 50 give y2 = 50, and the stubs, the glazing and the
                    // dimension are all placed from it.
                    y2 = y1 + _frameProfileWidth;

                    commands.Add(new Cecolor()
                    {
                        ColorIndex = 9
                    });

                    // These are the same pair of 200-unit face stubs as in the door branch, at X 0
                    // and X -_frameDepth, but they rise from y2 instead of y3.
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex
                            {
                                X = 0,
                                Y = y2,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = 0,
                                Y = y2 + 200,
                                Bulge = 0
                            },
                        },
                    });

                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex
                            {
                                X = -_frameDepth,
                                Y = y2,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = -_frameDepth,
                                Y = y2 + 200,
                                Bulge = 0
                            },
                        },
                    });

                    commands.Add(new Cecolor()
                    {
                        ColorIndex = 256
                    });

                    // Every fixed-type Part uses this one block name; this branch does not read
                    // the frame variant when choosing it.
                    typeText = $"{_prefix}-VS-RAHMEN-FEST";

                    // Unlike the door rail, the fixed frame block is anchored at y1 itself, with
                    // no threshold term added.
                    commands.Add(new Insert()
                    {
                        Name = typeText,
                        Position = new XY
                        {
                            X = 0,
                            Y = y1
                        },
                        Rotation = 0,
                        ScaleX = 1,
                        ScaleY = 1,
                    });

                    // Just as the door bead meets y3, this bead's top meets y2. For example, y2 =
                    // 50 and _glazingBeadHeight 25 give an insertion point at Y 25.
                    commands.Add(new Insert()
                    {
                        Name = glasStopName,
                        Position = new XY
                        {
                            X = 0,
                            Y = y2 - _glazingBeadHeight
                        },
                        Rotation = 0,
                        ScaleX = 1,
                        ScaleY = 1,
                    });

                    // Only for the T90 variant, draw the glass reveal outline on the core layer
                    if (grid.FrameVariant == TubularFrameVariant.AluT90)
                    {
                        commands.Add(new Clayer
                        {
                            LayerName = "Core"
                        });

                        // This is the same eight-point reveal outline used for T90 doors, but its
                        // band is measured from y2: it spans y2-23 to y2-8.
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = -_glazingOutsideRevealDepth,
                                    Y = y2 - 23,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = -_glazingOutsideRevealDepth,
                                    Y = y2 - 8,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = -(_glazingOutsideRevealDepth - 5),
                                    Y = y2 - 8,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = -(_glazingOutsideRevealDepth - 5),
                                    Y = y2 - 23,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = -(_glazingOutsideRevealDepth + GlassThickness + 5),
                                    Y = y2 - 23,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = -(_glazingOutsideRevealDepth + GlassThickness + 5),
                                    Y = y2 - 8,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = -(_glazingOutsideRevealDepth + GlassThickness),
                                    Y = y2 - 8,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = -(_glazingOutsideRevealDepth + GlassThickness),
                                    Y = y2 - 23,
                                    Bulge = 0
                                },
                            },
                        });

                        // The layer goes back to 0, so the glass edge polyline and the later
                        // blocks are not drawn on Core.
                        commands.Add(new Clayer
                        {
                            LayerName = "0"
                        });
                    }

                    commands.Add(new Cecolor()
                    {
                        ColorIndex = 8
                    });

                    // The glass edge U shape bottoms out at y2 - _glazingOffsetInProfile and rises
                    // to y2+200, with the same width arithmetic as the door branch.
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex
                            {
                                X = -_glazingOutsideRevealDepth,
                                Y = y2 + 200,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = -_glazingOutsideRevealDepth,
                                Y = y2 - _glazingOffsetInProfile,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = -(_glazingOutsideRevealDepth + GlassThickness),
                                Y = y2 - _glazingOffsetInProfile,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = -(_glazingOutsideRevealDepth + GlassThickness),
                                Y = y2 + 200,
                                Bulge = 0
                            },
                        },
                    });

                    commands.Add(new Cecolor()
                    {
                        ColorIndex = 256
                    });

                    // Fixed panels get one dimension, from y1 to y2, which measures
                    // _frameProfileWidth. It is drawn on X 0 with its label 200 units inward, and
                    // it is not affected by the frame variant.
                    commands.Add(new Dimscale()
                    {
                        Scale = 10
                    });

                    // Vertical dimension for fixed/static panels
                    commands.Add(new Dimvertical
                    {
                        StartPoint = new XY
                        {
                            X = 0,
                            Y = y1,
                        },
                        EndPoint = new XY
                        {
                            X = 0,
                            Y = y2,
                        },
                        Location = new XY
                        {
                            X = 200,
                            Y = y1,
                        },
                        TextOverride = "<>",
                    });

                    commands.Add(new Dimscale()
                    {
                        Scale = 20
                    });

                    // Draw bottom raised rail for sidepanel/fixed panel
                    DrawRaisedBottomRail(commands, views, new double[] { 0, 0, y2, 0 });
                    // A Part value matched by neither case emits no geometry here. Control still
                    // reaches the sill check and the UCS restore below.
                    break;
            }

            // Draw sill profile insert for the T0 variant
            if (SillProfileHeight > 0 && grid.FrameVariant == TubularFrameVariant.AluT0)
            {
                // This check runs after the Part switch, so any Part can get the sill, even one
                // that drew nothing above. The 30 mm block is inserted at -SillProfileHeight,
                // which puts its insertion point that far below the local origin.
                commands.Add(new Insert()
                {
                    Name = $"{_prefix}-VS-BODENABSCHLUSS-30MM",
                    Position = new XY
                    {
                        X = 0,
                        Y = -SillProfileHeight
                    },
                    Rotation = 0,
                    ScaleX = 1,
                    ScaleY = 1,
                });
            }

            // Restore coordinate system origin
            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = -location.X,
                    Y = -location.Y
                }
            });
        }
    }
}
