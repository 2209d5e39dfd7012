using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;

namespace Telderel.CAD.Model
{
    public partial class TubularFrameGridPanel
    {
        /// <summary>
        /// Draws this panel in the view the grid asks for, relative to location, the lower-left corner
        /// of the panel's outer size (margins and widenings included). The front elevation draws the
        /// frame, widenings, leaves and glazed openings; sections A-A/C-C put the floor and header
        /// joints, sections B-B/D-D the left and right jambs, each with the glazing and hardware.
        /// data must be the TubularFrameGrid.
        /// </summary>
        internal void Draw(List<Command> commands, Views views, XY location, object data)
        {
            var grid = data as TubularFrameGrid;
            _prefix = grid.GetPrefix();
            _frameDepth = grid.GetFrameDepth();
            SetProfileValues(grid);

            var joints = GetJointDetails(grid);
            // Frame outer edges, and the panel's outer size as the grid lays it out.
            var x0 = LeftMargin + LeftJambWidening;
            var x1 = x0 + Width;
            var y0 = BottomMargin;
            var y1 = y0 + Height;
            var width = x1 + RightJambWidening + RightMargin;
            var height = y1 + HeadJambWidening + TopMargin;
            var door = Part == TubularFramePart.Einzeltür || Part == TubularFramePart.Doppeltür;
            double dyh1 = 0, dyh2 = 0;

            // Glazed openings { left, right, bottom, top } with the leaf they belong to. A fixed
            // field has one inside its frame profile; a door leaf sits _offsetDoorFromFrame inside
            // the frame, on the threshold and bottom-rail gap, with its glass one leaf profile in.
            // A double door's left leaf is the passive one for Einwärt/Links and Auswärt/Rechts, as
            // in the grid's section lines.
            var openings = new List<(double[] Glazing, DoorPanelOperation Operation)>();
            var leafBottom = y0 + ThresholdHeight + _floorToBottomRailDoor;
            var leafTop = y1 - _offsetDoorFromFrame;
            var leafEdges = new List<double> { x0 + _offsetDoorFromFrame, x1 - _offsetDoorFromFrame };
            var passiveLeft = (OpeningDirection == OpeningDirection.Einwärt) == (HingeSide == HingeSide.Links);
            if (Part == TubularFramePart.Doppeltür)
                leafEdges.Insert(1, leafEdges[0] + (passiveLeft ? PassivePanelWidth : ActivePanelWidth));
            if (door)
                for (var i = 0; i < leafEdges.Count - 1; i++)
                    openings.Add((new[] { leafEdges[i] + _doorProfileWidth, leafEdges[i + 1] - _doorProfileWidth, leafBottom + _doorBottomRailFaceHeight, leafTop - _doorProfileWidth },
                        Part == TubularFramePart.Einzeltür || passiveLeft == (i == 1) ? DoorPanelOperation.Gangflügel : DoorPanelOperation.Standflügel));
            else
                openings.Add((new[] { x0 + _frameProfileWidth, x1 - _frameProfileWidth, y0 + _frameProfileWidth, y1 - _frameProfileWidth }, DoorPanelOperation.Unbekannt));

            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            switch (views)
            {
                case Views.FrontElevation:
                    Outline(commands, 1, x0, y0, x1, y1);
                    if (LeftJambWidening > 0) Outline(commands, 1, LeftMargin, y0, x0, y1);
                    if (RightJambWidening > 0) Outline(commands, 1, x1, y0, x1 + RightJambWidening, y1);
                    if (HeadJambWidening > 0) Outline(commands, 1, LeftMargin, y1, width - RightMargin, y1 + HeadJambWidening);
                    // A door frame has no bottom profile: its inner edge runs down to the floor.
                    if (door)
                        Outline(commands, 0, x0 + _jambProfileWidth, y0, x1 - _jambProfileWidth, y1 - _jambProfileWidth);

                    foreach (var (glazing, operation) in openings)
                    {
                        Outline(commands, 1, glazing[0], glazing[2], glazing[1], glazing[3]);
                        DrawGlazingAndMuntins(commands, views, operation, glazing);
                        DrawRaisedBottomRail(commands, views, glazing);
                        if (door)
                        {
                            Outline(commands, 1, glazing[0] - _doorProfileWidth, leafBottom, glazing[1] + _doorProfileWidth, leafTop);
                            DrawDoorHardware(commands, views, operation, glazing, ref dyh1, ref dyh2);
                            DrawEmergencyExitDevice(commands, views, operation, glazing, ref dyh1, ref dyh2);
                        }
                    }
                    break;
                case Views.CrossSectionAA:
                case Views.CrossSectionCC:
                    // The vertical section cuts the first leaf (or the fixed field), as the grid's
                    // section line does.
                    DrawFloor(joints & JointDetail.Bottom, commands, views, new XY { X = 0.0, Y = 0.0 }, grid);
                    DrawHeader(joints & JointDetail.Top, commands, views, new XY { X = 0.0, Y = height }, grid);
                    DrawGlazingAndMuntins(commands, views, openings[0].Operation, openings[0].Glazing);
                    if (door)
                    {
                        DrawDoorHardware(commands, views, openings[0].Operation, openings[0].Glazing, ref dyh1, ref dyh2);
                        DrawEmergencyExitDevice(commands, views, openings[0].Operation, openings[0].Glazing, ref dyh1, ref dyh2);
                    }
                    break;
                case Views.CrossSectionBB:
                case Views.CrossSectionDD:
                    // The jambs carry a single door's handle; a double door's handles sit where the
                    // leaves meet, so only those come from DrawDoorHardware.
                    DrawJamb(JointDetail.Left, commands, views, new XY { X = 0.0, Y = 0.0 }, grid);
                    DrawJamb(JointDetail.Right, commands, views, new XY { X = width, Y = 0.0 }, grid);
                    foreach (var (glazing, operation) in openings)
                    {
                        DrawGlazingAndMuntins(commands, views, operation, glazing);
                        if (Part == TubularFramePart.Doppeltür)
                            DrawDoorHardware(commands, views, operation, glazing, ref dyh1, ref dyh2);
                    }
                    break;
            }

            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Adds the outline from (left, bottom) to (right, top): closed with flags 1, or with flags 0
        /// open at the bottom (left side, top, right side).
        /// </summary>
        private static void Outline(List<Command> commands, int flags, double left, double bottom, double right, double top)
        {
            commands.Add(new Pline
            {
                Flags = flags,
                Vertices = new List<Vertex>
                {
                    new Vertex { X = left, Y = bottom, Bulge = 0.0 },
                    new Vertex { X = left, Y = top, Bulge = 0.0 },
                    new Vertex { X = right, Y = top, Bulge = 0.0 },
                    new Vertex { X = right, Y = bottom, Bulge = 0.0 },
                },
            });
        }

        /// <summary>
        /// Sets the profile values that every Draw piece reads, from the grid's variant, after the
        /// piece has set the prefix and frame depth. The leaf sits as far inside the frame as the
        /// door constructors take off each side of the active panel width (52, AluT0 53, steel 43),
        /// 2 past the jamb as in the grid's 50 + 2; the leaf profile is the per-variant width that DrawOpenedDoorProjection
        /// subtracts for the clear opening (67, AluT0 72, steel 58). The glass lies in the middle
        /// of the frame depth.
        /// </summary>
        private void SetProfileValues(TubularFrameGrid grid)
        {
            switch (grid.FrameVariant)
            {
                case TubularFrameVariant.AluT0: _offsetDoorFromFrame = 53; _doorProfileWidth = 72; break;
                case TubularFrameVariant.StlRS:
                case TubularFrameVariant.StlT30: _offsetDoorFromFrame = 43; _doorProfileWidth = 58; break;
                default: _offsetDoorFromFrame = 52; _doorProfileWidth = 67; break;
            }
            _jambProfileWidth = _frameProfileWidth = _doorMullionWidth = _offsetDoorFromFrame - 2;
            _doorBottomRailFaceHeight = _doorProfileWidth;
            _floorToBottomRailDoor = 7;
            _overlapDoorWithFrame = _profileToFaceplateLock = 15;
            _overlapAstragal = AstragalProfile ? 24 : 0;
            _glazingBeadHeight = 20;
            _glazingOffsetInProfile = 15;
            _glazingOffsetFromMuntin = _doorMullionWidth / 2 - _glazingOffsetInProfile;
            _glazingOutsideRevealDepth = (_frameDepth - GlassThickness) / 2;
        }
    }
}
