/*
 * Turns one garage door's frame settings into a list of drafting commands for a front elevation or
 * for one of two cross sections. Draw reads the door's construction and paneling from the object
 * passed as data, derives a few Y positions from the frame height, and then emits polylines,
 * dimensions and block inserts for the chosen view. The helpers DrawHeader, DrawSill and DrawJamb
 * each insert one block, whose name they choose from the opening direction and ThermallySeparated.
 * Each drawing routine wraps its output in a pair of UCS moves, one to its location and one back
 * by the negated location, so commands can use local coordinates. Only the Blockzarge frame kind
 * produces lines, dimensions or non-empty block names.
 */
using System;
using System.Collections.Generic;

namespace Telderel.CAD.Model
{
    // Model Class for converted JSON
    [Serializable]
    public class HingedGarageDoorFrame
    {
        /// <summary>
        /// Width default of 2400; every X extent of the front view and of section BB derives from
        /// it, e.g. the outer outline runs from -20 to width + 20, which is 2420 by default.
        /// </summary>
        private double _coordinatingSizeWidth=2400.0;
        public double CoordinatingSizeWidth
        {
            get { return _coordinatingSizeWidth; }
            set { _coordinatingSizeWidth = value; }
        }
        /// <summary>
        /// Height default of 2100; it feeds the derived positions in Draw, e.g. y3 = height - 184 =
        /// 1916 by default, and the top of the outer outline at height + 20.
        /// </summary>
        private double _coordinatingSizeHeight = 2100.0;
        public double CoordinatingSizeHeight
        {
            get { return _coordinatingSizeHeight; }
            set { _coordinatingSizeHeight = value; }
        }

        /// <summary>
        /// Read only when Installation is InÖffnung, where it becomes y4, the outer end of the side
        /// dimensions in section BB.
        /// </summary>
        private double _jointClearanceHingeSide=25.0;
        public double JointClearanceHingeSide
        {
            get { return _jointClearanceHingeSide; }
            set { _jointClearanceHingeSide = value; }
        }

        /// <summary>
        /// Read only in section AA for an InÖffnung installation, where the upper dimension ends at
        /// height + this value, i.e. 2125 with the defaults.
        /// </summary>
        private double _jointClearanceHeader=25.0;
        public double JointClearanceHeader
        {
            get { return _jointClearanceHeader; }
            set { _jointClearanceHeader = value; }
        }
        
        /// <summary>
        /// Copied into y5 by Draw; bottom edges of the front view and the start of the
        /// clear-opening dimensions sit at -y5, so the default of zero keeps them on Y = 0 and a
        /// positive value pushes them below it.
        /// </summary>
        private double _jointClearanceSill=0;
        public double JointClearanceSill
        {
            get { return _jointClearanceSill; }
            set { _jointClearanceSill = value; }
        }

        /// <summary>
        /// StringEnumConverter makes Newtonsoft.Json write and read this enum by member name
        /// instead of by its numeric value.
        /// </summary>
        private DoorInstallation _installation= DoorInstallation.InÖffnung;
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorInstallation Installation
        {
            get { return _installation; }
            set { _installation = value; }
        }

        /// <summary>
        /// Every drawing branch tests for Blockzarge; with any other kind, Draw emits only the UCS
        /// moves and the helper inserts with an empty block name.
        /// </summary>
        private FrameKind _frameKind= FrameKind.Blockzarge;
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameKind FrameKind
        {
            get { return _frameKind; }
            set { _frameKind = value; }
        }
        
