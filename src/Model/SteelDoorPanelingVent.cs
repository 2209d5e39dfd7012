/*
 * Produces CAD drafting commands for a rectangular vent set in a steel door panel, in one of three
 * views: a front elevation of slats and frame outlines, a vertical section of repeated blocks, or
 * a horizontal section of lines between two mirrored blocks. Draw appends to the caller's command
 * list between two UCS moves, so every coordinate it emits is relative to location and centred on
 * the vent. Width, Height and Mounting drive all geometry. The two cross sections also read
 * PanelEdge from the SteelDoorPaneling passed as data, and use it to choose block names and line
 * offsets.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using SystemVariables = Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Model;

/// <summary>
/// Holds the vent's size and mounting side as plain mutable state. The setters accept any value,
/// and Draw reads them on every call, so a change shows up in the next drawing.
/// </summary>
public class SteelDoorPanelingVent
{
    /// <summary>
    /// Default width in drawing units. Every view centres the geometry on zero, so 500 spans X from
    /// -250 to 250.
    /// </summary>
    private double _width = 500;
    /// <summary>
    /// Default height. For 420 the front elevation puts its edges at Y -210 and 210, and the slat
    /// and block loops are bounded by those values.
    /// </summary>
    private double _height = 420;
    /// <summary>
    /// Selects which of the two layouts each view draws. In the front elevation and in section BB,
    /// a value matching neither case adds nothing between the UCS moves.
    /// </summary>
    private DoorVentMountingSide _mounting = DoorVentMountingSide.Bandseite;

    public SteelDoorPanelingVent()
    {
    }

    public double Width
    {
        get => _width;
        set => _width = value;
    }

    public double Height
    {
        get => _height;
        set => _height = value;
    }

    public DoorVentMountingSide Mounting
    {
        get => _mounting;
        set => _mounting = value;
    }

    /// <summary>
    /// Only appends commands; nothing is drawn until the caller runs the list. The two cross
    /// sections need data to be the SteelDoorPaneling whose PanelEdge picks between the Dickfalz
    /// values and the others; the front elevation does not read it. A views value other than the
    /// three handled adds only the two UCS moves.
    /// </summary>
    public void Draw(List<Drafting.Command> commands, Views views, XY location, object data)
    {
        // The as cast gives null for any other type. Only the cross-section branches read
        // paneling, so only those views need a SteelDoorPaneling here.
        var paneling = data as SteelDoorPaneling;
        // Four corners of the vent rectangle, filled in only by the front elevation. By the code's
        // own signs, the Top corners sit at negative Y and the Bottom corners at positive Y.
        var xyTopRight = new XY
        {
            X = 0,
            Y = 0,
        };
        var xyTopLeft = new XY
        {
            X = 0,
            Y = 0,
        };
        var xyBottomRight = new XY
        {
            X = 0,
            Y = 0,
        };
        var xyBottomLeft = new XY
        {
            X = 0,
            Y = 0,
        };
        // The same corners pushed outward by dispOffset. They are recomputed for each frame
        // outline the front elevation draws.
        var xyTopRightOffset = new XY
        {
            X = 0,
            Y = 0,
        };
        var xyTopLeftOffset = new XY
        {
            X = 0,
            Y = 0,
        };
        var xyBottomRightOffset = new XY
        {
            X = 0,
            Y = 0,
        };
        var xyBottomLeftOffset = new XY
        {
            X = 0,
            Y = 0,
        };
        // Working values shared by the branches. Some hold quantities other than their names
        // suggest: dispCtrY carries an X position in section AA and in the block placements of
        // section BB.
        var dispStartY = 0.0;
        var dispEndY = 0.0;
        var dispCtrStartX = 0.0;
        var dispCtrEndX = 0.0;
        var dispCtrY = 0.0;
        var dispOffset = 0.0;
        var dispOffsetCtr = 0.0;
        // Block names picked from Mounting and PanelEdge in the cross sections. They keep their
        // empty initial values if Mounting matches neither case.
        var nameEndL = string.Empty;
        var namePatternL = string.Empty;
        var nameEndR = string.Empty;
        var nameHorizontalL = string.Empty;
        var nameHorizontalR = string.Empty;

        // Center line in the horizontal position
        commands.Add(new Ucs
        {
            Option = "move",
            Origin = new XY
            {
                X = location.X,
                Y = location.Y
            }
        });

        // Each case that switches to bright cyan resets the colour to ColorIndex.Unknown before it
        // ends, so later commands in the list do not inherit cyan.
        switch (views)
        {
            // Front elevation: a Width by Height rectangle crossed by horizontal slats and framed
            // by offset outlines, whose count and spacing depend on Mounting.
            case Views.FrontElevation:
                // XY placeholders for panel vent.
                xyTopRight.X = Width * 0.5;
                xyTopRight.Y = -(Height * 0.5);

                xyTopLeft.X = -(Width * 0.5);
                xyTopLeft.Y = xyTopRight.Y;

                xyBottomLeft.X = xyTopLeft.X;
                xyBottomLeft.Y = Height * 0.5;

                xyBottomRight.X = xyTopRight.X;
                xyBottomRight.Y = xyBottomLeft.Y;

                switch (Mounting)
                {
                    case DoorVentMountingSide.Bandseite:
                        // The Bandseite frame sits 37 outside the vent on every side. With the
                        // defaults, the offset corners are (±287, -247) and (±287, 247).
                        dispOffset = 37;

                        // Each offset corner moves away from the centre in both axes, so the signs
                        // follow the quadrant. Right corners add to X and left corners subtract;
                        // Top corners subtract from Y because they lie on the negative side.
                        xyTopRightOffset.X = xyTopRight.X + dispOffset;
                        xyTopRightOffset.Y = xyTopRight.Y - dispOffset;

                        xyTopLeftOffset.X = xyTopLeft.X - dispOffset;
                        xyTopLeftOffset.Y = xyTopLeft.Y - dispOffset;

                        xyBottomLeftOffset.X = xyBottomLeft.X - dispOffset;
                        xyBottomLeftOffset.Y = xyBottomLeft.Y + dispOffset;

                        xyBottomRightOffset.X = xyBottomRight.X + dispOffset;
                        xyBottomRightOffset.Y = xyBottomRight.Y + dispOffset;

                        // The slats, the vent edges and the corner diagonals below are all drawn
                        // while this bright cyan setting is current.
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = (int)ColorIndex.BrightCyan
                        });

                        // The first slat is 8 inside the top edge and the next one is 36 below it.
                        // From then on they are spaced 28 apart. With Height 420 the slats fall at
                        // -202, -166, -138 and so on, up to 198. The last one stays below 210.
                        dispStartY = xyTopLeft.Y + 8;
                        // The first slat is emitted outside the loop because the gap after it is
                        // 36 rather than the loop's 28.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyTopLeft.X, Y = dispStartY, Bulge = 0 },
                                new Vertex { X = xyTopRight.X, Y = dispStartY, Bulge = 0 }
                            }
                        });
                        dispStartY += 36;

                        // The strict < test stops before the far edge, so no slat lands on or past
                        // Y = Height/2. A Height of 44 or less leaves only the first slat.
                        for (; dispStartY < xyBottomLeft.Y; dispStartY += 28)
                        {
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex> {
                                    new Vertex { X = xyTopLeft.X, Y = dispStartY, Bulge = 0 },
                                    new Vertex { X = xyTopRight.X, Y = dispStartY, Bulge = 0 }
                                }
                            });
                        }

                        // Flags 0 keeps this polyline open. Its four vertices give three segments,
                        // and the side from TopLeft back to TopRight is not part of it.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyTopRight.X, Y = xyTopRight.Y, Bulge = 0 },
                                new Vertex { X = xyBottomRight.X, Y = xyBottomRight.Y, Bulge = 0 },
                                new Vertex { X = xyBottomLeft.X, Y = xyBottomLeft.Y, Bulge = 0 },
                                new Vertex { X = xyTopLeft.X, Y = xyTopLeft.Y, Bulge = 0 }
                            },
                        });

                        // One short diagonal per corner joins each vent corner to its offset
                        // corner. With offset 37, each diagonal runs 37 in X and 37 in Y.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyTopRight.X, Y = xyTopRight.Y, Bulge = 0 },
                                new Vertex { X = xyTopRightOffset.X, Y = xyTopRightOffset.Y, Bulge = 0 }
                            },
                        });

                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyBottomRight.X, Y = xyBottomRight.Y, Bulge = 0 },
                                new Vertex { X = xyBottomRightOffset.X, Y = xyBottomRightOffset.Y, Bulge = 0 }
                            },
                        });

                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyBottomLeft.X, Y = xyBottomLeft.Y, Bulge = 0 },
                                new Vertex { X = xyBottomLeftOffset.X, Y = xyBottomLeftOffset.Y, Bulge = 0 }
                            },
                        });

                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyTopLeft.X, Y = xyTopLeft.Y, Bulge = 0 },
                                new Vertex { X = xyTopLeftOffset.X, Y = xyTopLeftOffset.Y, Bulge = 0 }
                            },
                        });

                        // The colour returns to ColorIndex.Unknown before the outer frame, so that
                        // frame is the only Bandseite outline drawn without cyan.
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = (int)ColorIndex.Unknown
                        });

                        // Closed outline through the four offset corners. With the defaults it
                        // measures 574 by 494, that is the vent size plus 2 × 37 each way.
                        commands.Add(new Pline
                        {
                            Flags = (int)PlineFlags.Closed,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyTopRightOffset.X, Y = xyTopRightOffset.Y, Bulge = 0 },
                                new Vertex { X = xyBottomRightOffset.X, Y = xyBottomRightOffset.Y, Bulge = 0 },
                                new Vertex { X = xyBottomLeftOffset.X, Y = xyBottomLeftOffset.Y, Bulge = 0 },
                                new Vertex { X = xyTopLeftOffset.X, Y = xyTopLeftOffset.Y, Bulge = 0 }
                            }
                        });

                        break;
                    // Bandgegenseite draws evenly spaced slats and three nested closed rectangles:
                    // the vent edge, one 11 outside it and one 31 outside it.
                    case DoorVentMountingSide.Bandgegenseite:
                        dispOffset = 31;

                        xyTopRightOffset.X = xyTopRight.X + dispOffset;
                        xyTopRightOffset.Y = xyTopRight.Y - dispOffset;

                        xyTopLeftOffset.X = xyTopLeft.X - dispOffset;
                        xyTopLeftOffset.Y = xyTopLeft.Y - dispOffset;

                        xyBottomLeftOffset.X = xyBottomLeft.X - dispOffset;
                        xyBottomLeftOffset.Y = xyBottomLeft.Y + dispOffset;

                        xyBottomRightOffset.X = xyBottomRight.X + dispOffset;
                        xyBottomRightOffset.Y = xyBottomRight.Y + dispOffset;

                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = (int)ColorIndex.BrightCyan
                        });

                        // The slats use a single 28 spacing starting 20 inside the edge. With
                        // Height 420 they fall at -190, -162 and so on up to 202, fifteen in all.
                        dispStartY = xyTopLeft.Y + 20;

                        for (; dispStartY < xyBottomLeft.Y; dispStartY += 28)
                        {
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex> {
                                    new Vertex { X = xyTopLeft.X, Y = dispStartY, Bulge = 0 },
                                    new Vertex { X = xyTopRight.X, Y = dispStartY, Bulge = 0 }
                                }
                            });
                        }

                        // Unlike in Bandseite, the vent edge here is a closed rectangle, and it is
                        // drawn in cyan.
                        commands.Add(new Pline
                        {
                            Flags = (int)PlineFlags.Closed,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyTopRight.X, Y = xyTopRight.Y, Bulge = 0 },
                                new Vertex { X = xyBottomRight.X, Y = xyBottomRight.Y, Bulge = 0 },
                                new Vertex { X = xyBottomLeft.X, Y = xyBottomLeft.Y, Bulge = 0 },
                                new Vertex { X = xyTopLeft.X, Y = xyTopLeft.Y, Bulge = 0 }
                            },
                        });

                        // Inner box
                        dispOffset = 11;

                        // An offset of 11 gives corners at (±261, ±221) with the defaults, a 522
                        // by 442 box that is still drawn in cyan.
                        xyTopRightOffset.X = xyTopRight.X + dispOffset;
                        xyTopRightOffset.Y = xyTopRight.Y - dispOffset;

                        xyTopLeftOffset.X = xyTopLeft.X - dispOffset;
                        xyTopLeftOffset.Y = xyTopLeft.Y - dispOffset;

                        xyBottomLeftOffset.X = xyBottomLeft.X - dispOffset;
                        xyBottomLeftOffset.Y = xyBottomLeft.Y + dispOffset;

                        xyBottomRightOffset.X = xyBottomRight.X + dispOffset;
                        xyBottomRightOffset.Y = xyBottomRight.Y + dispOffset;

                        commands.Add(new Pline
                        {
                            Flags = (int)PlineFlags.Closed,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyTopRightOffset.X, Y = xyTopRightOffset.Y, Bulge = 0 },
                                new Vertex { X = xyBottomRightOffset.X, Y = xyBottomRightOffset.Y, Bulge = 0 },
                                new Vertex { X = xyBottomLeftOffset.X, Y = xyBottomLeftOffset.Y, Bulge = 0 },
                                new Vertex { X = xyTopLeftOffset.X, Y = xyTopLeftOffset.Y, Bulge = 0 }
                            }
                        });

                        // The colour resets before the outermost box, so only that box is drawn
                        // without cyan.
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = (int)ColorIndex.Unknown
                        });

                        // Ressert
                        dispOffset = 31;

                        // The same corner arithmetic with 31 gives (±281, ±241) with the defaults,
                        // a 562 by 482 box.
                        xyTopRightOffset.X = xyTopRight.X + dispOffset;
                        xyTopRightOffset.Y = xyTopRight.Y - dispOffset;

                        xyTopLeftOffset.X = xyTopLeft.X - dispOffset;
                        xyTopLeftOffset.Y = xyTopLeft.Y - dispOffset;

                        xyBottomLeftOffset.X = xyBottomLeft.X - dispOffset;
                        xyBottomLeftOffset.Y = xyBottomLeft.Y + dispOffset;

                        xyBottomRightOffset.X = xyBottomRight.X + dispOffset;
                        xyBottomRightOffset.Y = xyBottomRight.Y + dispOffset;

                        commands.Add(new Pline
                        {
                            Flags = (int)PlineFlags.Closed,
                            Vertices = new List<Vertex> {
                                new Vertex { X = xyTopRightOffset.X, Y = xyTopRightOffset.Y, Bulge = 0 },
                                new Vertex { X = xyBottomRightOffset.X, Y = xyBottomRightOffset.Y, Bulge = 0 },
                                new Vertex { X = xyBottomLeftOffset.X, Y = xyBottomLeftOffset.Y, Bulge = 0 },
                                new Vertex { X = xyTopLeftOffset.X, Y = xyTopLeftOffset.Y, Bulge = 0 }
                            }
                        });
                        break;
                }
                break;

            // Section AA: a vertical stack of block inserts along X = 0, one end block beyond each
            // vent edge, and one cyan line parallel to the stack.
            case Views.CrossSectionAA:
                // dispEndY is the negative edge and dispStartY the positive one. The pattern loop
                // runs from the first toward the second.
                dispEndY = -(Height * 0.5);
                dispStartY = Height * 0.5;

                switch (Mounting)
                {
                    case DoorVentMountingSide.Bandseite:
                        // nameEndL is inserted at the negative end, namePatternL repeatedly in
                        // between, and nameEndR at the positive end. Each name has a Dickfalz form
                        // and another form, and its suffix follows Mounting.
                        nameEndL = paneling.PanelEdge == DoorPanelEdge.Dickfalz
                            ? "DE-PRE-VS-GITTER_STAHL3-BS"
                            : "DE-PLA-VS-GITTER_STAHL3-BS";
                        namePatternL = paneling.PanelEdge == DoorPanelEdge.Dickfalz
                            ? "DE-PRE-VS-GITTER_STAHL2-BS"
                            : "DE-PLA-VS-GITTER_STAHL2-BS";
                        nameEndR = paneling.PanelEdge == DoorPanelEdge.Dickfalz
                            ? "DE-PRE-VS-GITTER_STAHL1-BS"
                            : "DE-PLA-VS-GITTER_STAHL1-BS";
                        break;
                    case DoorVentMountingSide.Bandgegenseite:
                        nameEndL = paneling.PanelEdge == DoorPanelEdge.Dickfalz
                            ? "DE-PRE-VS-GITTER_STAHL3-BGS"
                            : "DE-PLA-VS-GITTER_STAHL3-BGS";
                        namePatternL = paneling.PanelEdge == DoorPanelEdge.Dickfalz
                            ? "DE-PRE-VS-GITTER_STAHL2-BGS"
                            : "DE-PLA-VS-GITTER_STAHL2-BGS";
                        nameEndR = paneling.PanelEdge == DoorPanelEdge.Dickfalz
                            ? "DE-PRE-VS-GITTER_STAHL1-BGS"
                            : "DE-PLA-VS-GITTER_STAHL1-BGS";
                        break;
                }

                // Both end blocks sit 16 beyond the vent edge, so with Height 420 they go to Y
                // -226 and 226.
                dispOffset = 16;
                dispOffsetCtr = dispEndY - dispOffset;
                commands.Add(new Insert
                {
                    Name = nameEndL,
                    Position = new XY
                    {
                        X = 0,
                        Y = dispOffsetCtr
                    },
                    Rotation = 0,
                    ScaleX = 1,
                    ScaleY = 1
                });

                // Pattern blocks start 56 in from the negative edge and step by 28. The <= test
                // lets the last one land exactly on the positive edge: with Height 420 the blocks
                // sit at -154, -126 and so on up to 210, fourteen inserts. A Height under 56
                // places none.
                dispOffsetCtr = dispEndY + 56;
                for (; dispOffsetCtr <= dispStartY; dispOffsetCtr += 28)
                {
                    commands.Add(new Insert
                    {
                        Name = namePatternL,
                        Position = new XY
                        {
                            X = 0,
                            Y = dispOffsetCtr
                        },
                        Rotation = 0,
                        ScaleX = 1,
                        ScaleY = 1
                    });
                }

                dispOffsetCtr = dispStartY + dispOffset;
                commands.Add(new Insert
                {
                    Name = nameEndR,
                    Position = new XY
                    {
                        X = 0,
                        Y = dispOffsetCtr
                    },
                    Rotation = 0,
                    ScaleX = 1,
                    ScaleY = 1
                });

                commands.Add(new SystemVariables.Cecolor
                {
                    ColorIndex = (int)ColorIndex.BrightCyan
                });

                // dispCtrY holds the line's X position here. It is -34 for Bandseite with Dickfalz
                // and -54 otherwise, and 34 for Bandgegenseite with Dickfalz and 14 otherwise. It
                // stays 0 if Mounting matches neither case.
                switch (Mounting)
                {
                    case DoorVentMountingSide.Bandseite:
                        dispCtrY = paneling.PanelEdge == DoorPanelEdge.Dickfalz ? -34 : -54;

                        break;
                    case DoorVentMountingSide.Bandgegenseite:
                        dispCtrY = paneling.PanelEdge == DoorPanelEdge.Dickfalz ? 34 : 14;
                        break;
                }

                // The cyan line spans exactly the vent height, from -Height/2 to Height/2, without
                // the 16 overhang the end blocks have.
                commands.Add(new Pline
                {
                    Flags = 0,
                    Vertices = new List<Vertex> {
                        new Vertex { X = dispCtrY, Y = dispEndY, Bulge = 0 },
                        new Vertex { X = dispCtrY, Y = dispStartY, Bulge = 0 }
                    }
                });

                commands.Add(new SystemVariables.Cecolor
                {
                    ColorIndex = (int)ColorIndex.Unknown
                });

                break;

            // Section BB: horizontal lines across the full Width, only the first of them cyan,
            // plus one block at each side with the right-hand copy mirrored.
            case Views.CrossSectionBB:
                // The lines run from -Width/2 to Width/2, which is -250 to 250 with the defaults.
                dispCtrStartX = -(Width * 0.5);
                dispCtrEndX = Width * 0.5;
                // This 16 is used only for the block placements, not for the lines.
                dispOffset = 16;

                switch (Mounting)
                {
                    case DoorVentMountingSide.Bandseite:
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = (int)ColorIndex.BrightCyan
                        });

                        // With Dickfalz, the Bandseite lines sit at Y 34 (cyan), -32 and 16. With
                        // any other edge all three shift up by 20, to 54, -12 and 36.
                        dispCtrY = paneling.PanelEdge == DoorPanelEdge.Dickfalz ? 34 : 54;
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex { X = dispCtrStartX, Y = dispCtrY,  Bulge = 0 },
                                new Vertex { X = dispCtrEndX, Y = dispCtrY, Bulge = 0 }
                            }
                        });

                        // Resetting here leaves the second and third lines in ColorIndex.Unknown.
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = (int)ColorIndex.Unknown
                        });

                        dispCtrY = paneling.PanelEdge == DoorPanelEdge.Dickfalz ? -32 : -12;
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex { X = dispCtrStartX, Y = dispCtrY,  Bulge = 0 },
                                new Vertex { X = dispCtrEndX, Y = dispCtrY, Bulge = 0 }
                            }
                        });

                        dispCtrY = paneling.PanelEdge == DoorPanelEdge.Dickfalz ? 16 : 36;
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex { X = dispCtrStartX, Y = dispCtrY,  Bulge = 0 },
                                new Vertex { X = dispCtrEndX, Y = dispCtrY, Bulge = 0 }
                            }
                        });

                        // One block name serves both sides. It varies only by PanelEdge, and its
                        // suffix follows the mounting side.
                        nameHorizontalL = paneling.PanelEdge == DoorPanelEdge.Dickfalz
                            ? "DE-PRE-HS-GITTER_STAHL-BS"
                            : "DE-PLA-HS-GITTER_STAHL-BS";
                        // dispCtrY again holds an X value: the left block goes 16 outside the vent
                        // edge, at -266 with the defaults.
                        dispCtrY = dispCtrStartX - dispOffset;
                        commands.Add(new Insert
                        {
                            Name = nameHorizontalL,
                            Position = new XY
                            {
                                X = dispCtrY,
                                Y = 0
                            },
                            Rotation = 0,
                            ScaleX = 1,
                            ScaleY = 1
                        });
                        // Both sides insert the same block. The ScaleX of -1 on the right-hand
                        // insert mirrors it about its insertion point, which is 266 with the
                        // defaults.
                        nameHorizontalR = nameHorizontalL;

                        dispCtrY = dispCtrEndX + dispOffset;
                        commands.Add(new Insert
                        {
                            Name = nameHorizontalR,
                            Position = new XY
                            {
                                X = dispCtrY,
                                Y = 0
                            },
                            Rotation = 0,
                            ScaleX = -1,
                            ScaleY = 1
                        });

                        break;
                    // With Dickfalz, Bandgegenseite mirrors the Bandseite positions about Y = 0,
                    // giving cyan -34 and plain lines at 32 and -16. With any other edge all three
                    // again shift up by 20, to -14, 52 and 4.
                    case DoorVentMountingSide.Bandgegenseite:
                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = (int)ColorIndex.BrightCyan
                        });

                        dispCtrY = paneling.PanelEdge == DoorPanelEdge.Dickfalz ? -34 : -14;
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex { X = dispCtrStartX, Y = dispCtrY,  Bulge = 0 },
                                new Vertex { X = dispCtrEndX, Y = dispCtrY, Bulge = 0 }
                            }
                        });

                        commands.Add(new SystemVariables.Cecolor
                        {
                            ColorIndex = (int)ColorIndex.Unknown
                        });

                        dispCtrY = paneling.PanelEdge == DoorPanelEdge.Dickfalz ? 32 : 52;
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex { X = dispCtrStartX, Y = dispCtrY,  Bulge = 0 },
                                new Vertex { X = dispCtrEndX, Y = dispCtrY, Bulge = 0 }
                            }
                        });

                        dispCtrY = paneling.PanelEdge == DoorPanelEdge.Dickfalz ? -16 : 4;
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex { X = dispCtrStartX, Y = dispCtrY,  Bulge = 0 },
                                new Vertex { X = dispCtrEndX, Y = dispCtrY, Bulge = 0 }
                            }
                        });

                        nameHorizontalL = paneling.PanelEdge == DoorPanelEdge.Dickfalz
                            ? "DE-PRE-HS-GITTER_STAHL-BGS"
                            : "DE-PLA-HS-GITTER_STAHL-BGS";
                        // Same placement as in Bandseite: 16 outside each vent edge, with the
                        // right-hand copy mirrored.
                        dispCtrY = dispCtrStartX - dispOffset;
                        commands.Add(new Insert
                        {
                            Name = nameHorizontalL,
                            Position = new XY
                            {
                                X = dispCtrY,
                                Y = 0
                            },
                            Rotation = 0,
                            ScaleX = 1,
                            ScaleY = 1
                        });
                        nameHorizontalR = nameHorizontalL;

                        dispCtrY = dispCtrEndX + dispOffset;
                        commands.Add(new Insert
                        {
                            Name = nameHorizontalR,
                            Position = new XY
                            {
                                X = dispCtrY,
                                Y = 0
                            },
                            Rotation = 0,
                            ScaleX = -1,
                            ScaleY = 1
                        });

                        break;
                }

                // Every path through the switch reaches the closing move by the negated location,
                // so the UCS shift made at the start is undone.
                break;
        }

        // Back to drawing position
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
