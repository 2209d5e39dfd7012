using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Holds one frame's settings and the code that draws it. In the front elevation the local
    /// origin is the lower-left corner of the coordinating size, X runs across the width and Y up
    /// the height. The frame outline is drawn outside that rectangle and the leaf-side lines inside
    /// it.
    /// </summary>
    [Serializable]
    public class SideDoorFrame
    {
        /// <summary>
        /// Sill joint clearance, 0 unless set. Draw copies it into hiderY and uses -hiderY for the
        /// lower ends of the open outlines, so a clearance of 10 moves those ends to Y = -10, below
        /// the local origin.
        /// </summary>
        private double _jointClearanceSill;
        /// <summary>
        /// False draws the frame three-sided, with no bottom segment in the outline. True closes
        /// the outline and switches to other offsets for the hinge-side breaks, the section
        /// dimensions and the detail block names. Only the Eckzarge and Klemmzarge paths read it;
        /// the Blockzarge paths ignore it.
        /// </summary>
        private bool _frameFourSided = false;
        /// <summary>
        /// Coordinating width and height, 1000 by 2100 by default, called W and H in the comments
        /// below. They are the reference rectangle for every coordinate in Draw. For example, with
        /// the default width the Blockzarge outline runs from X = -40 to X = 1040.
        /// </summary>
        private double _coordinatingSizeWidth = 1000;
        private double _coordinatingSizeHeight = 2100;
        /// <summary>
        /// Side joint clearances, 45 each by default. Draw copies one of the two into hiderX,
        /// depending on frame kind, opening direction and hinge side. Section BB reads it for a
        /// Blockzarge set in the opening, as the end point of the left and right min. dimensions.
        /// </summary>
        private double _jointClearanceHingeSide = 45;
        private double _jointClearanceLockSide = 45;
        /// <summary>
        /// Header joint clearance, 45 by default. It is read in section AA for a Blockzarge set in
        /// the opening, where the min. dimension ends at height H plus this clearance. That
        /// dimension measures clearance - 40 above the frame top, which is 5 with the defaults.
        /// </summary>
        private double _jointClearanceHeader = 45;
        /// <summary>
        /// Installation, InÖffnung by default. HinterÖffnung draws the outer outline in the HIDDEN
        /// linetype. InÖffnung adds the min. clearance dimensions in the Blockzarge sections and
        /// the Blockzarge corner diagonals in the front elevation.
        /// </summary>
        private DoorInstallation _installation = DoorInstallation.InÖffnung;
        /// <summary>
        /// Frame kind, Blockzarge by default. Eckzarge and Klemmzarge share all of their geometry
        /// in Draw and differ only in the header, sill and jamb helpers. There each kind gets its
        /// own blocks, and Klemmzarge also adds polylines in the header and jamb.
        /// </summary>
        private FrameKind _frameKind = FrameKind.Blockzarge;

        #region Public properties

        public double CoordinatingSizeWidth { get => _coordinatingSizeWidth; set => _coordinatingSizeWidth = value; }
        public double CoordinatingSizeHeight { get => _coordinatingSizeHeight; set => _coordinatingSizeHeight = value; }
        public double JointClearanceHingeSide { get => _jointClearanceHingeSide; set => _jointClearanceHingeSide = value; }
        public double JointClearanceLockSide { get => _jointClearanceLockSide; set => _jointClearanceLockSide = value; }
        public double JointClearanceHeader { get => _jointClearanceHeader; set => _jointClearanceHeader = value; }
        public double JointClearanceSill { get => _jointClearanceSill; set => _jointClearanceSill = value; }
        /// <summary>
        /// StringEnumConverter writes the enum as its member name rather than its number. Renaming
        /// an enum member therefore changes what is written, and what is accepted when stored JSON
        /// is read back.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public DoorInstallation Installation { get => _installation; set => _installation = value; }
        [JsonConverter(typeof(StringEnumConverter))]
        public FrameKind FrameKind { get => _frameKind; set => _frameKind = value; }
        public bool FrameFourSided { get => _frameFourSided; set => _frameFourSided = value; }
        #endregion

        /// <summary>
        /// Selects which jamb DrawJamb draws. Only Links and Rechts change anything: Links keeps
        /// the mirror factor at 1 and Rechts sets it to -1. The remaining members fall through with
        /// 1, so they are drawn like the left jamb.
        /// </summary>
        private enum Detail
        {
            Unbekannt,
            Links,
            Rechts,
            Top,
            Bottom
        }

        /// <summary>
        /// Appends the commands for one view of the frame, placed at location. It first derives the
        /// break heights of the hinge-side inner line (hiderB, hiderBInner, hiderT), the insets of
        /// the clear-opening dimension and a side clearance from the door data. Then it emits
        /// view-specific geometry and, for the two sections, calls the detail helpers. data must be
        /// a SideDoor: the as-cast yields null for anything else, and the first property read then
        /// throws a NullReferenceException. Existing entries in commands are never touched; output
        /// is only appended.
        /// </summary>
        public void Draw(List<Command> commands, Views views, XY location, object data)
        {
            // x supplies the leaf and construction. In the first two switches, frame kind, the
            // four-sided flag and the joint clearances come from x.DoorFrame.
            // CoordinatingSizeHeight there, and every frame property in the view switch further
            // down, are read from this instance.
            SideDoor x = data as SideDoor;
            
            // References
            SideDoorFrame _doorFrame = x.DoorFrame;
            // _construction is read once in Draw, for WallOpeningWidth in the Blockzarge min.
            // dimension of section BB.
            SideDoorConstruction _construction = x.Construction;
            SideDoorDoorLeaf _doorLeaf = x.DoorLeaf;

            // Break and offset values, computed once before the view switch. hiderB and hiderT are
            // heights at which the hinge-side inner line is interrupted, and hiderBInner is an
            // extra break used with three hinges. hiderX is a side clearance and hiderY the sill
            // clearance. All of them stay 0 for a frame kind that the switches below don't match.
            double hiderX = 0;
            double hiderY = 0;
            double hiderB = 0;
            double hiderT = 0;
            double hiderBInner = 0;

            // dimVerticalX1 and dimVerticalX2 are the left and right insets of the clear-opening
            // dimension in section BB, measured from X = 0 and from X = W. dimVerticalY2 and
            // dimHorizontalX2 hold the position of the dimension line itself and are reassigned
            // before each dimension.
            double dimVerticalX1 = 0;
            double dimVerticalX2 = 0;
            double dimVerticalY2 = 0;
            double dimHorizontalX2 = 0;

            // sVertical and sHorizontal place the measured points of the section dimensions along
            // the depth axis. They are overwritten before each dimension, so their meaning depends
            // on the dimension that follows.
            double sVertical = 0;
            double sHorizontal = 0;

            // Sign factors for the Eckzarge and Klemmzarge sections: +1 for an outward-opening
            // leaf and -1 for any other direction. Multiplying by them mirrors the dimension
            // points and lines to the other side of X = 0 in AA, or of Y = 0 in BB.
            double directionVertical = 1;
            double directionHorizontal = 1;

            // Heights of the lower and upper hinge-side breaks. The lower one is a fixed height;
            // the upper one sits 250 plus a kind-specific amount below H. With H = 2100:
            // four-sided Eck/Klemm gives 258.5 and 1833.5, three-sided Eck/Klemm gives 264 and
            // 1831, and Blockzarge gives 264 and 1840.
            switch (_doorFrame.FrameKind)
            {
                case FrameKind.Eckzarge:
                case FrameKind.Klemmzarge:
                    if (_doorFrame.FrameFourSided)
                    {
                        // The closed four-sided frame puts its lower break 5.5 lower than the
                        // three-sided one (258.5 against 264). Its upper break is 2.5 higher, at H
                        // - 266.5 against H - 269.
                        hiderB = 258.5;
                        hiderT = CoordinatingSizeHeight - 16.5 - 250;
                    }
                    else
                    {
                        hiderB = 264;
                        hiderT = CoordinatingSizeHeight - 19 - 250;
                    }
                    break;
                case FrameKind.Blockzarge:
                    // Blockzarge has no four-sided variant and keeps the upper break only 260
                    // below H.
                    hiderB = 264;
                    hiderT = CoordinatingSizeHeight - 10 - 250;
                    break;
            }

            // With MiddleHingeCentered the third break lies midway between the other two;
            // otherwise it lies 250 below the upper one. Blockzarge with H = 2100: (264 + 1840) /
            // 2 = 1052, or 1840 - 250 = 1590. The value is always computed, but it is drawn only
            // when HingeCount is 3.
            hiderBInner = _doorLeaf.MiddleHingeCentered ? (hiderB + hiderT) * 0.5 : hiderT - 250;

            // Chooses hiderX and the clear-opening insets from frame kind, opening direction and
            // hinge side. The larger inset (78 or 72) and the smaller one (34.5 or 28) swap sides
            // whenever the direction or the hinge side flips. The clear-opening dimension
            // therefore always spans W - 112.5 for Eck/Klemm and W - 100 for Blockzarge: 887.5 and
            // 900 with W = 1000.
            switch (_doorFrame.FrameKind)
            {
                case FrameKind.Eckzarge:
                case FrameKind.Klemmzarge:
                    // Auswärt is tested here and every other direction takes the else branch.
                    // Within each branch, Links takes the hinge-side clearance and any other hinge
                    // side takes the lock-side clearance.
                    if (_doorLeaf.OpeningDirection == OpeningDirection.Auswärt)
                    {
                        if (_doorLeaf.HingeSide == HingeSide.Links)
                        {
                            hiderX = _doorFrame.JointClearanceHingeSide;
                            dimVerticalX1 = 78;
                            dimVerticalX2 = 34.5;
                        }
                        else
                        {
                            hiderX = _doorFrame.JointClearanceLockSide;
                            dimVerticalX1 = 34.5;
                            dimVerticalX2 = 78;
                        }
                    }
                    else
                    {
                        if (_doorLeaf.HingeSide == HingeSide.Links)
                        {
                            hiderX = _doorFrame.JointClearanceHingeSide;
                            dimVerticalX1 = 34.5;
                            dimVerticalX2 = 78;
                        }
                        else
                        {
                            hiderX = _doorFrame.JointClearanceLockSide;
                            dimVerticalX1 = 78;
                            dimVerticalX2 = 34.5;
                        }
                    }
                    break;
                case FrameKind.Blockzarge:
                    // For a Blockzarge the test is reversed: Einwärt is tested and every other
                    // direction falls to the else branch. Inward with hinges on the left takes the
                    // lock-side clearance, and inward otherwise takes the hinge-side one. Outward,
                    // Links takes the hinge-side clearance and any other hinge side the lock-side
                    // one.
                    if (_doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                    {
                        if (_doorLeaf.HingeSide == HingeSide.Links)
                        {
                            hiderX = _doorFrame.JointClearanceLockSide;
                            dimVerticalX1 = 28;
                            dimVerticalX2 = 72;
                        }
                        else
                        {
                            hiderX = _doorFrame.JointClearanceHingeSide;
                            dimVerticalX1 = 72;
                            dimVerticalX2 = 28;
                        }
                    }
                    else
                    {
                        if (_doorLeaf.HingeSide == HingeSide.Links)
                        {
                            hiderX = _doorFrame.JointClearanceHingeSide;
                            dimVerticalX1 = 72;
                            dimVerticalX2 = 28;
                        }
                        else
                        {
                            hiderX = _doorFrame.JointClearanceLockSide;
                            dimVerticalX1 = 28;
                            dimVerticalX2 = 72;
                        }
                    }
                    break;
            }

            // Taken from x.DoorFrame, not from this instance; every use below negates it.
            hiderY = _doorFrame.JointClearanceSill;

            // Shifts the UCS origin to location so that all following coordinates are local. The
            // move by -location at the end of Draw undoes it. Both detail-helper calls sit between
            // the two moves, so their own locations are relative to this one.
            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = location.X,
                    Y = location.Y
                }
            }) ;

            // Only FrontElevation, CrossSectionAA and CrossSectionBB emit geometry. Any other view
            // value produces just the two UCS moves.
            switch (views)
            {
                case Views.FrontElevation:
                    // lineType stays empty unless the frame is installed behind the opening. Only
                    // then are the HIDDEN linetype and color index 9 set, and they affect just the
                    // outer outline drawn next.
                    string lineType = string.Empty;
                    if (this.Installation == DoorInstallation.HinterÖffnung)
                    {
                        lineType = "HIDDEN";
                    }
                    if (lineType != string.Empty)
                    {
                        commands.Add(new Celtype
                        {
                            LineTypeName = lineType
                        });
                        commands.Add(new Cecolor
                        {
                            ColorIndex = 9
                        });
                    }

                    // Outer frame outline. Eck/Klemm sit 37.5 outside the coordinating size and
                    // Blockzarge 40. The open variants start and end at X = 0 and X = W on the
                    // sill line, tracing the left post, the head and the right post, with a short
                    // return to the opening edge at each end.
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                        case FrameKind.Klemmzarge:
                            if (FrameFourSided)
                            {
                                // Four-sided: a closed rectangle 45.5 below, and 37.5 beside and
                                // above, the coordinating size; the sill clearance is not applied.
                                // With the defaults it runs from (-37.5, -45.5) to (1037.5,
                                // 2137.5), which is 1075 by 2183.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = -37.5,
                                            Y = -45.5,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -37.5,
                                            Y = this.CoordinatingSizeHeight + 37.5,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth + 37.5,
                                            Y = this.CoordinatingSizeHeight + 37.5,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth + 37.5,
                                            Y = -45.5,
                                            Bulge = 0
                                        }
                                    }
                                });
                            }
                            else
                            {
                                // Three-sided: an open six-vertex polyline. It runs from (0,
                                // -hiderY) out to X = -37.5, up to H + 35 - hiderY, across to W +
                                // 37.5, then down and back in to (W, -hiderY). With the defaults
                                // and a sill clearance of 0 the head lies at 2135, 35 above the
                                // coordinating height.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = 0,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -37.5,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = -37.5,
                                            Y = -hiderY + this.CoordinatingSizeHeight + 35,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth + 37.5,
                                            Y = -hiderY + this.CoordinatingSizeHeight + 35,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth + 37.5,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth,
                                            Y = -hiderY,
                                            Bulge = 0
                                        }
                                    }
                                });
                            }
                            break;
                        case FrameKind.Blockzarge:
                            // Blockzarge outline: the same open shape, with 40 in place of both
                            // 37.5 and 35. With the defaults it spans X = -40 to 1040 and rises to
                            // 2140 - hiderY.
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>
                                {
                                    new Vertex
                                    {
                                        X = 0,
                                        Y = -hiderY,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = -40,
                                        Y = -hiderY,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = -40,
                                        Y = -hiderY + this.CoordinatingSizeHeight + 40,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = this.CoordinatingSizeWidth + 40,
                                        Y = -hiderY + this.CoordinatingSizeHeight + 40,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = this.CoordinatingSizeWidth + 40,
                                        Y = -hiderY,
                                        Bulge = 0
                                    },
                                    new Vertex
                                    {
                                        X = this.CoordinatingSizeWidth,
                                        Y = -hiderY,
                                        Bulge = 0
                                    }
                                }
                            });
                            break;
                    }

                    // Resets the current color and linetype after the outline, whether or not they
                    // were changed, so the inner lines and diagonals always use the ByLayer
                    // settings.
                    commands.Add(new Cecolor
                    {
                        ColorIndex = 256
                    });
                    commands.Add(new Celtype
                    {
                        LineTypeName = "ByLayer"
                    });

                    // Inner lines on the leaf side of the frame. Inward-opening frames get one
                    // continuous inset U. Outward-opening frames get lines closer to the edge,
                    // broken for 100 units around hiderB and hiderT on the hinge side, and around
                    // hiderBInner as well when there are three hinges. A direction that matches
                    // neither test draws nothing here.
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                        case FrameKind.Klemmzarge:
                            if (_doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                            {
                                // Inset 34.5 on both sides and 37 below the head: with the
                                // defaults, X runs from 34.5 to 965.5 and the head lies at 2063 -
                                // hiderY. Only the opening direction chooses this shape; the hinge
                                // side and the four-sided flag are not read.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = 0,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = 34.5,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = 34.5,
                                            Y = -hiderY + this.CoordinatingSizeHeight - 37,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth - 34.5,
                                            Y = -hiderY + this.CoordinatingSizeHeight - 37,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth - 34.5,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth,
                                            Y = -hiderY,
                                            Bulge = 0
                                        }
                                    }
                                });
                            }
                            else if (_doorLeaf.OpeningDirection == OpeningDirection.Auswärt)
                            {
                                // Outward, four-sided: the inner line is a loop 11.5 inside the
                                // sides and head, with its bottom 3.5 above the origin. It is
                                // split into pieces so that the hinge-side post shows a gap from
                                // each break - 50 to break + 50.
                                if (FrameFourSided)
                                {
                                    if (_doorLeaf.HingeSide == HingeSide.Links)
                                    {
                                        // Three hinges add the middle break, giving segments from
                                        // hiderB + 50 to hiderBInner - 50 and from hiderBInner +
                                        // 50 to hiderT - 50. Defaults, four-sided, middle hinge
                                        // centred: hiderBInner = (258.5 + 1833.5) / 2 = 1046,
                                        // giving segments 308.5 to 996 and 1096 to 1783.5. Any
                                        // other count draws a single segment from hiderB + 50 to
                                        // hiderT - 50.
                                        if (_doorLeaf.HingeCount == 3)
                                        {
                                            commands.Add(new Pline
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>
                                                {
                                                    new Vertex
                                                    {
                                                        X = 11.5,
                                                        Y = hiderB + 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = 11.5,
                                                        Y = hiderBInner - 50,
                                                        Bulge = 0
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
                                                        X = 11.5,
                                                        Y = hiderBInner + 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = 11.5,
                                                        Y = hiderT - 50,
                                                        Bulge = 0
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
                                                        X = 11.5,
                                                        Y = hiderB + 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = 11.5,
                                                        Y = hiderT - 50,
                                                        Bulge = 0
                                                    }
                                                }
                                            });
                                        }
                                        // The rest of the loop runs from just above the upper gap,
                                        // over the head at H - 11.5, down the lock side, along the
                                        // bottom at Y = 3.5 and back up to just below the lower
                                        // gap. Together with the segments above, it closes the
                                        // loop except for the gaps.
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>
                                            {
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = hiderT + 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = this.CoordinatingSizeHeight - 11.5,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = this.CoordinatingSizeHeight - 11.5,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = 3.5,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = 3.5,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = hiderB - 50,
                                                    Bulge = 0
                                                }
                                            }
                                        });
                                    }
                                    else if (_doorLeaf.HingeSide == HingeSide.Rechts)
                                    {
                                        // Hinges on the right: the mirror image. The long polyline
                                        // starts below the lower gap on the right post, crosses
                                        // the bottom and the head, and ends above the upper gap.
                                        // The short segments at X = W - 11.5 follow, listed from
                                        // top to bottom.
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>
                                            {
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = hiderB - 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = 3.5,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = 3.5,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = this.CoordinatingSizeHeight - 11.5,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = this.CoordinatingSizeHeight - 11.5,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = hiderT + 50,
                                                    Bulge = 0
                                                }
                                            }
                                        });
                                        // Same three-hinge split as on the left side, with the
                                        // vertices running downward.
                                        if (_doorLeaf.HingeCount == 3)
                                        {
                                            commands.Add(new Pline
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>
                                                {
                                                    new Vertex
                                                    {
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderT - 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderBInner + 50,
                                                        Bulge = 0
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
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderBInner - 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderB + 50,
                                                        Bulge = 0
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
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderT - 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderB + 50,
                                                        Bulge = 0
                                                    }
                                                }
                                            });
                                        }
                                    }
                                }
                                else
                                {
                                    // Outward, three-sided: there is no bottom line. With hinges
                                    // on the left, the line starts at the opening edge on the sill
                                    // line, steps in to X = 11.5 and stops at hiderB - 50. The
                                    // head lies at H - 14 (2086 with the defaults) rather than H -
                                    // 11.5.
                                    if (_doorLeaf.HingeSide == HingeSide.Links)
                                    {
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>
                                            {
                                                new Vertex
                                                {
                                                    X = 0,
                                                    Y = -hiderY,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = -hiderY,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = hiderB - 50,
                                                    Bulge = 0
                                                }
                                            }
                                        });
                                        if (_doorLeaf.HingeCount == 3)
                                        {
                                            commands.Add(new Pline
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>
                                                {
                                                    new Vertex
                                                    {
                                                        X = 11.5,
                                                        Y = hiderB + 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = 11.5,
                                                        Y = hiderBInner - 50,
                                                        Bulge = 0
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
                                                        X = 11.5,
                                                        Y = hiderBInner + 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = 11.5,
                                                        Y = hiderT - 50,
                                                        Bulge = 0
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
                                                        X = 11.5,
                                                        Y = hiderB + 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = 11.5,
                                                        Y = hiderT - 50,
                                                        Bulge = 0
                                                    }
                                                }
                                            });
                                        }
                                        // Closing piece: from above the upper gap over the head,
                                        // down the lock side to the sill line and back out to X =
                                        // W, mirroring the first piece.
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>
                                            {
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = hiderT + 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = this.CoordinatingSizeHeight - 14,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = this.CoordinatingSizeHeight - 14,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = -hiderY,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth,
                                                    Y = -hiderY,
                                                    Bulge = 0
                                                }
                                            }
                                        });
                                    }
                                    else if (_doorLeaf.HingeSide == HingeSide.Rechts)
                                    {
                                        // Hinges on the right: the left post is unbroken from the
                                        // sill line to the head, and the breaks move to X = W -
                                        // 11.5. The last piece returns from hiderB - 50 down to
                                        // the sill line and out to X = W.
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>
                                            {
                                                new Vertex
                                                {
                                                    X = 0,
                                                    Y = -hiderY,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = -hiderY,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 11.5,
                                                    Y = this.CoordinatingSizeHeight - 14,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = this.CoordinatingSizeHeight - 14,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = hiderT + 50,
                                                    Bulge = 0
                                                }
                                            }
                                        });
                                        if (_doorLeaf.HingeCount == 3)
                                        {
                                            commands.Add(new Pline
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>
                                                {
                                                    new Vertex
                                                    {
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderT - 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderBInner + 50,
                                                        Bulge = 0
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
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderBInner - 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderB + 50,
                                                        Bulge = 0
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
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderT - 50,
                                                        Bulge = 0
                                                    },
                                                    new Vertex
                                                    {
                                                        X = this.CoordinatingSizeWidth - 11.5,
                                                        Y = hiderB + 50,
                                                        Bulge = 0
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
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = hiderB - 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 11.5,
                                                    Y = -hiderY,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth,
                                                    Y = -hiderY,
                                                    Bulge = 0
                                                }
                                            }
                                        });
                                    }
                                }
                            }
                            break;
                        case FrameKind.Blockzarge:
                            if (_doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                            {
                                // Blockzarge inward: one U inset 28 on each side and 28 below the
                                // head, starting and ending on the sill line. With the defaults, X
                                // runs from 28 to 972 and the head lies at 2072 - hiderY.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new Vertex
                                        {
                                            X = 0,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = 28,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = 28,
                                            Y = -hiderY + this.CoordinatingSizeHeight - 28,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth - 28,
                                            Y = -hiderY + this.CoordinatingSizeHeight - 28,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth - 28,
                                            Y = -hiderY,
                                            Bulge = 0
                                        },
                                        new Vertex
                                        {
                                            X = this.CoordinatingSizeWidth,
                                            Y = -hiderY,
                                            Bulge = 0
                                        }
                                    }
                                });
                            }
                            else if (_doorLeaf.OpeningDirection == OpeningDirection.Auswärt)
                            {
                                // Blockzarge outward: the same pattern as the three-sided
                                // Eck/Klemm case, but only 5 inside the coordinating size with the
                                // head at H - 5. There is no four-sided variant.
                                if (_doorLeaf.HingeSide == HingeSide.Links)
                                {
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = 0,
                                                Y = -hiderY,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = 5,
                                                Y = -hiderY,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = 5,
                                                Y = hiderB - 50,
                                                Bulge = 0
                                            }
                                        }
                                    });
                                    if (_doorLeaf.HingeCount == 3)
                                    {
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>
                                            {
                                                new Vertex
                                                {
                                                    X = 5,
                                                    Y = hiderB + 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 5,
                                                    Y = hiderBInner - 50,
                                                    Bulge = 0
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
                                                    X = 5,
                                                    Y = hiderBInner + 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 5,
                                                    Y = hiderT - 50,
                                                    Bulge = 0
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
                                                    X = 5,
                                                    Y = hiderB + 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = 5,
                                                    Y = hiderT - 50,
                                                    Bulge = 0
                                                }
                                            }
                                        });
                                    }
                                    // Closing piece: from above the upper gap over the head at H -
                                    // 5, down the lock side at X = W - 5 to the sill line, and out
                                    // to the opening edge.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = 5,
                                                Y = hiderT + 50,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = 5,
                                                Y = this.CoordinatingSizeHeight - 5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth - 5,
                                                Y = this.CoordinatingSizeHeight - 5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth - 5,
                                                Y = -hiderY,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth,
                                                Y = -hiderY,
                                                Bulge = 0
                                            }
                                        }
                                    });
                                }
                                else if (_doorLeaf.HingeSide == HingeSide.Rechts)
                                {
                                    // Hinges on the right: the left post at X = 5 is continuous
                                    // from the sill to the head, and the breaks sit on X = W - 5.
                                    // The last piece runs from hiderB - 50 down to the sill and
                                    // out to W.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = 0,
                                                Y = -hiderY,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = 5,
                                                Y = -hiderY,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = 5,
                                                Y = this.CoordinatingSizeHeight - 5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth - 5,
                                                Y = this.CoordinatingSizeHeight - 5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth - 5,
                                                Y = hiderT + 50,
                                                Bulge = 0
                                            }
                                        }
                                    });
                                    if (_doorLeaf.HingeCount == 3)
                                    {
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>
                                            {
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 5,
                                                    Y = hiderT - 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 5,
                                                    Y = hiderBInner + 50,
                                                    Bulge = 0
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
                                                    X = this.CoordinatingSizeWidth - 5,
                                                    Y = hiderBInner - 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 5,
                                                    Y = hiderB + 50,
                                                    Bulge = 0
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
                                                    X = this.CoordinatingSizeWidth - 5,
                                                    Y = hiderT - 50,
                                                    Bulge = 0
                                                },
                                                new Vertex
                                                {
                                                    X = this.CoordinatingSizeWidth - 5,
                                                    Y = hiderB + 50,
                                                    Bulge = 0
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
                                                X = this.CoordinatingSizeWidth - 5,
                                                Y = hiderB - 50,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth - 5,
                                                Y = -hiderY,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth,
                                                Y = -hiderY,
                                                Bulge = 0
                                            }
                                        }
                                    });
                                }
                            }
                            break;
                    }

                    // Corner diagonals join the inner line's corners to the outline's corners.
                    // Eck/Klemm draw them only when opening outward: four when four-sided, two at
                    // the head when three-sided. Blockzarge draws two only when installed in the
                    // opening.
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                        case FrameKind.Klemmzarge:
                            if (_doorLeaf.OpeningDirection == OpeningDirection.Auswärt)
                            {
                                if (FrameFourSided)
                                {
                                    // Four-sided: each diagonal joins an inner corner (11.5 in
                                    // from the side, at H - 11.5 or 3.5) to the matching outline
                                    // corner (37.5 out, at H + 37.5 or -45.5). Each one steps 49
                                    // in X and 49 in Y, a 45° line.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = 11.5,
                                                Y = this.CoordinatingSizeHeight - 11.5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = -37.5,
                                                Y = this.CoordinatingSizeHeight + 37.5,
                                                Bulge = 0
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
                                                X = this.CoordinatingSizeWidth - 11.5,
                                                Y = this.CoordinatingSizeHeight - 11.5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth + 37.5,
                                                Y = this.CoordinatingSizeHeight + 37.5,
                                                Bulge = 0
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
                                                X = 11.5,
                                                Y = 3.5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = -37.5,
                                                Y = -45.5,
                                                Bulge = 0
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
                                                X = this.CoordinatingSizeWidth - 11.5,
                                                Y = 3.5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth + 37.5,
                                                Y = -45.5,
                                                Bulge = 0
                                            }
                                        }
                                    });
                                }
                                else
                                {
                                    // Three-sided: only the two head corners, from (11.5, H - 14)
                                    // to (-37.5, H + 35) and mirrored on the right, again 49 by
                                    // 49.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = 11.5,
                                                Y = this.CoordinatingSizeHeight - 14,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = -37.5,
                                                Y = this.CoordinatingSizeHeight + 35,
                                                Bulge = 0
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
                                                X = this.CoordinatingSizeWidth - 11.5,
                                                Y = this.CoordinatingSizeHeight - 14,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth + 37.5,
                                                Y = this.CoordinatingSizeHeight + 35,
                                                Bulge = 0
                                            }
                                        }
                                    });
                                }
                            }
                            break;
                        case FrameKind.Blockzarge:
                            // Blockzarge diagonals appear only for InÖffnung; for any other
                            // installation the front elevation has none.
                            if (this.Installation == DoorInstallation.InÖffnung)
                            {
                                if (_doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                                {
                                    // Inward: from the corner of the 28-inset U at (28, H - 28) to
                                    // the outline corner at (-40, H + 40), a 68 by 68 step, and
                                    // mirrored on the right.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = 28,
                                                Y = this.CoordinatingSizeHeight - 28,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = -40,
                                                Y = this.CoordinatingSizeHeight + 40,
                                                Bulge = 0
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
                                                X = this.CoordinatingSizeWidth - 28,
                                                Y = this.CoordinatingSizeHeight - 28,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth + 40,
                                                Y = this.CoordinatingSizeHeight + 40,
                                                Bulge = 0
                                            }
                                        }
                                    });
                                }
                                else if (_doorLeaf.OpeningDirection == OpeningDirection.Auswärt)
                                {
                                    // Outward: from the 5-inset corner (5, H - 5) to (-40, H +
                                    // 40), a 45 by 45 step, and mirrored on the right.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>
                                        {
                                            new Vertex
                                            {
                                                X = 5,
                                                Y = this.CoordinatingSizeHeight - 5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = -40,
                                                Y = this.CoordinatingSizeHeight + 40,
                                                Bulge = 0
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
                                                X = this.CoordinatingSizeWidth - 5,
                                                Y = this.CoordinatingSizeHeight - 5,
                                                Bulge = 0
                                            },
                                            new Vertex
                                            {
                                                X = this.CoordinatingSizeWidth + 40,
                                                Y = this.CoordinatingSizeHeight + 40,
                                                Bulge = 0
                                            }
                                        }
                                    });
                                }
                            }
                            break;
                    }
                    break;
                // Section AA: vertical dimensions of the frame and the clear opening, then the
                // header detail at the top and the sill detail at the origin. In this section Y is
                // the height and X the depth, which is the axis DrawHeader offsets by
                // WallThickness.
                case Views.CrossSectionAA:
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                        case FrameKind.Klemmzarge:
                            // Outward: the frame dimension's points sit at X = -14 with its line
                            // at -425, and the clear opening's points at 41 with its line at 300.
                            // Inward, all four change sign, so the two dimensions always sit on
                            // opposite sides of X = 0. The <> in each TextOverride stands for the
                            // measured value, placed after a resource prefix.
                            directionVertical = _doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? 1 : -1;
                            sVertical = -14 * directionVertical;
                            dimVerticalY2 = -425 * directionVertical;
                            if (FrameFourSided)
                            {
                                // Four-sided: the frame size runs from -45.5 to H + 37.5, which is
                                // H + 83 (2183 with the defaults).
                                commands.Add(new Dimvertical
                                {
                                    StartPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = -45.5
                                    },
                                    EndPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = this.CoordinatingSizeHeight + 37.5
                                    },
                                    Location = new XY
                                    {
                                        X = dimVerticalY2,
                                        Y = -45.5
                                    },
                                    TextOverride = Properties.Resources.FrameDimensionAbbr + " <>"
                                });
                            }
                            else
                            {
                                // Three-sided: from 0 to H + 35, which is 2135 with the defaults.
                                commands.Add(new Dimvertical
                                {
                                    StartPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = 0
                                    },
                                    EndPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = this.CoordinatingSizeHeight + 35
                                    },
                                    Location = new XY
                                    {
                                        X = dimVerticalY2,
                                        Y = 0
                                    },
                                    TextOverride = Properties.Resources.FrameDimensionAbbr + " <>"
                                });
                            }
                            sVertical = 41 * directionVertical;
                            dimVerticalY2 = 300 * directionVertical;
                            if (FrameFourSided)
                            {
                                // Four-sided clear opening from 26.5 to H - 34.5, which is H - 61
                                // (2039 with the defaults).
                                commands.Add(new Dimvertical
                                {
                                    StartPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = 26.5
                                    },
                                    EndPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = this.CoordinatingSizeHeight - 34.5
                                    },
                                    Location = new XY
                                    {
                                        X = dimVerticalY2,
                                        Y = 26.5
                                    },
                                    TextOverride = Properties.Resources.ClearOpeningAbbr + " <>"
                                });
                            }
                            else
                            {
                                // Three-sided clear opening from 0 to H - 37, which is 2063 with
                                // the defaults, the same height as the inward inner line's head in
                                // the front elevation.
                                commands.Add(new Dimvertical
                                {
                                    StartPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = 0
                                    },
                                    EndPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = this.CoordinatingSizeHeight - 37
                                    },
                                    Location = new XY
                                    {
                                        X = dimVerticalY2,
                                        Y = 0
                                    },
                                    TextOverride = Properties.Resources.ClearOpeningAbbr + " <>"
                                });
                            }
                            break;
                        case FrameKind.Blockzarge:
                            // Blockzarge ignores the opening direction for the frame dimension:
                            // points at X = 55, line at X = 425, from 0 to H + 40 (2140 with the
                            // defaults).
                            sVertical = 55;
                            dimVerticalY2 = 425;
                            commands.Add(new Dimvertical
                            {
                                StartPoint = new XY 
                                {
                                    X = sVertical,
                                    Y = 0
                                },
                                EndPoint = new XY 
                                {
                                    X = sVertical,
                                    Y = this.CoordinatingSizeHeight + 40
                                },
                                Location = new XY 
                                {
                                    X = dimVerticalY2,
                                    Y = 0
                                },
                                TextOverride = Properties.Resources.FrameDimensionAbbr + " <>"
                            });
                            if (this.Installation == DoorInstallation.InÖffnung)
                            {
                                // Min. clearance above the head: a vertical dimension from the
                                // frame top at (55, H + 40) to (550, H + JointClearanceHeader). It
                                // measures the height difference JointClearanceHeader - 40, which
                                // is 5 with the default 45, and its text reads min. followed by
                                // the value.
                                commands.Add(new Dimvertical
                                {
                                    StartPoint = new XY
                                    {
                                        X = sVertical,
                                        Y = this.CoordinatingSizeHeight + 40
                                    },
                                    EndPoint = new XY
                                    {
                                        X = dimVerticalY2 + 125,
                                        Y = this.CoordinatingSizeHeight + this.JointClearanceHeader
                                    },
                                    Location = new XY
                                    {
                                        X = dimVerticalY2,
                                        Y = this.CoordinatingSizeHeight + 40
                                    },
                                    TextOverride = "min.<>"
                                });
                            }
                            // Clear-opening placement: inward puts the points at X = 0 with the
                            // line at -300, and outward puts them at 55 with the line at 300. Any
                            // other direction keeps 55 and 425 from the frame dimension above.
                            if (_doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                            {
                                sVertical = 0;
                                dimVerticalY2 = -300;
                            }
                            else if (_doorLeaf.OpeningDirection == OpeningDirection.Auswärt)
                            {
                                sVertical = 55;
                                dimVerticalY2 = 300;
                            }
                            // Clear opening from 0 to H - 28, which is 2072 with the defaults, the
                            // same height as the inward Blockzarge inner line's head.
                            commands.Add(new Dimvertical
                            {
                                StartPoint = new XY 
                                {
                                    X = sVertical,
                                    Y = 0
                                },
                                EndPoint = new XY
                                {
                                    X = sVertical,
                                    Y = this.CoordinatingSizeHeight - 28
                                },
                                Location = new XY
                                {
                                    X = dimVerticalY2,
                                    Y = 0
                                },
                                TextOverride = Properties.Resources.ClearOpeningAbbr + " <>"
                            });
                            break;
                    }

                    // Header detail placed at the top of the coordinating height. The UCS is
                    // already at location, so the helper's own move is relative to it.
                    this.DrawHeader(commands, views, new XY 
                    {
                        X = 0,
                        Y = this.CoordinatingSizeHeight
                    }, data);

                    // Sill detail at the local origin. DrawSill still emits its pair of moves, and
                    // with (0, 0) they leave the origin where it is.
                    this.DrawSill(commands, views, new XY
                    {
                        X = 0,
                        Y = 0
                    }, data);
                    break;
                // Section BB: horizontal dimensions across the width, then the left and right jamb
                // details. Y is the depth here, which matches DrawJamb offsetting its Y values by
                // WallThickness.
                case Views.CrossSectionBB:
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                        case FrameKind.Klemmzarge:
                            // Same sign rule as in section AA. Outward puts the frame dimension's
                            // points at Y = -14 with its line at -475, and the clear opening's
                            // points at 41 with its line at 300; inward flips all four.
                            directionHorizontal = _doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? 1 : -1;
                            sHorizontal = -14 * directionHorizontal;
                            dimHorizontalX2 = -475 * directionHorizontal;
                            // Frame width from -37.5 to W + 37.5, which is 1075 with the defaults,
                            // for both the three-sided and the four-sided frame.
                            commands.Add(new Dimhorizontal
                            {
                                StartPoint = new XY
                                {
                                    X = -37.5,
                                    Y = sHorizontal
                                },
                                EndPoint = new XY
                                {
                                    X = this.CoordinatingSizeWidth + 37.5,
                                    Y = sHorizontal
                                },
                                Location = new XY
                                {
                                    X = -37.5,
                                    Y = dimHorizontalX2
                                },
                                TextOverride = Properties.Resources.FrameDimensionAbbr + " <>"
                            });
                            sHorizontal = 41 * directionHorizontal;
                            dimHorizontalX2 = 300 * directionHorizontal;
                            // Clear opening from dimVerticalX1 to W - dimVerticalX2, as chosen
                            // earlier. For example, outward with hinges on the left runs from 78
                            // to 965.5, 887.5 wide when W = 1000.
                            commands.Add(new Dimhorizontal
                            {
                                StartPoint = new XY
                                {
                                    X = dimVerticalX1,
                                    Y = sHorizontal
                                },
                                EndPoint = new XY
                                {
                                    X = this.CoordinatingSizeWidth - dimVerticalX2,
                                    Y = sHorizontal
                                },
                                Location = new XY
                                {
                                    X = dimVerticalX1,
                                    Y = dimHorizontalX2
                                },
                                TextOverride = Properties.Resources.ClearOpeningAbbr + " <>"
                            });
                            break;
                        case FrameKind.Blockzarge:
                            sHorizontal = 55;
                            dimHorizontalX2 = 425;
                            // Blockzarge frame width from -40 to W + 40 (1080 with the defaults),
                            // with points at Y = 55 and the line at 425, whatever the direction.
                            commands.Add(new Dimhorizontal
                            {
                                StartPoint = new XY
                                {
                                    X = -40,
                                    Y = sHorizontal
                                },
                                EndPoint = new XY
                                {
                                    X = this.CoordinatingSizeWidth + 40,
                                    Y = sHorizontal
                                },
                                Location = new XY
                                {
                                    X = -40,
                                    Y = dimHorizontalX2
                                },
                                TextOverride = Properties.Resources.FrameDimensionAbbr + " <>"
                            });
                            if (this.Installation == DoorInstallation.InÖffnung)
                            {
                                // Left min. clearance: from the frame edge at (-40, 55) to
                                // (-hiderX, 550). Its horizontal measure is hiderX - 40, which is
                                // 5 with a clearance of 45.
                                commands.Add(new Dimhorizontal
                                {
                                    StartPoint = new XY
                                    {
                                        X = -40,
                                        Y = sHorizontal
                                    },
                                    EndPoint = new XY
                                    {
                                        X = -hiderX,
                                        Y = dimHorizontalX2 + 125
                                    },
                                    Location = new XY
                                    {
                                        X = -40,
                                        Y = dimHorizontalX2
                                    },
                                    TextOverride = "min.<>"
                                });
                                // Right min. clearance: from (W + 40, 55) to X = WallOpeningWidth
                                // - hiderX. With W = 1000, a wall opening of 1090 and hiderX = 45,
                                // it ends at 1045, which is 5 beyond the frame edge at 1040. The
                                // same hiderX is subtracted at both ends, so the wall opening is
                                // placed as starting at X = -hiderX.
                                commands.Add(new Dimhorizontal
                                {
                                    StartPoint = new XY
                                    {
                                        X = this.CoordinatingSizeWidth + 40,
                                        Y = sHorizontal
                                    },
                                    EndPoint = new XY
                                    {
                                        X = -hiderX + _construction.WallOpeningWidth,
                                        Y = dimHorizontalX2 + 125
                                    },
                                    Location = new XY
                                    {
                                        X = this.CoordinatingSizeWidth + 40,
                                        Y = dimHorizontalX2
                                    },
                                    TextOverride = "min.<>"
                                });
                            }
                            sHorizontal = 55;
                            dimHorizontalX2 = 300;
                            // Clear opening at Y = 55 with its line at 300, between the insets
                            // chosen by hinge side and direction. For example, inward with hinges
                            // on the left runs from 28 to 928, 900 wide.
                            commands.Add(new Dimhorizontal
                            {
                                StartPoint = new XY
                                {
                                    X = dimVerticalX1,
                                    Y = sHorizontal
                                },
                                EndPoint = new XY
                                {
                                    X = this.CoordinatingSizeWidth - dimVerticalX2,
                                    Y = sHorizontal
                                },
                                Location = new XY
                                {
                                    X = dimVerticalX1,
                                    Y = dimHorizontalX2
                                },
                                TextOverride = Properties.Resources.ClearOpeningAbbr + " <>"
                            });
                            break;
                    }

                    // Left jamb at the local origin, not mirrored.
                    this.DrawJamb(Detail.Links, commands, views, new XY
                    {
                        X = 0,
                        Y = 0
                    }, data);

                    // Right jamb at X = W. Passing Rechts makes DrawJamb mirror its geometry about
                    // this point, so the same block and polylines serve both sides.
                    this.DrawJamb(Detail.Rechts, commands, views, new XY 
                    {
                        X = this.CoordinatingSizeWidth,
                        Y = 0
                    }, data);
                    break;
            }

            // Undoes the initial shift. Every path through the view switch reaches this point, so
            // the moves always come in pairs.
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
        /// <summary>
        /// Draws the header detail for section AA at location. It picks a block name from frame
        /// kind, direction and the four-sided flag, adds a polyline for a Klemmzarge, inserts the
        /// block unscaled at the local origin and then restores the UCS. Like Draw, it requires
        /// data to be a SideDoor.
        /// </summary>
        private void DrawHeader(List<Command> commands, Views views, XY location, object data)
        {
            SideDoor x = data as SideDoor;

            // References
            SideDoorFrame _doorFrame = x.DoorFrame;
            SideDoorConstruction _construction = x.Construction;
            SideDoorDoorLeaf _doorLeaf = x.DoorLeaf;

            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = location.X,
                    Y = location.Y
                }
            });

            string block = string.Empty;

            // Eckzarge chooses among four blocks: the direction picks EIN for Einwärt and AUS for
            // anything else, and FrameFourSided picks the 4S or 3S suffix.
            switch (this.FrameKind)
            {
                case FrameKind.Eckzarge:
                    if (_doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                    {
                        block = FrameFourSided ? "DE-GNT45-VS-EZG-EIN-4S" : "DE-GNT45-VS-EZG-EIN-3S";
                    }
                    else
                    {
                        block = FrameFourSided ? "DE-GNT45-VS-EZG-AUS-4S" : "DE-GNT45-VS-EZG-AUS-3S";
                    }
                    break;
                case FrameKind.Klemmzarge:
                    // Klemmzarge always uses the AUS block and draws an extra polyline whose X
                    // values extend past WallThickness, whatever the opening direction.
                    if (FrameFourSided)
                    {
                        // Four-sided: from (T + 1, 45.5), a 10 by 10 chamfer to (T + 11, 35.5),
                        // down to -8.5 and back to X = 20, where T is the wall thickness. With T =
                        // 240 the vertices are (241, 45.5), (251, 35.5), (251, -8.5) and (20,
                        // -8.5).
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = _construction.WallThickness + 1,
                                    Y = 45.5,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = _construction.WallThickness + 11,
                                    Y = 35.5,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = _construction.WallThickness + 11,
                                    Y = -8.5,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = 20,
                                    Y = -8.5,
                                    Bulge = 0
                                }
                            }
                        });
                        block = "DE-GNT45-VS-KZG-AUS-4S";
                    }
                    else
                    {
                        // Three-sided: the same shape 2.5 lower, with Y values 43, 33 and -11.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new Vertex
                                {
                                    X = _construction.WallThickness + 1,
                                    Y = 43,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = _construction.WallThickness + 11,
                                    Y = 33,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = _construction.WallThickness + 11,
                                    Y = -11,
                                    Bulge = 0
                                },
                                new Vertex
                                {
                                    X = 20,
                                    Y = -11,
                                    Bulge = 0
                                }
                            }
                        });
                        block = "DE-GNT45-VS-KZG-AUS-3S";
                    }
                    break;
                case FrameKind.Blockzarge:
                    // Blockzarge: EIN for Einwärt and AUS for every other direction; the
                    // four-sided flag is not read.
                    block = _doorLeaf.OpeningDirection == OpeningDirection.Einwärt ? "DE-GNT45-VS-BLZ-EIN" : "DE-GNT45-VS-BLZ-AUS";
                    break;
            }

            // Inserted at the local origin with no rotation and a scale of 1 on both axes. Unlike
            // the jamb, the header is never mirrored.
            commands.Add(new Insert
            {
                Name = block,
                Position = new XY
                {
                    X = 0,
                    Y = 0
                },
                Rotation = 0,
                ScaleX = 1,
                ScaleY = 1
            });

            // Restores the origin that was moved at the start.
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
        /// <summary>
        /// Sill detail for section AA: only a block, inserted at the local origin between a pair of
        /// UCS moves. The names follow the header's rules with a -SCHWELLE suffix, and no polylines
        /// are drawn, not even for a Klemmzarge.
        /// </summary>
        private void DrawSill(List<Command> commands, Views views, XY location, object data)
        {
            SideDoor x = data as SideDoor;

            // References
            SideDoorFrame _doorFrame = x.DoorFrame;
            SideDoorDoorLeaf _doorLeaf = x.DoorLeaf;

            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = location.X,
                    Y = location.Y
                }
            });

            string block = string.Empty;

            // Eckzarge again picks by direction (Einwärt or any other) and by the four-sided flag.
            switch (this.FrameKind)
            {
                case FrameKind.Eckzarge:
                    if (_doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                    {
                        block = FrameFourSided ? "DE-GNT45-VS-EZG-EIN-4S-SCHWELLE" : "DE-GNT45-VS-EZG-EIN-3S-SCHWELLE";
                    }
                    else
                    {
                        block = FrameFourSided ? "DE-GNT45-VS-EZG-AUS-4S-SCHWELLE" : "DE-GNT45-VS-EZG-AUS-3S-SCHWELLE";
                    }
                    break;
                case FrameKind.Klemmzarge:
                    // Klemmzarge uses the AUS sill blocks whatever the direction and, as in the
                    // header, keeps the 4S or 3S distinction in the name.
                    block = FrameFourSided ? "DE-GNT45-VS-KZG-AUS-4S-SCHWELLE" : "DE-GNT45-VS-KZG-AUS-3S-SCHWELLE";
                    break;
                case FrameKind.Blockzarge:
                    block = _doorLeaf.OpeningDirection == OpeningDirection.Einwärt ? "DE-GNT45-VS-BLZ-EIN-SCHWELLE" : "DE-GNT45-VS-BLZ-AUS-SCHWELLE";
                    break;
            }

            // The same unscaled, unrotated insert as the header.
            commands.Add(new Insert
            {
                Name = block,
                Position = new XY
                {
                    X = 0,
                    Y = 0
                },
                Rotation = 0,
                ScaleX = 1,
                ScaleY = 1
            });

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
        /// <summary>
        /// Draws a jamb detail for section BB at location, with detail deciding whether the
        /// geometry is mirrored. The block name depends only on frame kind and direction, with no
        /// four-sided variant. A Klemmzarge adds two polylines, and the block is inserted with X
        /// scale s.
        /// </summary>
        private void DrawJamb(Detail detail, List<Command> commands, Views views, XY location, object data)
        {
            SideDoor x = data as SideDoor;

            // References
            SideDoorFrame _doorFrame = x.DoorFrame;
            SideDoorConstruction _construction = x.Construction;
            SideDoorDoorLeaf _doorLeaf = x.DoorLeaf;

            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = location.X,
                    Y = location.Y
                }
            });

            string block = string.Empty;
            // Mirror factor. Every X of the Klemmzarge polylines is multiplied by s, and s is also
            // the insert's X scale, so Rechts flips everything about the local Y axis through
            // location.
            double s = 1;

            switch (detail)
            {
                case Detail.Links:
                    s = 1;
                    break;
                case Detail.Rechts:
                    s = -1;
                    break;
            }

            switch (this.FrameKind)
            {
                case FrameKind.Eckzarge:
                    if (_doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                    {
                        block = "DE-GNT45-HS-EZG-EIN";
                    }
                    else
                    {
                        block = "DE-GNT45-HS-EZG-AUS";
                    }
                    break;
                case FrameKind.Klemmzarge:
                    // Klemmzarge profile along the depth: from (-45.5, T + 1), a 10 by 10 chamfer
                    // to (-35.5, T + 11), across to 8.5 and back along Y to 40. With s = -1 and T
                    // = 240 the vertices become (45.5, 241), (35.5, 251), (-8.5, 251) and (-8.5,
                    // 40).
                    commands.Add(new Pline
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex
                            {
                                X = (-45.5) * s,
                                Y = _construction.WallThickness + 1,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = (-35.5) * s,
                                Y = _construction.WallThickness + 11,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = (8.5) * s,
                                Y = _construction.WallThickness + 11,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = (8.5) * s,
                                Y = 40,
                                Bulge = 0
                            }
                        }
                    });
                    // Second open profile, independent of wall thickness: from (-11.5, -2) across
                    // to 6.5, up to 66 and back to -17.5, mirrored the same way.
                    commands.Add(new Pline
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex
                            {
                                X = (-11.5) * s,
                                Y = -2,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = (6.5) * s,
                                Y = -2,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = (6.5) * s,
                                Y = 66,
                                Bulge = 0
                            },
                            new Vertex
                            {
                                X = (-17.5) * s,
                                Y = 66,
                                Bulge = 0
                            }
                        }
                    });
                    block = "DE-GNT45-HS-KZG-AUS";
                    break;
                case FrameKind.Blockzarge:
                    // Blockzarge: EIN for Einwärt, otherwise AUS. Klemmzarge always uses the AUS
                    // block, set above.
                    block = _doorLeaf.OpeningDirection == OpeningDirection.Einwärt ? "DE-GNT45-HS-BLZ-EIN" : "DE-GNT45-HS-BLZ-AUS";
                    break;
            }

            // ScaleX = s mirrors the block for the right jamb, while ScaleY stays 1 so the depth
            // direction is kept.
            commands.Add(new Insert
            {
                Name = block,
                Position = new XY
                {
                    X = 0,
                    Y = 0
                },
                Rotation = 0,
                ScaleX = s,
                ScaleY = 1
            });

            // Restores the origin. After both jamb calls, Draw's own shift is back in effect.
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