        /// <summary>
        /// Switches each helper between its two block-name variants; it has no effect on the lines
        /// or dimensions Draw produces.
        /// </summary>
        private bool _thermallySeparated = false;
        public bool ThermallySeparated
        {
            get { return _thermallySeparated; }
            set { _thermallySeparated = value; }
        }
        
        
        /// <summary>
        /// Appends commands for one view to the caller's list, which it only ever adds to. The
        /// location shift comes first and its reversal last, so anything the caller appends
        /// afterwards is back in the caller's coordinates; cross sections call the helpers in
        /// between, which nest their own paired shifts inside this one.
        /// </summary>
        public void Draw(List<Drafting.Command> commands, Cabinet.Views views, Drafting.XY location, Object data)
        {
            // The data argument has to be a HingedGarageDoor: for any other object the as-cast
            // yields null and the next line throws a NullReferenceException.
            HingedGarageDoor door=data as HingedGarageDoor;
            HingedGarageDoorConstruction construction = door.Construction;
            HingedGarageDoorPaneling paneling = door.Paneling;
            // These locals stay zero unless the frame is a Blockzarge; x1 and yv are later reused
            // as dimension coordinates, so their meaning changes between the front view and the
            // sections.
            double x1 = 0;
            double y2 = 0;
            double y3 = 0;
            double y4 = 0;
            double y5 = 0;
            double yv = 0;
            // Starts as the bare measured-value token so that the BB side dimensions show only the
            // measurement unless the installation case below prefixes it.
            string dimensionText = "<>";

            // get y-coordinates
            if (FrameKind == FrameKind.Blockzarge)
            {
                // With the default height this gives y2 = 231 and y3 = 2100 - 184 = 1916; the
                // front-view fins are broken around these two heights.
                y2 = 184 + 47;
                y3 = CoordinatingSizeHeight - 184;
            }
            // The third break height: centred between y2 and y3 gives (231 + 1916) / 2 = 1073.5
            // with the defaults, otherwise 150 below y3, i.e. 1766. For a non-Blockzarge frame it
            // comes out as 0 or -150, but nothing draws with it then.
            yv=paneling.MiddleHingeCentered ? (y2 + y3) * 0.5 : y3 - 150;

            // jump to hinges
            if (FrameKind == FrameKind.Blockzarge)
            {
                // y4 is the outward reach of the BB side dimensions; an Installation value not
                // listed here leaves it at zero.
                switch (Installation)
                {
                    case DoorInstallation.InÖffnung:
                        y4 = JointClearanceHingeSide;
                        break;
                    case DoorInstallation.HinterÖffnung:
                        // For example, a MinFrameToWallDistance of 50 gives y4 = 70, so the side
                        // dimension from the frame edge at -20 to -70 measures exactly that
                        // distance of 50.
                        y4 = 20 + construction.MinFrameToWallDistance;
                        break;
                }
            }
            
            // jump to sill
            y5 = JointClearanceSill;

            // Shifts the coordinate origin to the caller's location; all coordinates up to the
            // reverse shift at the end are relative to it.
            commands.Add(
                new Drafting.Ucs()
                {
                    Option = "move",
                    Origin = new Drafting.XY 
                    { 
                        X = location.X, 
                        Y = location.Y, 
                    }
                }); ;

            // Views not listed reach the default branch, which leaves only the two origin shifts
            // in the list.
            switch (views)
            {
                case Cabinet.Views.FrontElevation:
                    // An empty line type means the current line type is left as it is for the
                    // outline.
                    string lineType = string.Empty;

                    if (FrameKind == FrameKind.Blockzarge)
                    {
                        if (Installation == DoorInstallation.HinterÖffnung)
                        {
                            lineType = "HIDDEN";
                        }

                        if (lineType != string.Empty)
                        {
                            commands.Add(new Drafting.SystemVariables.Celtype
                            {
                                LineTypeName = lineType,
                            });
                        }
                        
                        // Outer outline, left open at the bottom: with defaults and y5 = 0 it runs
                        // from (0, 0) out to (-20, 0), up to (-20, 2120), across to (2420, 2120),
                        // down to (2420, 0) and back in to (2400, 0).
                        commands.Add(new Drafting.Pline 
                        {
                            Flags = 0,
                            Vertices = new List<Drafting.Vertex>
                            {
                                new Drafting.Vertex { X = 0, Y = -y5, Bulge = 0 },
                                new Drafting.Vertex { X = -20, Y = -y5, Bulge = 0 },
                                new Drafting.Vertex { X = -20, Y = -y5 + CoordinatingSizeHeight + 20, Bulge = 0 },
                                new Drafting.Vertex { X = CoordinatingSizeWidth + 20, Y = -y5 + CoordinatingSizeHeight + 20, Bulge = 0 },
                                new Drafting.Vertex { X = CoordinatingSizeWidth + 20, Y = -y5, Bulge = 0 },
                                new Drafting.Vertex { X = CoordinatingSizeWidth, Y = -y5, Bulge = 0 },
                            }
                        });
                        // Emitted after the outline whether or not a line type was set, so
                        // everything drawn after it uses the layer's line type again.
                        commands.Add(new Drafting.SystemVariables.Celtype
                        {
                            LineTypeName = "ByLayer",
                        });
                    }
                    // fins
                    if (FrameKind == FrameKind.Blockzarge)
                    {
                        // Inner profile of the frame; an outward opening draws it at an inset of
                        // 28 with gaps, an inward opening at an inset of 52 without gaps.
                        switch (paneling.OpeningDirection)
                        {
                            case OpeningDirection.Auswärt:
                                // Left foot: from the sill along to X = 28 and up to y2 - 69,
                                // which is 162 with the defaults.
                                commands.Add(new Drafting.Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Drafting.Vertex>
                                    {
                                        new Drafting.Vertex { X = 0, Y = -y5, Bulge = 0 },
                                        new Drafting.Vertex { X = 28, Y = -y5, Bulge = 0 },
                                        new Drafting.Vertex { X = 28, Y = y2 - 69 , Bulge = 0 },
                                    }
                                });
                                // With exactly three hinges the left side gets an extra gap around
                                // yv; any other HingeCount, including two or four, takes the
                                // single-segment branch.
                                if (paneling.HingeCount == 3)
                                {
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = 28, Y = y2 + 69, Bulge = 0 },
                                            new Drafting.Vertex { X = 28, Y = yv - 69 , Bulge = 0 },
                                        }
                                    });
                                    // The gap around yv runs from yv - 69 to yv + 27, 96 high,
                                    // e.g. 1004.5 to 1100.5 for a centred middle position with the
                                    // defaults.
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = 28, Y = yv + 27, Bulge = 0 },
                                            new Drafting.Vertex { X = 28, Y = y3 - 69 , Bulge = 0 },
                                        }
                                    });
                                }
                                else
                                {
                                    // One segment from y2 + 69 to y3 - 69, i.e. 300 to 1847 with
                                    // the defaults, leaving gaps of 138 around y2 and 96 around
                                    // y3.
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                            {
                                                new Drafting.Vertex { X = 28, Y = y2 + 69, Bulge = 0 },
                                                new Drafting.Vertex { X = 28, Y = y3 - 69 , Bulge = 0 },
                                            }
                                    });
                                }
                                // Top run: up the left side from y3 + 27 (1943), across at height
                                // - 28 (2072) to width - 28 (2372), and down the right side to y3
                                // + 27 again.
                                commands.Add(new Drafting.Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = 28, Y = y3+27, Bulge = 0 },
                                            new Drafting.Vertex { X = 28, Y = CoordinatingSizeHeight - 28.0, Bulge = 0 },
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = CoordinatingSizeHeight - 28.0, Bulge = 0 },
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = y3+27, Bulge = 0 },
                                        }
                                });
                                // The right side repeats the left side's gaps at X = width - 28,
                                // drawn from top to bottom.
                                if (paneling.HingeCount == 3)
                                {
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = y3-69, Bulge = 0 },
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = yv + 27 , Bulge = 0 },
                                        }
                                    });
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = yv - 69, Bulge = 0 },
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = y2+69, Bulge = 0 },
                                        }
                                    });
                                }
                                else
                                {
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = y3-69, Bulge = 0 },
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = y2+69, Bulge = 0 },
                                        }
                                    });
                                }
                                // Right foot mirrors the left one, closing at (width, -y5) where
                                // the outer outline also ends.
                                commands.Add(new Drafting.Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Drafting.Vertex>
                                    {
                                        new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = y2-69, Bulge = 0 },
                                        new Drafting.Vertex { X = CoordinatingSizeWidth-28, Y = -y5, Bulge = 0 },
                                        new Drafting.Vertex { X = CoordinatingSizeWidth, Y = -y5, Bulge = 0 },
                                    }
                                });
                                break;
                            case OpeningDirection.Einwärt:
                                // Single inset profile: with defaults from (0, 0) in to X = 52, up
                                // to 2048, across to 2348 and back down to the sill.
                                commands.Add(new Drafting.Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Drafting.Vertex>
                                    {
                                        new Drafting.Vertex { X = 0, Y = -y5, Bulge = 0 },
                                        new Drafting.Vertex { X = 52, Y = -y5, Bulge = 0 },
                                        new Drafting.Vertex { X = 52, Y = -y5 + CoordinatingSizeHeight - 52.0, Bulge = 0 },
                                        new Drafting.Vertex { X = CoordinatingSizeWidth - 52.0, Y = -y5+ CoordinatingSizeHeight - 52.0, Bulge = 0 },
                                        new Drafting.Vertex { X = CoordinatingSizeWidth-52.0, Y = -y5, Bulge = 0 },
                                        new Drafting.Vertex { X = CoordinatingSizeWidth, Y = -y5, Bulge = 0 },
                                    }
                                });
                                break;
                        }
                        
                    }
                    // form header-attached (center door opening)
                    if (FrameKind == FrameKind.Blockzarge)
                    {
                        // The diagonals from the inner top corners to the outer ones are drawn
                        // only for an InÖffnung installation.
                        if (Installation == DoorInstallation.InÖffnung)
                        {
                            switch (paneling.OpeningDirection)
                            {
                                case OpeningDirection.Einwärt:
                                    // Joins the inner corner (52, 2048) to the outer corner (-20,
                                    // 2120) with the defaults, and mirrors it on the right at
                                    // (2348, 2048) to (2420, 2120).
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = 52, Y = CoordinatingSizeHeight - 52.0, Bulge = 0 },
                                            new Drafting.Vertex { X = -20, Y = CoordinatingSizeHeight + 20, Bulge = 0 },
                                        }
                                    });
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-52.0, Y = CoordinatingSizeHeight - 52.0, Bulge = 0 },
                                            new Drafting.Vertex { X = CoordinatingSizeWidth+20, Y = CoordinatingSizeHeight + 20, Bulge = 0 },
                                        }
                                    });
                                    break;
                                case OpeningDirection.Auswärt:
                                    // Same diagonals for the 28 inset, e.g. (28, 2072) to (-20,
                                    // 2120) on the left with the defaults.
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = 28, Y = CoordinatingSizeHeight - 28, Bulge = 0 },
                                            new Drafting.Vertex { X = -20, Y = CoordinatingSizeHeight + 20, Bulge = 0 },
                                        }
                                    });
                                    commands.Add(new Drafting.Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Drafting.Vertex>
                                        {
                                            new Drafting.Vertex { X = CoordinatingSizeWidth-28.0, Y = CoordinatingSizeHeight - 28.0, Bulge = 0 },
                                            new Drafting.Vertex { X = CoordinatingSizeWidth+20, Y = CoordinatingSizeHeight + 20, Bulge = 0 },
                                        }
                                    });
                                    break;
                            }
                        }
                    }
                    break;
                // Vertical dimensions in this section are positioned by x1 as the X of the
                // measured points and by yv as the X of the dimension line.
                case Cabinet.Views.CrossSectionAA:
                    // dimensions
                    if (FrameKind == FrameKind.Blockzarge)
                    {
                        switch (Installation)
                        {
                            case DoorInstallation.HinterÖffnung:
                                switch (paneling.OpeningDirection)
                                {
                                    case OpeningDirection.Auswärt:
                                        // Dimension line at X = 425; the first dimension measures
                                        // the frame height from 0 to height + 20, i.e. 2120 with
                                        // the defaults.
                                        x1 = 70;
                                        yv = 425.0;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = 0 },
                                            EndPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight + 20 },
                                            Location = new Drafting.XY { X = yv, Y = 0 },
                                            TextOverride = Properties.Resources.FrameDimensionAbbr + " " + "<>",
                                        });
                                        // Measures from the frame top up to -y5 +
                                        // WallOpeningHeight + 20 + MinFrameToCeilingDistance, with
                                        // its end point pushed out to X = 550, and labels it as a
                                        // minimum.
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight + 20 },
                                            EndPoint = new Drafting.XY { X = yv + 125, Y = -y5 + construction.WallOpeningHeight + 20 + construction.MinFrameToCeilingDistance },
                                            Location = new Drafting.XY { X = yv, Y = CoordinatingSizeHeight + 20 },
                                            TextOverride = "min.<>"
                                        });
                                        // The clear-opening dimension moves inward to X = 300 and
                                        // spans from -y5 to height - 52, i.e. 2048 with y5 = 0.
                                        yv = 300.0;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = -y5 },
                                            EndPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight - 52},
                                            Location = new Drafting.XY { X = yv, Y = 0 },
                                            TextOverride = Properties.Resources.ClearOpeningAbbr + " " + "<>",
                                        }); ;

                                        break;
                                    // Inward opening behind the opening: the first two dimensions
                                    // match the outward case, only the clear opening moves.
                                    case OpeningDirection.Einwärt:
                                        x1 = 70;
                                        yv = 425.0;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = 0 },
                                            EndPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight + 20 },
                                            Location = new Drafting.XY { X = yv, Y = 0 },
                                            TextOverride = Properties.Resources.FrameDimensionAbbr + " " + "<>",
                                        }); ;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight + 20 },
                                            EndPoint = new Drafting.XY { X = yv + 125, Y = -y5 + construction.WallOpeningHeight + 20 + construction.MinFrameToCeilingDistance },
                                            Location = new Drafting.XY { X = yv, Y = CoordinatingSizeHeight + 20 },
                                            TextOverride = "min."+"<>",
                                        }); ;
                                        // The clear opening is now measured at X = 0 and placed on
                                        // the opposite side at X = -300.
                                        x1 = 0;
                                        yv = -300.0;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = -y5 },
                                            EndPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight - 52.0 },
                                            Location = new Drafting.XY { X = yv, Y = 0 },
                                            TextOverride = Properties.Resources.ClearOpeningAbbr + " " + "<>",
                                        }); ;
                                        break;
                                }
                                break;
                            case DoorInstallation.InÖffnung:
                                switch (paneling.OpeningDirection)
                                {
                                    case OpeningDirection.Auswärt:
                                        // Outward opening inside the opening: same frame-height
                                        // dimension at X = 425 as above.
                                        x1 = 70;
                                        yv = 425.0;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = 0 },
                                            EndPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight + 20 },
                                            Location = new Drafting.XY { X = yv, Y = 0 },
                                            TextOverride = Properties.Resources.FrameDimensionAbbr + " " + "<>",
                                        }); ;
                                        // Measures the header clearance, from height + 20 to
                                        // height + JointClearanceHeader, shown as a plain
                                        // measurement.
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight + 20 },
                                            EndPoint = new Drafting.XY { X = yv + 125, Y = CoordinatingSizeHeight+JointClearanceHeader},
                                            Location = new Drafting.XY { X = yv, Y = CoordinatingSizeHeight + 20 },
                                            TextOverride = "<>",
                                        }); ;
                                        // Clear opening at X = 300, spanning -y5 to height - 52.
                                        yv = 300.0;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = -y5 },
                                            EndPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight - 52.0 },
                                            Location = new Drafting.XY { X = yv, Y = 0 },
                                            TextOverride = Properties.Resources.ClearOpeningAbbr + " " + "<>",
                                        }); ;
                                        break;
                                    case OpeningDirection.Einwärt:
                                        // Inward opening inside the opening: all three dimensions
                                        // sit on the negative X side, at -425 and -300.
                                        x1 = 0;
                                        yv = -425.0;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = 0 },
                                            EndPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight + 20 },
                                            Location = new Drafting.XY { X = yv, Y = 0 },
                                            TextOverride = Properties.Resources.FrameDimensionAbbr + " " + "<>",
                                        }); ;
                                        // End X is yv - 125 = -550, the mirror of the +550 used on
                                        // the positive side.
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight + 20 },
                                            EndPoint = new Drafting.XY { X = yv - 125, Y = CoordinatingSizeHeight+JointClearanceHeader},
                                            Location = new Drafting.XY { X = yv, Y = CoordinatingSizeHeight + 20 },
                                            TextOverride = "<>",
                                        }); ;
                                        // Clear opening placed at X = -300, measured from -y5 to
                                        // height - 52.
                                        yv = -300.0;
                                        commands.Add(new Drafting.Dimvertical
                                        {
                                            StartPoint = new Drafting.XY { X = x1, Y = -y5 },
                                            EndPoint = new Drafting.XY { X = x1, Y = CoordinatingSizeHeight - 52.0 },
                                            Location = new Drafting.XY { X = yv, Y = 0 },
                                            TextOverride = Properties.Resources.ClearOpeningAbbr + " " + "<>",
                                        }); ;
                                        break;
                                }
                                break;
                        }
                    }
                    
                    
                    // Elevation detail
                    DrawHeader(commands, views,
                            new Telderel.CAD.Drafting.XY { X = 0, Y = CoordinatingSizeHeight },
                            data);
                    // These two helper calls run for every frame kind; the header block is
                    // inserted at (0, height) and the sill block at the local origin, each inside
                    // its own pair of shifts.
                    DrawSill(commands, views,
                        new Telderel.CAD.Drafting.XY { X = 0, Y = 0 }, data);
                    break;
                case Cabinet.Views.CrossSectionBB:
                    // Horizontal dimensions in this section use x1 as the Y of the measured points
                    // and yv as the Y of the dimension line.
                    if (FrameKind == FrameKind.Blockzarge)
                    {
                        x1 = 70;
                        yv = 600.0;
                        // Frame width from -20 to width + 20, i.e. 2440 with the defaults, on a
                        // line at Y = 600.
                        commands.Add(new Drafting.Dimhorizontal
                        {
                            StartPoint = new Drafting.XY { X = -20, Y = x1 },
                            EndPoint = new Drafting.XY { X = CoordinatingSizeWidth+20, Y = x1 },
                            Location = new Drafting.XY { X = -20, Y = yv },
                            TextOverride = Properties.Resources.FrameDimensionAbbr + " " + "<>"
                        });

                        // An Installation value not listed keeps the bare measurement text.
                        switch (Installation)
                        {
                            case DoorInstallation.InÖffnung:
                                dimensionText= "<>";
                                break;
                            case DoorInstallation.HinterÖffnung:
                                dimensionText = "min."+"<>";
                                break;
                        }
                        // Left side dimension from the frame edge at -20 to -y4, at Y = 725; with
                        // InÖffnung and the default clearance of 25 it measures 5.
                        commands.Add(new Drafting.Dimhorizontal
                        {
                            StartPoint = new Drafting.XY { X = -20, Y = x1 },
                            EndPoint = new Drafting.XY { X = -y4, Y = yv + 125 },
                            Location = new Drafting.XY { X = -20, Y = yv },
                            TextOverride = dimensionText
                        });
                        // Mirror of the left side dimension, from width + 20 to width + y4.
                        commands.Add(new Drafting.Dimhorizontal
                        {
                            StartPoint = new Drafting.XY { X = CoordinatingSizeWidth+20, Y = x1 },
                            EndPoint = new Drafting.XY { X = CoordinatingSizeWidth + y4, Y = yv + 125 },
                            Location = new Drafting.XY { X = CoordinatingSizeWidth+20, Y = yv },
                            TextOverride = dimensionText
                        });
                        // Only the Y of the measured points differs: 200 for inward opening, 70
                        // for outward; the dimension line stays at Y = 350.
                        switch (paneling.OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                x1 = 200;
                                yv = 350.0;
                                break;
                            case OpeningDirection.Auswärt:
                                x1 = 70;
                                yv = 350.0;
                                break;
                        }
                        // Clear opening from 110 to width - 110, i.e. 2180 with the defaults.
                        commands.Add(new Drafting.Dimhorizontal
                        {
                            StartPoint = new Drafting.XY { X = 110, Y = x1 },
                            EndPoint = new Drafting.XY { X = CoordinatingSizeWidth-110, Y = x1 },
                            Location = new Drafting.XY { X = 110, Y = yv },
                            TextOverride = Properties.Resources.ClearOpeningAbbr + " " + "<>"
                        });
                    }

                    // Left jamb at the local origin with a positive X scale.
                    DrawJamb(Detail.Links, commands, views,
                            new Telderel.CAD.Drafting.XY { X = 0, Y = 0 },
                            data);
                    // Right jamb at X = width; the Rechts detail mirrors the same block along X.
                    DrawJamb(Detail.Rechts, commands, views,
                            new Telderel.CAD.Drafting.XY { X = CoordinatingSizeWidth, Y = 0 },
                            data);
                    break;
                default:
                    /* nop */
                    break;
            }

            // Reverses the opening shift so that the caller's later commands are not offset by
            // location.
            commands.Add(
                new Drafting.Ucs()
                {
                    Option = "move",
                    Origin = new Drafting.XY
                    {
                        X = -location.X,
                        Y = -location.Y,
                    }
                });
        }

        /// <summary>
        /// Inserts the header block for section AA at the given location, wrapped in its own pair
        /// of origin shifts.
        /// </summary>
        void DrawHeader(List<Drafting.Command> commands,
            Cabinet.Views views, Telderel.CAD.Drafting.XY location, Object data)
        {
            // Same precondition as in Draw: data has to be a HingedGarageDoor, or this line
            // throws.
            HingedGarageDoorPaneling paneling = (data as HingedGarageDoor).Paneling;

            commands.Add(
                new Drafting.Ucs()
                {
                    Option = "move",
                    Origin = new Drafting.XY
                    {
                        X = location.X,
                        Y = location.Y,
                    }
                }); ;

            string blockName = string.Empty;

            // The name stays empty unless the frame is a Blockzarge and the opening direction is
            // one of the two listed.
            if (FrameKind == FrameKind.Blockzarge)
            {
                switch (paneling.OpeningDirection)
                {
                    case OpeningDirection.Einwärt:
                        blockName = ThermallySeparated ? "DE-DP700-VS-BLZ-THER-EIN" : "DE-DP700-VS-BLZ-STND-EIN";
                        break;
                    case OpeningDirection.Auswärt:
                        blockName = ThermallySeparated ? "DE-DP700-VS-BLZ-THER-AUS" : "DE-DP700-VS-BLZ-STND-AUS";
                        break;
                }
            }

            // Inserted at the shifted origin, unrotated and unscaled, so its placement comes only
            // from the surrounding shifts.
            commands.Add(
                new Telderel.CAD.Drafting.Insert()
                {
                    Name = blockName,
                    Position = new Telderel.CAD.Drafting.XY { X = 0, Y = 0 },
                    Rotation = 0,
                    ScaleX = 1,
                    ScaleY = 1
                }); ;

            commands.Add(
                new Drafting.Ucs()
                {
                    Option = "move",
                    Origin = new Drafting.XY
                    {
                        X = -location.X,
                        Y = -location.Y,
                    }
                });
        }

        /// <summary>
        /// Inserts the sill block for section AA at the given location; same structure as
        /// DrawHeader.
        /// </summary>
        void DrawSill(List<Drafting.Command> commands,
            Cabinet.Views views, Telderel.CAD.Drafting.XY location, Object data)
        {
            HingedGarageDoorPaneling paneling = (data as HingedGarageDoor).Paneling;

            commands.Add(
                new Drafting.Ucs()
                {
                    Option = "move",
                    Origin = new Drafting.XY
                    {
                        X = location.X,
                        Y = location.Y,
                    }
                }); ;

            string blockName = string.Empty;

            // Selected exactly like the header names, with a "-SCHWELLE" suffix on each.
            if (FrameKind == FrameKind.Blockzarge)
            {
                switch (paneling.OpeningDirection)
                {
                    case OpeningDirection.Einwärt:
                        blockName = ThermallySeparated ? "DE-DP700-VS-BLZ-THER-EIN-SCHWELLE" : "DE-DP700-VS-BLZ-STND-EIN-SCHWELLE";
                        break;
                    case OpeningDirection.Auswärt:
                        blockName = ThermallySeparated ? "DE-DP700-VS-BLZ-THER-AUS-SCHWELLE" : "DE-DP700-VS-BLZ-STND-AUS-SCHWELLE";
                        break;
                }
            }

            commands.Add(
                new Telderel.CAD.Drafting.Insert()
                {
                    Name = blockName,
                    Position = new Telderel.CAD.Drafting.XY { X = 0, Y = 0 },
                    Rotation = 0,
                    ScaleX = 1,
                    ScaleY = 1
                }); ;

            commands.Add(
                new Drafting.Ucs()
                {
                    Option = "move",
                    Origin = new Drafting.XY
                    {
                        X = -location.X,
                        Y = -location.Y,
                    }
                });
        }

        /// <summary>
        /// Which jamb DrawJamb draws; only Links and Rechts change its output.
        /// </summary>
        enum Detail
        {
            Unbekannt,
            Links,
            Rechts,
            Top,
            Bottom
        }

        /// <summary>
        /// Inserts a jamb block for section BB at the given location, mirroring it along X for the
        /// Rechts detail.
        /// </summary>
        void DrawJamb(Detail detail, List<Drafting.Command> commands,
            Cabinet.Views views, Telderel.CAD.Drafting.XY location, Object data)
        {
            HingedGarageDoor door = data as HingedGarageDoor;
            HingedGarageDoorConstruction construction = door.Construction;
            HingedGarageDoorPaneling paneling = door.Paneling;

            commands.Add(
                new Drafting.Ucs()
                {
                    Option = "move",
                    Origin = new Drafting.XY
                    {
                        X = location.X,
                        Y = location.Y,
                    }
                }); ;

            string blockName = string.Empty;
            double xscale = 1;
            // Links keeps the block as drawn and Rechts flips it with an X scale of -1; Top,
            // Unbekannt and Bottom, via default, leave the scale at 1.
            switch (detail)
            {
                case Detail.Links:
                    xscale = 1;
                    break;
                case Detail.Rechts:
                    xscale = -1;
                    break;
                case Detail.Top:
                case Detail.Unbekannt:
                default:
                    /* nop */
                    break;

            }

            // Chosen the same way as in DrawHeader and DrawSill, from a separate set of names.
            if (FrameKind == FrameKind.Blockzarge)
            {
                switch (paneling.OpeningDirection)
                {
                    case OpeningDirection.Einwärt:
                        blockName = ThermallySeparated ? "DE-DP700-HS-BLZ-THER-EIN" : "DE-DP700-HS-BLZ-STND-EIN";
                        break;
                    case OpeningDirection.Auswärt:
                        blockName = ThermallySeparated ? "DE-DP700-HS-BLZ-THER-AUS" : "DE-DP700-HS-BLZ-STND-AUS";
                        break;
                }
            }

            // Unlike the other helpers, the X scale here comes from the detail, which is what
            // mirrors the right jamb.
            commands.Add(
                new Telderel.CAD.Drafting.Insert()
                {
                    Name = blockName,
                    Position = new Telderel.CAD.Drafting.XY { X = 0, Y = 0 },
                    Rotation = 0,
                    ScaleX = xscale,
                    ScaleY = 1
                }); ;

            // Reverses this helper's shift so that the next DrawJamb call starts from the Draw
            // method's origin.
            commands.Add(
                new Drafting.Ucs()
                {
                    Option = "move",
                    Origin = new Drafting.XY
                    {
                        X = -location.X,
                        Y = -location.Y,
                    }
                });
        }
    }
}
