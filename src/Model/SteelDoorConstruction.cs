/*
 * Turns the wall-side settings of a steel door installation into drafting commands: wall outlines,
 * hatches, plaster lines, stud lines, center lines, clearance lines, floor fills and dimensions
 * around a door frame. Draw picks the geometry for one requested view and, for the section and
 * detail views, hands the header, sill and jamb pieces to DrawHeader, DrawSill and DrawJamb, each
 * with its own local origin. Every method wraps its output in a UCS move to its location and a
 * move back by the negated location, so the calls nest and the origin ends where it started. All
 * four methods read the frame from the data argument, which must be a SteelDoor, and combine its
 * kind, rabbet, clearances and widths with this object's wall kind, wall direction, frame
 * position, side distances and plaster thicknesses. Color, linetype, dimension scale and text
 * placement are set by commands in the list, so their order decides which later entities each
 * setting affects.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using SystemVariables = Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Serializable model of how a steel door frame meets its wall, together with the code that
    /// draws it. Json.NET writes the three enum properties below through StringEnumConverter as
    /// member names, not numbers. Renaming a WallKind, FrameToWallDirection or FrameToWallPosition
    /// member therefore changes the JSON this type writes and stops it reading documents that hold
    /// the old name. All lengths are plain doubles in drawing units. The drawing code mixes them
    /// freely with the frame's own dimensions and with fixed offsets written into the code.
    /// </summary>
    [System.Serializable]
    public class SteelDoorConstruction : Construction
    {
        /// <summary>
        /// Vertical distance from Y 0 to the bottom of the wall opening; the default is 0. Draw
        /// adds it to every Y of the front elevation. In section A-A it places the sill at this
        /// height and the header at this value plus WallOpeningHeight.
        /// </summary>
        private double _finishedFloorLevelToWallOpening;
        /// <summary>
        /// Distances from the frame center to the left and right wall edges of the opening. With
        /// the 1250 defaults the opening is 2500 wide, which is what the B-B width dimension
        /// measures. The two values are independent, so the opening can sit off-center from the
        /// frame axes at plus and minus half the coordinating width.
        /// </summary>
        private double _leftFromCenter = 1250;
        private double _rightFromCenter = 1250;
        /// <summary>
        /// Wall material; every helper switches on it first. Only MauerwerkBeton gets plaster lines
        /// and plaster dimensions. SichtmauerwerkSichtbeton gets the same 45° hatch without
        /// plaster, Porenbeton gets bare outlines, and the two Ständerwand kinds get stud and tube
        /// lines.
        /// </summary>
        private WallKind _wallKind = WallKind.MauerwerkBeton;
        /// <summary>
        /// Decides how the jamb wall lies in plan. Wandscheibe draws the wall across the section
        /// from the pull face at Y 0 to WallThickness, reaching 150 from the opening edge.
        /// DurchlaufendeWand turns the wall so its thickness runs along X and its length runs in Y
        /// past the frame width. It also sets how far B-B and detail A extend their center lines
        /// and dimensions.
        /// </summary>
        private FrameToWallDirection _frameToWallDirection = FrameToWallDirection.Wandscheibe;
        /// <summary>
        /// Used to compute throatOffsetX for block frame types 1, 2, 5 and 6. For DurchlaufendeWand
        /// it also chooses which end of the wall DrawJamb closes off and where the plaster lines
        /// go. In B-B it picks the Y where the masonry width dimension starts.
        /// </summary>
        private FrameToWallPosition _frameToWallPosition = FrameToWallPosition.Bandseite;
        /// <summary>
        /// Plaster on the two wall faces, 10 each by default. A plaster line is drawn only for
        /// MauerwerkBeton and only when its thickness is above 0, so 0 removes that line and its
        /// detail A dimension. The B-B overall dimension does not test the values and simply equals
        /// the wall thickness when both are 0.
        /// </summary>
        private double _plasterThicknessPullSide = 10;
        private double _plasterThicknessPushSide = 10;
        /// <summary>
        /// Plaster thickness used only by block frame types 1, 2, 5 and 6. The plaster offset
        /// becomes minus this value, so with the default 22 the plaster line runs 22 past the wall
        /// edge into the opening before it returns toward the frame.
        /// </summary>
        private double _plasterThicknessReveal = 22;

        /// <summary>
        /// Leaves every setting at its field default. Json.NET uses the same values for properties
        /// a document leaves out, since it creates the object through this parameterless
        /// constructor.
        /// </summary>
        public SteelDoorConstruction()
        {
        }

        /// <summary>
        /// Only Draw reads this value. The helpers receive it folded into their location, so inside
        /// them the opening bottom or the opening head is Y 0.
        /// </summary>
        public double FinishedFloorLevelToWallOpening
        {
            get { return _finishedFloorLevelToWallOpening; }
            set { _finishedFloorLevelToWallOpening = value; }
        }

        /// <summary>
        /// Draw uses it for the left side of the elevation outline, for placing the left jamb in
        /// B-B and for the left end of each width dimension. DrawJamb subtracts half the
        /// coordinating width from it: the result is the gap between wall edge and frame axis,
        /// which sets where plaster lines stop on the left jamb.
        /// </summary>
        public double LeftFromCenter
        {
            get { return _leftFromCenter; }
            set { _leftFromCenter = value; }
        }

        /// <summary>
        /// Mirrors LeftFromCenter on the right. Detail A also uses it to shift the right jamb so
        /// that the frame axis lands on X 0: RightFromCenter minus half the coordinating width
        /// gives that offset.
        /// </summary>
        public double RightFromCenter
        {
            get { return _rightFromCenter; }
            set { _rightFromCenter = value; }
        }

        /// <summary>
        /// The helpers switch on this value. A value outside the listed cases draws no wall in that
        /// helper, but the clearance lines and the UCS moves are still added.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public WallKind WallKind
        {
            get { return _wallKind; }
            set { _wallKind = value; }
        }

        /// <summary>
        /// Draw uses it for the reach of the B-B and detail A center lines and for which dimensions
        /// appear. DrawJamb uses it for the wall layout and, for block types in the Mittig and
        /// Bandgegenseite positions, for the throat offset.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public FrameToWallDirection FrameToWallDirection
        {
            get { return _frameToWallDirection; }
            set { _frameToWallDirection = value; }
        }

        /// <summary>
        /// For frame kinds other than block types 1, 2, 5 and 6 in a Wandscheibe wall, this value
        /// changes nothing in the drawing. Only the throat computation for those block types and
        /// the DurchlaufendeWand branches read it.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public FrameToWallPosition FrameToWallPosition
        {
            get { return _frameToWallPosition; }
            set { _frameToWallPosition = value; }
        }

        /// <summary>
        /// The setters store any value without checks. A zero or negative thickness fails every
        /// "above 0" test in the helpers, so no plaster line is drawn for that face, while
        /// dimensions that take no such test still add the value in.
        /// </summary>
        public double PlasterThicknessPullSide
        {
            get { return _plasterThicknessPullSide; }
            set { _plasterThicknessPullSide = value; }
        }

        public double PlasterThicknessPushSide
        {
            get { return _plasterThicknessPushSide; }
            set { _plasterThicknessPushSide = value; }
        }

        public double PlasterThicknessReveal
        {
            get { return _plasterThicknessReveal; }
            set { _plasterThicknessReveal = value; }
        }

        /// <summary>
        /// Side selector for DrawJamb. Its switches handle only Links and Rechts; any other value
        /// draws none of the side-specific wall, hatch, plaster or stud geometry, although the
        /// side-independent steps still run.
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
        /// Adds the commands for one view at location. data must be a SteelDoor: the as-cast gives
        /// null for anything else, and reading DoorFrame then throws NullReferenceException. The
        /// front elevation is drawn inline. Section A-A stacks header over sill, B-B places both
        /// jambs, detail A draws the right jamb only, and details B and C draw the sill and header
        /// at the origin. Any other view adds only the two UCS moves.
        /// </summary>
        public override void Draw(List<Telderel.CAD.Drafting.Command> commands, Views views, XY location, object data)
        {
            // Only the frame is read here. Each helper reads the frame again from data, so the
            // same object has to be passed down unchanged.
            SteelDoorFrame doorFrame = (data as SteelDoor).DoorFrame;

            // Moves the origin to location, so the frame center is X 0 and the level below the
            // opening is Y 0 in everything that follows. The move by minus location at the end
            // undoes this; a return added between the two would leave every later command in the
            // list offset.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            double rabbet = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 12.5 : 12;
            // Width reported by the frame. Draw uses it only for DurchlaufendeWand, where the
            // drawn wall runs along the frame and its length depends on this value.
            double frameWidth = doorFrame.GetFrameWidth();

            // Stays 0 for views that do not set it. B-B and detail A compute it from the wall
            // direction before drawing center lines and dimensions. For a direction outside the
            // two cases it stays 0, so in B-B the center lines end at Y 200 and the width
            // dimension sits at Y 250.
            double pullSideOffset = 0;

            switch (views)
            {
                // Front elevation of the opening, drawn gray around the frame center.
                // FinishedFloorLevelToWallOpening lifts it off Y 0, and no helper is called.
                case Views.FrontElevation:
                    // A type 3 block frame gets no elevation geometry at all; only the two UCS
                    // moves are emitted for it.
                    if (doorFrame.FrameKind != FrameKind.BlockzargeTyp3)
                    {
                        // Main box
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });

                        string linetype = string.Empty;

                        // The five frame kinds listed first always draw the opening outline dashed
                        // with HIDDEN.
                        switch (doorFrame.FrameKind)
                        {
                            case FrameKind.Eckzarge:
                            case FrameKind.ZweiteiligeUmfassungszarge:
                            case FrameKind.Umfassungszarge:
                            case FrameKind.Gegenzarge:
                            case FrameKind.Ergänzungszarge:
                                linetype = "HIDDEN";
                                break;
                            // Frame kinds not listed above are dashed only in a MauerwerkBeton
                            // wall. In any other wall no linetype is chosen.
                            default:
                                if (WallKind == WallKind.MauerwerkBeton)
                                {
                                    linetype = "HIDDEN";
                                }
                                break;
                        }

                        // When no case chose a linetype, no Celtype command is emitted, so the
                        // outline takes whatever linetype is current from earlier commands in the
                        // list.
                        if (linetype != string.Empty)
                        {
                            commands.Add(new SystemVariables.Celtype() { LineTypeName = linetype });
                        }

                        // Open polyline (Flags 0) over the left side, head and right side of the
                        // opening. With the defaults, a floor offset of 0 and an opening height of
                        // 2100, its corners are (-1250, 0), (-1250, 2100), (1250, 2100) and (1250,
                        // 0). The bottom edge is a separate line so that it can take another
                        // linetype.
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                            {
                                new Vertex() { X = -LeftFromCenter, Y = FinishedFloorLevelToWallOpening, Bulge = 0 },
                                new Vertex() { X = -LeftFromCenter, Y = FinishedFloorLevelToWallOpening + WallOpeningHeight, Bulge = 0 },
                                new Vertex() { X = RightFromCenter, Y = FinishedFloorLevelToWallOpening + WallOpeningHeight, Bulge = 0 },
                                new Vertex() { X = RightFromCenter, Y = FinishedFloorLevelToWallOpening, Bulge = 0 }
                            }
                        });

                        // Sills B1 and B2 keep the linetype chosen above for the bottom edge, so
                        // it stays dashed when HIDDEN was set. Every other sill resets to ByLayer
                        // first and draws the bottom edge solid.
                        if (!(doorFrame.FrameSill == FrameSill.B1 || doorFrame.FrameSill == FrameSill.B2))
                        {
                            commands.Add(new SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                        }

                        // Bottom edge of the opening from -LeftFromCenter to RightFromCenter at
                        // the opening's lower level, using the linetype settled just above.
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                            {
                                new Vertex() { X = -LeftFromCenter, Y = FinishedFloorLevelToWallOpening, Bulge = 0 },
                                new Vertex() { X = RightFromCenter, Y = FinishedFloorLevelToWallOpening, Bulge = 0 }
                            }
                        });

                        // Restores ByLayer linetype and color index 256 (ByLayer), so entities
                        // added after this view do not inherit the gray dashed settings.
                        commands.Add(new SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                    }
                    break;
                case Views.CrossSectionAA:
                    // The header sits at the opening head and the sill at the opening bottom, both
                    // on X 0. Each helper adds its own UCS shift, so inside it Y 0 is that edge of
                    // the opening. The order of the two calls changes only the command sequence,
                    // not any positions.
                    DrawHeader(commands, views, new XY() { X = 0, Y = FinishedFloorLevelToWallOpening + WallOpeningHeight }, data);
                    DrawSill(commands, views, new XY() { X = 0, Y = FinishedFloorLevelToWallOpening }, data);
                    // Both helpers end with ByLayer color. Setting it again here keeps the height
                    // dimension's color independent of what the helpers emitted last.
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });

                    // Opening-height dimension on the wall face at X minus WallThickness. With
                    // wall hatching the lower extension line starts at that face, otherwise 100
                    // further out, and the dimension line lies 350 beyond the face. Only the Y
                    // difference is measured, so with a floor offset of 0 and height 2100 it shows
                    // the abbreviation followed by 2100, "<>" standing for the measured value.
                    commands.Add(new Dimvertical()
                    {
                        StartPoint = new XY() { X = -(WallThickness + (doorFrame.IsWallHatch ? 0 : 100)), Y = FinishedFloorLevelToWallOpening },
                        EndPoint = new XY() { X = -WallThickness, Y = FinishedFloorLevelToWallOpening + WallOpeningHeight },
                        Location = new XY() { X = -(WallThickness + 350), Y = FinishedFloorLevelToWallOpening },
                        TextOverride = Telderel.CAD.Properties.Resources.StructuralDimensionAbbr + " <>"
                    });
                    break;
                case Views.CrossSectionBB:
                    // Each jamb's wall edge lands on an opening side. DrawJamb builds the Links
                    // wall toward negative X and the Rechts wall toward positive X, so both walls
                    // lie outside the opening.
                    DrawJamb(Detail.Links, commands, views, new XY() { X = -LeftFromCenter, Y = 0 }, data);
                    DrawJamb(Detail.Rechts, commands, views, new XY() { X = RightFromCenter, Y = 0 }, data);

                    // How far the center lines and the width dimension reach. Wandscheibe uses
                    // WallThickness + 175, which is 415 with a 240 wall. DurchlaufendeWand uses
                    // frameWidth + 175, 275 with a frame width of 100, because there the drawn
                    // wall runs along the frame instead of across its thickness.
                    switch (FrameToWallDirection)
                    {
                        case FrameToWallDirection.Wandscheibe:
                            pullSideOffset = WallThickness + 175;
                            break;
                        case FrameToWallDirection.DurchlaufendeWand:
                            pullSideOffset = frameWidth + 175;
                            break;
                    }

                    // center lines
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 1 });
                    // Red CENTER lines mark the two frame axes at plus and minus half the
                    // coordinating width, for example ±1230 for 2460. They run from 150 below the
                    // pull face to 200 past pullSideOffset, which is 615 with a 240 wall, and need
                    // not coincide with the wall edges.
                    commands.Add(new SystemVariables.Celtype() { LineTypeName = "CENTER" });

                    // left frame height
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>()
                        {
                                new Vertex() { X = -doorFrame.CoordinatingSizeWidth * 0.5, Y = -150, Bulge = 0 },
                                new Vertex() { X = -doorFrame.CoordinatingSizeWidth * 0.5, Y = pullSideOffset + 200, Bulge = 0 }
                        }
                    });

                    // right frame height
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>()
                        {
                                new Vertex() { X = doorFrame.CoordinatingSizeWidth * 0.5, Y = -150, Bulge = 0 },
                                new Vertex() { X = doorFrame.CoordinatingSizeWidth * 0.5, Y = pullSideOffset + 200, Bulge = 0 }
                        }
                    });

                    // Back to ByLayer color and linetype before the dimensions, so they are not
                    // drawn red and dashed.
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                    commands.Add(new SystemVariables.Celtype() { LineTypeName = "ByLayer" });

                    // Opening-width dimensions: each spans -LeftFromCenter to RightFromCenter,
                    // 2500 with the defaults, and lies 250 past pullSideOffset. The cases differ
                    // only in the Y where the extension lines start.
                    switch (FrameToWallDirection)
                    {
                        case FrameToWallDirection.Wandscheibe:
                            // Wandscheibe measures the width at the push face, Y = WallThickness.
                            commands.Add(new Dimhorizontal()
                            {
                                StartPoint = new XY() { X = -LeftFromCenter, Y = WallThickness },
                                EndPoint = new XY() { X = RightFromCenter, Y = WallThickness },
                                Location = new XY() { X = -LeftFromCenter, Y = pullSideOffset + 250 },
                                TextOverride = Telderel.CAD.Properties.Resources.StructuralDimensionAbbr + " <>"
                            });

                            // Wall thickness, measured at the far end of the 150-wide left wall
                            // piece (X -1400 with LeftFromCenter 1250) and placed 175 further out.
                            // A bare "<>" prints only the measured value, 240 for a 240 wall.
                            commands.Add(new Dimvertical()
                            {
                                StartPoint = new XY() { X = -(LeftFromCenter + 150), Y = 0 },
                                EndPoint = new XY() { X = -(LeftFromCenter + 150), Y = WallThickness },
                                Location = new XY() { X = -(LeftFromCenter + 150 + 175), Y = 0 },
                                TextOverride = "<>"
                            });

                            // Only MauerwerkBeton adds an overall dimension over both plasters,
                            // placed 300 out so it clears the thickness dimension. It runs from
                            // minus the pull plaster to WallThickness plus the push plaster: -10
                            // to 250, giving 260 with the defaults. A zero plaster simply shrinks
                            // it to the wall thickness.
                            if (WallKind == WallKind.MauerwerkBeton)
                            {
                                commands.Add(new Dimvertical()
                                {
                                    StartPoint = new XY() { X = -(LeftFromCenter + 150), Y = -PlasterThicknessPullSide },
                                    EndPoint = new XY() { X = -(LeftFromCenter + 150), Y = WallThickness + PlasterThicknessPushSide },
                                    Location = new XY() { X = -(LeftFromCenter + 150 + 300), Y = 0 },
                                    TextOverride = "<>"
                                });
                            }
                            break;
                        case FrameToWallDirection.DurchlaufendeWand:
                            // DurchlaufendeWand in masonry: the start Y follows the frame
                            // position. Bandseite uses frameWidth minus the pull plaster (90 with
                            // 100 and 10), Mittig uses frameWidth, and Bandgegenseite uses
                            // frameWidth plus the push plaster (110).
                            if (WallKind == WallKind.MauerwerkBeton)
                            {
                                // A frame position outside these three cases adds no width
                                // dimension for a MauerwerkBeton wall.
                                switch (FrameToWallPosition)
                                {
                                    case FrameToWallPosition.Bandseite:
                                        commands.Add(new Dimhorizontal()
                                        {
                                            StartPoint = new XY() { X = -LeftFromCenter, Y = (frameWidth - PlasterThicknessPullSide) },
                                            EndPoint = new XY() { X = RightFromCenter, Y = (frameWidth - PlasterThicknessPullSide) },
                                            Location = new XY() { X = -LeftFromCenter, Y = pullSideOffset + 250 },
                                            TextOverride = Telderel.CAD.Properties.Resources.StructuralDimensionAbbr + " <>"
                                        });
                                        break;
                                    case FrameToWallPosition.Mittig:
                                        commands.Add(new Dimhorizontal()
                                        {
                                            StartPoint = new XY() { X = -LeftFromCenter, Y = frameWidth },
                                            EndPoint = new XY() { X = RightFromCenter, Y = frameWidth },
                                            Location = new XY() { X = -LeftFromCenter, Y = pullSideOffset + 250 },
                                            TextOverride = Telderel.CAD.Properties.Resources.StructuralDimensionAbbr + " <>"
                                        });
                                        break;
                                    case FrameToWallPosition.Bandgegenseite:
                                        commands.Add(new Dimhorizontal()
                                        {
                                            StartPoint = new XY() { X = -LeftFromCenter, Y = (frameWidth + PlasterThicknessPushSide) },
                                            EndPoint = new XY() { X = RightFromCenter, Y = (frameWidth + PlasterThicknessPushSide) },
                                            Location = new XY() { X = -LeftFromCenter, Y = pullSideOffset + 250 },
                                            TextOverride = Telderel.CAD.Properties.Resources.StructuralDimensionAbbr + " <>"
                                        });
                                        break;
                                }
                            }
                            else
                            {
                                // Without plaster the width is measured at Y = frameWidth,
                                // whatever the frame position.
                                commands.Add(new Dimhorizontal()
                                {
                                    StartPoint = new XY() { X = -LeftFromCenter, Y = frameWidth },
                                    EndPoint = new XY() { X = RightFromCenter, Y = frameWidth },
                                    Location = new XY() { X = -LeftFromCenter, Y = pullSideOffset + 250 },
                                    TextOverride = Telderel.CAD.Properties.Resources.StructuralDimensionAbbr + " <>"
                                });
                            }
                            break;
                    }
                    break;
                case Views.DetailA:
                    // Offset from the right wall edge to the right frame axis: RightFromCenter
                    // minus half the coordinating width, 1250 - 1230 = 20. Drawing the right jamb
                    // there moves every B-B coordinate by minus half the width, which puts the
                    // frame axis on X 0, where the center line below goes.
                    double detailXOffset = RightFromCenter - doorFrame.CoordinatingSizeWidth * 0.5;

                    // Only the right jamb is drawn in detail A. It uses the same DrawJamb geometry
                    // as in B-B, shifted left by half the coordinating width.
                    DrawJamb(Detail.Rechts, commands, views, new XY() { X = detailXOffset, Y = 0 }, data);

                    // Detail A reaches 250 past the wall or frame instead of 175 as in B-B: 490
                    // with a 240 wall for Wandscheibe, or 350 with a frame width of 100 for
                    // DurchlaufendeWand.
                    switch (FrameToWallDirection)
                    {
                        case FrameToWallDirection.Wandscheibe:
                            pullSideOffset = WallThickness + 250;
                            break;
                        case FrameToWallDirection.DurchlaufendeWand:
                            pullSideOffset = frameWidth + 250;
                            break;
                    }

                    // center lines
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 1 });
                    // One red CENTER line on the frame axis from Y -150 to 50 past pullSideOffset,
                    // which is 540 with a 240 wall.
                    commands.Add(new SystemVariables.Celtype() { LineTypeName = "CENTER" });

                    // Centerline
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>()
                        {
                                new Vertex() { X = 0, Y = -150, Bulge = 0 },
                                new Vertex() { X = 0, Y = pullSideOffset + 50, Bulge = 0 }
                        }
                    });

                    // ByLayer again before the dimensions.
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                    commands.Add(new SystemVariables.Celtype() { LineTypeName = "ByLayer" });

                    // Chained wall dimensions are added only for Wandscheibe. A DurchlaufendeWand
                    // detail gets just the jamb and the center line.
                    if (FrameToWallDirection == FrameToWallDirection.Wandscheibe)
                    {
                        // Dimension scale 10 stays in effect for every dimension added after it in
                        // the list, because nothing in this method sets it again.
                        commands.Add(new SystemVariables.Dimscale() { Scale = 10 });

                        // Pull-plaster dimension from the pull face at Y 0 to minus the pull
                        // plaster. It sits on the far end of the 150-wide wall piece (X 170 in the
                        // example) and is placed 100 further out. It is skipped when that plaster
                        // is not above 0 or the wall is not MauerwerkBeton.
                        if (WallKind == WallKind.MauerwerkBeton && PlasterThicknessPullSide > 0)
                        {

                            commands.Add(new Dimvertical()
                            {
                                StartPoint = new XY() { X = detailXOffset + 150, Y = 0 },
                                EndPoint = new XY() { X = detailXOffset + 150, Y = -PlasterThicknessPullSide },
                                Location = new XY() { X = detailXOffset + 150 + 100, Y = 0 },
                                TextOverride = "<>"
                            });
                        }

                        // Dimtix on forces the text of the wall-thickness dimension between its
                        // extension lines. Turning it off right after lets the short plaster
                        // dimensions on either side keep their usual text placement.
                        commands.Add(new SystemVariables.Dimtix() { BetweenOn = true });
                        commands.Add(new Dimvertical()
                        {
                            StartPoint = new XY() { X = detailXOffset + 150, Y = 0 },
                            EndPoint = new XY() { X = detailXOffset + 150, Y = WallThickness },
                            Location = new XY() { X = detailXOffset + 150 + 100, Y = 0 },
                            TextOverride = "<>"
                        });
                        commands.Add(new SystemVariables.Dimtix() { BetweenOn = false });

                        // Push-plaster dimension from WallThickness to WallThickness plus the push
                        // plaster, 240 to 250 in the example. It shares the X line of the two
                        // before it, so the three read as a chain across the wall.
                        if (WallKind == WallKind.MauerwerkBeton && PlasterThicknessPushSide > 0)
                        {
                            commands.Add(new Dimvertical()
                            {
                                StartPoint = new XY() { X = detailXOffset + 150, Y = WallThickness },
                                EndPoint = new XY() { X = detailXOffset + 150, Y = WallThickness + PlasterThicknessPushSide },
                                Location = new XY() { X = detailXOffset + 150 + 100, Y = WallThickness },
                                TextOverride = "<>"
                            });
                        }
                    }
                    break;
                case Views.DetailB:
                    // Details B and C draw the sill or the header alone at the current origin, so
                    // Y 0 is the sill line or the head line itself.
                    DrawSill(commands, views, new XY() { X = 0, Y = 0 }, data);
                    break;
                case Views.DetailC:
                    DrawHeader(commands, views, new XY() { X = 0, Y = 0 }, data);
                    break;
            }

            // Undoes the shift from the start. Each helper restored its own shift, so the whole
            // call leaves the origin unchanged.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Draws the wall above the opening in vertical section. The wall spans X minus
        /// WallThickness (push face) to 0 (pull face) and Y 0 (opening head) up to 150. WallKind
        /// chooses the material drawing and frame kind chooses the plaster and stud details; a red
        /// clearance line below the head follows for every wall kind. The entry shift is undone at
        /// exit.
        /// </summary>
        private void DrawHeader(List<Telderel.CAD.Drafting.Command> commands, Views views, XY location, object data)
        {
            SteelDoorFrame doorFrame = (data as SteelDoor).DoorFrame;

            // Local origin: X 0 is the pull face and Y 0 the opening head. Draw passes the head
            // height for section A-A and the origin for detail C.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            // Rabbet value: 12.5 for Dickfalz and 12 otherwise. It is added back to throatOffsetX
            // wherever a plaster line returns toward the frame.
            double rabbet = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 12.5 : 12;
            double frameWidth = doorFrame.GetFrameWidth();

            // X where plaster returns end, measured from the pull face. The seven frame kinds in
            // the first case take the frame's ThroatOffsetPullSide unchanged; block types 1, 2, 5
            // and 6 compute it from the frame position below. Any other kind or position leaves it
            // 0.
            double throatOffsetX = 0;

            // Scratch values shared by the plaster blocks below. For some frame kinds the
            // push-plaster block adjusts whatever the pull-plaster block left in pushSideOffset,
            // so the two blocks must keep this order.
            double pushSideOffset = 0;
            double pullSideOffset = 0;

            switch (doorFrame.FrameKind)
            {
                case FrameKind.Eckzarge:
                case FrameKind.ZweiteiligeUmfassungszarge:
                case FrameKind.Umfassungszarge:
                case FrameKind.Gegenzarge:
                case FrameKind.Ergänzungszarge:
                case FrameKind.BlockzargeTyp3:
                case FrameKind.BlockzargeTyp4:
                    throatOffsetX = doorFrame.ThroatOffsetPullSide;
                    break;
                case FrameKind.BlockzargeTyp1:
                case FrameKind.BlockzargeTyp2:
                case FrameKind.BlockzargeTyp5:
                case FrameKind.BlockzargeTyp6:
                    // Block types: with rabbet 12, plaster 10, a 240 wall and frame width 100,
                    // Bandseite gives -(12 - 10) = -2, Mittig gives -(120 - 50 + 12) = -82 and
                    // Bandgegenseite gives -(240 - 100 + 12 + 10) = -162.
                    switch (FrameToWallPosition)
                    {
                        case FrameToWallPosition.Bandseite:
                            throatOffsetX = -(rabbet - PlasterThicknessPullSide);
                            break;
                        case FrameToWallPosition.Mittig:
                            throatOffsetX = -((WallThickness * 0.5) - (frameWidth * 0.5) + rabbet);
                            break;
                        case FrameToWallPosition.Bandgegenseite:
                            throatOffsetX = -(WallThickness - frameWidth + rabbet + PlasterThicknessPushSide);
                            break;
                    }
                    break;
            }

            // Wall
            switch (WallKind)
            {
                case WallKind.MauerwerkBeton:
                case WallKind.SichtmauerwerkSichtbeton:
                    // Masonry and fair-faced walls get a 45° user hatch at spacing 40 over the
                    // 150-high strip. A separate open outline draws three sides of it and leaves
                    // the top edge at Y 150 undrawn.
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                    commands.Add(new Hatch()
                    {
                        PatternType = PatternType.User,
                        Angle = 45,
                        Spacing = 40,
                        Double = false,
                        Flags = (int)HatchFlags.Associative,
                        Boundary = new List<Vertex>()
                        {
                            new Vertex() { X = 0, Y = 150, Bulge = 0 },
                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                            new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                            new Vertex() { X = -WallThickness, Y = 150, Bulge = 0 }
                        }
                    });

                    // Outline with the same corners as the hatch boundary, minus the closing edge,
                    // because Flags is 0.
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>()
                        {
                            new Vertex() { X = 0, Y = 150, Bulge = 0 },
                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                            new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                            new Vertex() { X = -WallThickness, Y = 150, Bulge = 0 }
                        }
                    });

                    // Plaster only for MauerwerkBeton; SichtmauerwerkSichtbeton stops after the
                    // hatch.
                    if (WallKind == WallKind.MauerwerkBeton)
                    {
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                        // Pull plaster: pushSideOffset becomes the Y where the line at X = pull
                        // plaster stops. Types 3 and 4 have no case in either switch below, so
                        // they get no pull-plaster line.
                        if (PlasterThicknessPullSide > 0)
                        {
                            switch (doorFrame.FrameKind)
                            {
                                case FrameKind.Eckzarge:
                                case FrameKind.ZweiteiligeUmfassungszarge:
                                case FrameKind.Umfassungszarge:
                                case FrameKind.Gegenzarge:
                                case FrameKind.Ergänzungszarge:
                                    pushSideOffset = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 81 : 65;
                                    pushSideOffset -= doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 42 : 26;
                                    pushSideOffset -= doorFrame.JointClearanceHeader;
                                    break;
                                case FrameKind.BlockzargeTyp1:
                                case FrameKind.BlockzargeTyp2:
                                case FrameKind.BlockzargeTyp5:
                                case FrameKind.BlockzargeTyp6:
                                    // Block types 1, 2, 5 and 6 use minus the reveal plaster, -22,
                                    // so the line runs 22 below the head into the opening.
                                    pushSideOffset = -PlasterThicknessReveal;
                                    break;
                            }

                            // The five frame kinds get one vertical line from the top of the strip
                            // down to that Y.
                            switch (doorFrame.FrameKind)
                            {
                                case FrameKind.Eckzarge:
                                case FrameKind.ZweiteiligeUmfassungszarge:
                                case FrameKind.Umfassungszarge:
                                case FrameKind.Gegenzarge:
                                case FrameKind.Ergänzungszarge:
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = PlasterThicknessPullSide, Y = 150, Bulge = 0 },
                                            new Vertex() { X = PlasterThicknessPullSide, Y = pushSideOffset, Bulge = 0 }
                                        }
                                    });
                                    break;
                                case FrameKind.BlockzargeTyp1:
                                case FrameKind.BlockzargeTyp2:
                                case FrameKind.BlockzargeTyp5:
                                case FrameKind.BlockzargeTyp6:
                                    // Block types add a return along Y = -22 to X = throatOffsetX
                                    // + rabbet, for example -82 + 12 = -70 for Mittig. For
                                    // Bandseite that X equals the pull plaster, so the return has
                                    // no length.
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = PlasterThicknessPullSide, Y = 150, Bulge = 0 },
                                            new Vertex() { X = PlasterThicknessPullSide, Y = pushSideOffset, Bulge = 0 },
                                            new Vertex() { X = throatOffsetX + rabbet, Y = pushSideOffset, Bulge = 0 }
                                        }
                                    });
                                    break;
                            }
                        }

                        // Push plaster: pushSideOffset is set again per frame kind and, for
                        // Eckzarge, pullSideOffset becomes the length of the return. Zweiteilige,
                        // Umfassungszarge, Gegenzarge and Ergänzungszarge subtract from the value
                        // the pull block left: 34 in the example when pull plaster was drawn, 0
                        // otherwise.
                        if (PlasterThicknessPushSide > 0)
                        {
                            switch (doorFrame.FrameKind)
                            {
                                case FrameKind.Eckzarge:
                                    // Eckzarge: the Y offset is 10 (17 for Dickfalz) plus the
                                    // header clearance, 15 with a clearance of 5, and the line
                                    // uses it negated.
                                    pushSideOffset = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 17 : 10;
                                    pushSideOffset += doorFrame.JointClearanceHeader;

                                    // The return length starts at 83 (69.5 for Dickfalz), minus
                                    // the throat offset: 63 with an offset of 20. It then becomes
                                    // push plaster + wall - 63 = 10 + 240 - 63 = 187.
                                    pullSideOffset = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 69.5 : 83;
                                    pullSideOffset -= doorFrame.ThroatOffsetPullSide;
                                    pullSideOffset = PlasterThicknessPushSide + WallThickness - pullSideOffset;
                                    break;
                                case FrameKind.ZweiteiligeUmfassungszarge:
                                    if (doorFrame.Rabbet == DoorPanelEdge.Dickfalz)
                                    {
                                        // Only Dickfalz changes the value, by 84 minus the
                                        // push-side face width, for example 84 - 60 = 24. Without
                                        // Dickfalz the line stops where the pull block left it: 34
                                        // above the head, or at the head when there was no pull
                                        // plaster.
                                        pushSideOffset -= 84 - doorFrame.FaceWidthPushSide;
                                    }
                                    break;
                                case FrameKind.Umfassungszarge:
                                case FrameKind.Gegenzarge:
                                    // Umfassungszarge and Gegenzarge subtract 51 for Dickfalz and
                                    // 45 otherwise: 34 - 45 = -11, so the push line ends 11 below
                                    // the head.
                                    pushSideOffset -= doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 51 : 45;
                                    break;
                                case FrameKind.Ergänzungszarge:
                                    // Ergänzungszarge subtracts 51 or 35: 34 - 35 = -1 in the
                                    // example.
                                    pushSideOffset -= doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 51 : 35;
                                    break;
                                case FrameKind.BlockzargeTyp1:
                                case FrameKind.BlockzargeTyp2:
                                case FrameKind.BlockzargeTyp5:
                                case FrameKind.BlockzargeTyp6:
                                    // Block types 1, 2, 5 and 6 drop the earlier value and use
                                    // -22, like the pull side. Types 3 and 4 have no case here, so
                                    // they keep 0, since the pull block never set anything for
                                    // them.
                                    pushSideOffset = -PlasterThicknessReveal;
                                    break;
                            }

                            switch (doorFrame.FrameKind)
                            {
                                case FrameKind.Eckzarge:
                                    // Eckzarge runs down the push face at X -(240 + 10) = -250 to
                                    // Y -15, then returns to X -(250 - 187) = -63.
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = 150, Bulge = 0 },
                                            new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = -pushSideOffset, Bulge = 0 },
                                            new Vertex() { X =  -((WallThickness + PlasterThicknessPushSide) - pullSideOffset) , Y = -pushSideOffset, Bulge = 0 }
                                        }
                                    });
                                    break;
                                case FrameKind.ZweiteiligeUmfassungszarge:
                                case FrameKind.BlockzargeTyp3:
                                case FrameKind.BlockzargeTyp4:
                                    // Zweiteilige and block types 3 and 4 return along that Y to X
                                    // = throatOffsetX + rabbet - frameWidth. With a throat offset
                                    // of 20, rabbet 12 and width 100 that is -68.
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = 150, Bulge = 0 },
                                            new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = pushSideOffset, Bulge = 0 },
                                            new Vertex() { X = (throatOffsetX + rabbet) - frameWidth, Y = pushSideOffset, Bulge = 0 }
                                        }
                                    });
                                    break;
                                default:
                                    // Every other kind, block types 1, 2, 5 and 6 included, draws
                                    // only the vertical push-face line. It ends at pushSideOffset:
                                    // -22 for those block types, -11 in the Umfassungszarge
                                    // example.
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = 150, Bulge = 0 },
                                            new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = pushSideOffset, Bulge = 0 }
                                        }
                                    });
                                    break;
                            }
                        }
                    }
                    break;
                // Aerated concrete draws the outline only, with no hatch and no plaster, whatever
                // the plaster settings.
                case WallKind.Porenbeton:
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>()
                        {
                            new Vertex() { X = 0, Y = 150, Bulge = 0 },
                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                            new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                            new Vertex() { X = -WallThickness, Y = 150, Bulge = 0 }
                        }
                    });
                    break;
                // Stud walls draw the same outline, then inner lines that depend on frame kind,
                // all at fixed offsets from the wall faces.
                case WallKind.StänderwandStahl:
                case WallKind.StänderwandHolz:
                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>()
                        {
                            new Vertex() { X = 0, Y = 150, Bulge = 0 },
                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                            new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                            new Vertex() { X = -WallThickness, Y = 150, Bulge = 0 }
                        }
                    });

                    // Eckzarge and every block type get two horizontals across the wall at 12.5
                    // and 25 above the head. Four verticals follow, 12.5 and 25 in from each face,
                    // from Y 25 to the top of the strip.
                    switch (doorFrame.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                        case FrameKind.BlockzargeTyp1:
                        case FrameKind.BlockzargeTyp2:
                        case FrameKind.BlockzargeTyp3:
                        case FrameKind.BlockzargeTyp4:
                        case FrameKind.BlockzargeTyp5:
                        case FrameKind.BlockzargeTyp6:
                            // With a 240 wall the two horizontals run from X 0 to -240. The
                            // verticals below sit at X -12.5, -25, -215 and -227.5.
                            commands.Add(new Pline() // outer frame line
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = 0, Y = 12.5, Bulge = 0 },
                                    new Vertex() { X = -WallThickness, Y = 12.5, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline() // first square steel tube
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = 0, Y = 25, Bulge = 0 },
                                    new Vertex() { X = -WallThickness, Y = 25, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline() // partitioning wall line
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = -12.5, Y = 150, Bulge = 0 },
                                    new Vertex() { X = -12.5, Y = 25, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline() // second square steel tube
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = -25, Y = 150, Bulge = 0 },
                                    new Vertex() { X = -25, Y = 25, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline() // second square steel tube
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = -(WallThickness - 25), Y = 150, Bulge = 0 },
                                    new Vertex() { X = -(WallThickness - 25), Y = 25, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline() // top pull line
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = -(WallThickness - 12.5), Y = 150, Bulge = 0 },
                                    new Vertex() { X = -(WallThickness - 12.5), Y = 25, Bulge = 0 }
                                }
                            });

                            // Color back to ByLayer before the inner shape, so it takes the layer
                            // color instead of gray.
                            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });

                            // Timber studs get a closed box between the 25 lines from Y 25 to 85,
                            // 190 wide in a 240 wall. Steel studs get an open three-sided shape
                            // inset by 3, from X -28 to -212 and Y 28 to 85, with its top edge
                            // left out.
                            if (WallKind == WallKind.StänderwandHolz)
                            {
                                commands.Add(new Pline() // light gray frame line
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -25, Y = 85, Bulge = 0 },
                                        new Vertex() { X = -25, Y = 25, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25), Y = 25, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25), Y = 85, Bulge = 0 }
                                    }
                                });
                            }
                            else
                            {
                                commands.Add(new Pline() // light gray frame line
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -28, Y = 85, Bulge = 0 },
                                        new Vertex() { X = -28, Y = 28, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25 - 3), Y = 28, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25 - 3), Y = 85, Bulge = 0 }
                                    }
                                });
                            }
                            break;
                        // These four frame kinds draw no horizontals. Their verticals run down to
                        // the head at Y 0, and the inner shape spans Y 0 to 60 for timber (closed)
                        // or 3 to 60 for steel (open).
                        case FrameKind.ZweiteiligeUmfassungszarge:
                        case FrameKind.Umfassungszarge:
                        case FrameKind.Gegenzarge:
                        case FrameKind.Ergänzungszarge:
                            // Verticals 12.5 and 25 from each face, at X -12.5, -25, -215 and
                            // -227.5 with a 240 wall.
                            commands.Add(new Pline() // push middle line
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = -12.5, Y = 150, Bulge = 0 },
                                    new Vertex() { X = -12.5, Y = 0, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline() // second square steel tube
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = -25, Y = 150, Bulge = 0 },
                                    new Vertex() { X = -25, Y = 0, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline() // second square steel tube
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = -(WallThickness - 25), Y = 150, Bulge = 0 },
                                    new Vertex() { X = -(WallThickness - 25), Y = 0, Bulge = 0 }
                                }
                            });

                            commands.Add(new Pline() // pull middle line
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>()
                                {
                                    new Vertex() { X = -(WallThickness - 12.5), Y = 150, Bulge = 0 },
                                    new Vertex() { X = -(WallThickness - 12.5), Y = 0, Bulge = 0 }
                                }
                            });

                            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });

                            // The same timber/steel split as above, moved down to the head: the
                            // timber box spans X -25 to -215, and the steel shape keeps its 3
                            // inset on three sides.
                            if (WallKind == WallKind.StänderwandHolz)
                            {
                                commands.Add(new Pline() // light gray frame line
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -25, Y = 60, Bulge = 0 },
                                        new Vertex() { X = -25, Y = 0, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25), Y = 0, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25), Y = 60, Bulge = 0 }
                                    }
                                });
                            }
                            else
                            {
                                commands.Add(new Pline() // light gray frame line
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -28, Y = 60, Bulge = 0 },
                                        new Vertex() { X = -28, Y = 3, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25 - 3), Y = 3, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25 - 3), Y = 60, Bulge = 0 }
                                    }
                                });
                            }
                            break;
                    }
                    break;
            }

            // Header clearance line
            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 1 });
            // Clearance line: red CENTER at Y = -JointClearanceHeader (-5 in the example), from
            // 200 beyond the push face to 100 past the pull face. It is drawn for every wall kind,
            // including kinds with no case above.
            commands.Add(new SystemVariables.Celtype() { LineTypeName = "CENTER" });

            // pullSideOffset is reused here only to hold the line's Y; its plaster value is no
            // longer needed.
            pullSideOffset = -(doorFrame.JointClearanceHeader);
            commands.Add(new Pline()
            {
                Flags = 0,
                Vertices = new List<Vertex>()
                {
                    new Vertex() { X = -(WallThickness + 200), Y = pullSideOffset, Bulge = 0 },
                    new Vertex() { X = 100, Y = pullSideOffset, Bulge = 0 }
                }
            });

            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
            commands.Add(new SystemVariables.Celtype() { LineTypeName = "ByLayer" });

            // Undoes the entry shift, so the caller's origin is unchanged.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Mirror of DrawHeader below the opening. The wall strip runs from Y 0 down to -150, and
        /// plaster offsets are negated in Y. The wall is drawn only when the frame asks for wall
        /// hatching or in the four-sided B1/B2 case below; otherwise gray floor fills are drawn by
        /// sill type. A clearance line above the sill is added only for hatching or sills B1 and
        /// B2.
        /// </summary>
        private void DrawSill(List<Telderel.CAD.Drafting.Command> commands, Views views, XY location, object data)
        {
            SteelDoorFrame doorFrame = (data as SteelDoor).DoorFrame;

            // Local origin: X 0 is the pull face and Y 0 the sill line. Draw passes the opening
            // bottom for section A-A and the origin for detail B.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            double rabbet = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 12.5 : 12;
            double frameWidth = doorFrame.GetFrameWidth();

            double throatOffsetX = 0;

            double pushSideOffset = 0;
            double pullSideOffset = 0;

            // Computed as in DrawHeader. Besides ending the plaster returns, for sill C2 it also
            // anchors the raised strip.
            switch (doorFrame.FrameKind)
            {
                case FrameKind.Eckzarge:
                case FrameKind.ZweiteiligeUmfassungszarge:
                case FrameKind.Umfassungszarge:
                case FrameKind.Gegenzarge:
                case FrameKind.Ergänzungszarge:
                case FrameKind.BlockzargeTyp3:
                case FrameKind.BlockzargeTyp4:
                    throatOffsetX = doorFrame.ThroatOffsetPullSide;
                    break;
                case FrameKind.BlockzargeTyp1:
                case FrameKind.BlockzargeTyp2:
                case FrameKind.BlockzargeTyp5:
                case FrameKind.BlockzargeTyp6:
                    switch (FrameToWallPosition)
                    {
                        case FrameToWallPosition.Bandseite:
                            throatOffsetX = -(rabbet - PlasterThicknessPullSide);
                            break;
                        case FrameToWallPosition.Mittig:
                            throatOffsetX = -((WallThickness * 0.5) - (frameWidth * 0.5) + rabbet);
                            break;
                        case FrameToWallPosition.Bandgegenseite:
                            throatOffsetX = -(WallThickness - frameWidth + rabbet + PlasterThicknessPushSide);
                            break;
                    }
                    break;
            }

            // Wall and doorframe section line
            bool showWall = doorFrame.IsWallHatch;

            // The wall is shown when the frame asks for hatching, or when all three hold: sill B1
            // or B2, frame kind Gegenzarge, Ergänzungszarge or ZweiteiligeUmfassungszarge, and a
            // four-sided frame. An Umfassungszarge on sill B1 without hatching, for example, falls
            // through to the floor drawing.
            showWall |= (doorFrame.FrameSill == FrameSill.B1 || doorFrame.FrameSill == FrameSill.B2) && (doorFrame.FrameKind == FrameKind.Gegenzarge || doorFrame.FrameKind == FrameKind.Ergänzungszarge || doorFrame.FrameKind == FrameKind.ZweiteiligeUmfassungszarge) && doorFrame.FrameFourSided;

            // Inside this branch the wall kinds are handled as in DrawHeader, with every Y
            // mirrored below the sill line.
            if (showWall)
            {
                switch (WallKind)
                {
                    case WallKind.MauerwerkBeton:
                    case WallKind.SichtmauerwerkSichtbeton:
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                        // Hatch of the wall strip below the sill, from Y 0 down to -150.
                        commands.Add(new Hatch()
                        {
                            PatternType = PatternType.User,
                            Angle = 45,
                            Spacing = 40,
                            Double = false,
                            Flags = (int)HatchFlags.Associative,
                            Boundary = new List<Vertex>()
                            {
                                new Vertex() { X = 0, Y = -150, Bulge = 0 },
                                new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness, Y = -150, Bulge = 0 }
                            }
                        });

                        // Outline with its bottom edge at Y -150 left open.
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                            {
                                new Vertex() { X = 0, Y = -150, Bulge = 0 },
                                new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness, Y = -150, Bulge = 0 }
                            }
                        });

                        // Plaster only for MauerwerkBeton; fair-faced walls stop after the hatch.
                        if (WallKind == WallKind.MauerwerkBeton)
                        {
                            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                            if (PlasterThicknessPullSide > 0)
                            {
                                switch (doorFrame.FrameKind)
                                {
                                    case FrameKind.Eckzarge:
                                    case FrameKind.ZweiteiligeUmfassungszarge:
                                    case FrameKind.Umfassungszarge:
                                    case FrameKind.Gegenzarge:
                                    case FrameKind.Ergänzungszarge:
                                        pushSideOffset = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 81 : 65;
                                        pushSideOffset -= doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 42 : 26;
                                        pushSideOffset -= doorFrame.JointClearanceHeader;
                                        break;
                                    case FrameKind.BlockzargeTyp1:
                                    case FrameKind.BlockzargeTyp2:
                                    case FrameKind.BlockzargeTyp5:
                                    case FrameKind.BlockzargeTyp6:
                                        pushSideOffset = -PlasterThicknessReveal;
                                        break;
                                }

                                switch (doorFrame.FrameKind)
                                {
                                    case FrameKind.Eckzarge:
                                    case FrameKind.ZweiteiligeUmfassungszarge:
                                    case FrameKind.Umfassungszarge:
                                    case FrameKind.Gegenzarge:
                                    case FrameKind.Ergänzungszarge:
                                        commands.Add(new Pline()
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>()
                                            {
                                                new Vertex() { X = PlasterThicknessPullSide, Y = -150, Bulge = 0 },
                                                new Vertex() { X = PlasterThicknessPullSide, Y = -pushSideOffset, Bulge = 0 }
                                            }
                                        });
                                        break;
                                    case FrameKind.BlockzargeTyp1:
                                    case FrameKind.BlockzargeTyp2:
                                    case FrameKind.BlockzargeTyp5:
                                    case FrameKind.BlockzargeTyp6:
                                        // Block types return along Y 22 to X = throatOffsetX +
                                        // rabbet, -70 for Mittig with the example numbers.
                                        commands.Add(new Pline()
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>()
                                            {
                                                new Vertex() { X = PlasterThicknessPullSide, Y = -150, Bulge = 0 },
                                                new Vertex() { X = PlasterThicknessPullSide, Y = -pushSideOffset, Bulge = 0 },
                                                new Vertex() { X = throatOffsetX + rabbet, Y = -pushSideOffset, Bulge = 0 }
                                            }
                                        });
                                        break;
                                }
                            }

                            // Push plaster: Eckzarge takes 10 or 17 plus JointClearanceSill, 17
                            // with a clearance of 7, and keeps that Y positive so the line reaches
                            // 17 into the opening. The other kinds adjust the pull block's value
                            // as in the header and end at -pushSideOffset, for example 11 for
                            // Umfassungszarge when 34 was left.
                            if (PlasterThicknessPushSide > 0)
                            {
                                switch (doorFrame.FrameKind)
                                {
                                    case FrameKind.Eckzarge:
                                        pushSideOffset = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 17 : 10;
                                        pushSideOffset += doorFrame.JointClearanceSill;

                                        // Same return length as in the header: 10 + 240 - (83 -
                                        // 20) = 187.
                                        pullSideOffset = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 69.5 : 83;
                                        pullSideOffset -= doorFrame.ThroatOffsetPullSide;
                                        pullSideOffset = PlasterThicknessPushSide + WallThickness - pullSideOffset;
                                        break;
                                    case FrameKind.ZweiteiligeUmfassungszarge:
                                        if (doorFrame.Rabbet == DoorPanelEdge.Dickfalz)
                                        {
                                            pushSideOffset -= 84 - doorFrame.FaceWidthPushSide;
                                        }
                                        break;
                                    case FrameKind.Umfassungszarge:
                                    case FrameKind.Gegenzarge:
                                        pushSideOffset -= doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 51 : 45;
                                        break;
                                    case FrameKind.Ergänzungszarge:
                                        pushSideOffset -= doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 51 : 35;
                                        break;
                                    case FrameKind.BlockzargeTyp1:
                                    case FrameKind.BlockzargeTyp2:
                                    case FrameKind.BlockzargeTyp5:
                                    case FrameKind.BlockzargeTyp6:
                                        pushSideOffset = -PlasterThicknessReveal;
                                        break;
                                }

                                switch (doorFrame.FrameKind)
                                {
                                    case FrameKind.Eckzarge:
                                        // Eckzarge runs up the push face at X -250 to Y 17, then
                                        // returns to X -63.
                                        commands.Add(new Pline()
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>()
                                            {
                                                new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = -150, Bulge = 0 },
                                                new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = pushSideOffset, Bulge = 0 },
                                                new Vertex() { X =  -((WallThickness + PlasterThicknessPushSide) - pullSideOffset), Y = pushSideOffset, Bulge = 0 }
                                            }
                                        });
                                        break;
                                    case FrameKind.ZweiteiligeUmfassungszarge:
                                    case FrameKind.BlockzargeTyp3:
                                    case FrameKind.BlockzargeTyp4:
                                        // Zweiteilige and block types 3 and 4 return at the
                                        // negated offset to X = throatOffsetX + rabbet -
                                        // frameWidth, -68 in the example.
                                        commands.Add(new Pline()
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>()
                                            {
                                                new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = -150, Bulge = 0 },
                                                new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = -pushSideOffset, Bulge = 0 },
                                                new Vertex() { X = (throatOffsetX + rabbet) - frameWidth, Y = -pushSideOffset, Bulge = 0 }
                                            }
                                        });
                                        break;
                                    default:
                                        // Remaining kinds draw only the push-face line, ending at
                                        // -pushSideOffset.
                                        commands.Add(new Pline()
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex>()
                                            {
                                                new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = -150, Bulge = 0 },
                                                new Vertex() { X = -(PlasterThicknessPushSide + WallThickness), Y = -pushSideOffset, Bulge = 0 }
                                            }
                                        });
                                        break;
                                }
                            }
                        }
                        break;
                    // Aerated concrete: outline only, no hatch or plaster.
                    case WallKind.Porenbeton:
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                            {
                                new Vertex() { X = 0, Y = -150, Bulge = 0 },
                                new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness, Y = -150, Bulge = 0 }
                            }
                        });
                        break;
                    case WallKind.StänderwandStahl:
                    case WallKind.StänderwandHolz:
                        // Stud walls below the sill: the header stud layout with every Y negated.
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                            {
                                new Vertex() { X = 0, Y = -150, Bulge = 0 },
                                new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness, Y = -150, Bulge = 0 }
                            }
                        });

                        switch (doorFrame.FrameKind)
                        {
                            case FrameKind.Eckzarge:
                            case FrameKind.BlockzargeTyp1:
                            case FrameKind.BlockzargeTyp2:
                            case FrameKind.BlockzargeTyp3:
                            case FrameKind.BlockzargeTyp4:
                            case FrameKind.BlockzargeTyp5:
                            case FrameKind.BlockzargeTyp6:
                                // Horizontals at Y -12.5 and -25 across the wall, verticals from
                                // -25 down to -150, and an inner shape from -25 to -85 (timber) or
                                // -28 to -85 (steel).
                                commands.Add(new Pline() // outer frame line
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = 0, Y = -12.5, Bulge = 0 },
                                        new Vertex() { X = -WallThickness, Y = -12.5, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline() // first square steel tube
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = 0, Y = -25, Bulge = 0 },
                                        new Vertex() { X = -WallThickness, Y = -25, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline() // partitioning wall line
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -12.5, Y = -150, Bulge = 0 },
                                        new Vertex() { X = -12.5, Y = -25, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline() // second square steel tube
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -25, Y = -150, Bulge = 0 },
                                        new Vertex() { X = -25, Y = -25, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline() // second square steel tube
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -(WallThickness - 25), Y = -150, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25), Y = -25, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline() // top pull line
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -(WallThickness - 12.5), Y = -150, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 12.5), Y = -25, Bulge = 0 }
                                    }
                                });

                                // ByLayer color for the inner shape, as in the header.
                                commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                                if (WallKind == WallKind.StänderwandHolz)
                                {
                                    commands.Add(new Pline() // light gray frame line
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -25, Y = -85, Bulge = 0 },
                                            new Vertex() { X = -25, Y = -25, Bulge = 0 },
                                            new Vertex() { X = -(WallThickness - 25), Y = -25, Bulge = 0 },
                                            new Vertex() { X = -(WallThickness - 25), Y = -85, Bulge = 0 }
                                        }
                                    });
                                }
                                else
                                {
                                    commands.Add(new Pline() // light gray frame line
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -28, Y = -85, Bulge = 0 },
                                            new Vertex() { X = -28, Y = -28, Bulge = 0 },
                                            new Vertex() { X = -(WallThickness - 25 - 3), Y =  -28, Bulge = 0 },
                                            new Vertex() { X = -(WallThickness - 25 - 3), Y =  -85, Bulge = 0 }
                                        }
                                    });
                                }
                                break;
                            case FrameKind.ZweiteiligeUmfassungszarge:
                            case FrameKind.Umfassungszarge:
                            case FrameKind.Gegenzarge:
                            case FrameKind.Ergänzungszarge:
                                // These four frame kinds draw verticals up to the sill line at Y
                                // 0, with an inner shape from 0 to -60 (timber, closed) or -3 to
                                // -60 (steel, open).
                                commands.Add(new Pline() // push middle line
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -12.5, Y = -150, Bulge = 0 },
                                        new Vertex() { X = -12.5, Y = 0, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline() // second square steel tube
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -25, Y = -150, Bulge = 0 },
                                        new Vertex() { X = -25, Y = 0, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline() // second square steel tube
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -(WallThickness - 25), Y = -150, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 25), Y = 0, Bulge = 0 }
                                    }
                                });

                                commands.Add(new Pline() // pull middle line
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>()
                                    {
                                        new Vertex() { X = -(WallThickness - 12.5), Y = -150, Bulge = 0 },
                                        new Vertex() { X = -(WallThickness - 12.5), Y = 0, Bulge = 0 }
                                    }
                                });

                                commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                                if (WallKind == WallKind.StänderwandHolz)
                                {
                                    commands.Add(new Pline() // light gray frame line
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -25, Y = -60, Bulge = 0 },
                                            new Vertex() { X = -25, Y = 0, Bulge = 0 },
                                            new Vertex() { X = -(WallThickness - 25), Y = 0, Bulge = 0 },
                                            new Vertex() { X = -(WallThickness - 25), Y = -60, Bulge = 0 }
                                        }
                                    });
                                }
                                else
                                {
                                    commands.Add(new Pline() // light gray frame line
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -28, Y = -60, Bulge = 0 },
                                            new Vertex() { X = -28, Y = -3, Bulge = 0 },
                                            new Vertex() { X = -(WallThickness - 25 - 3), Y =  -3, Bulge = 0 },
                                            new Vertex() { X = -(WallThickness - 25 - 3), Y =  -60, Bulge = 0 }
                                        }
                                    });
                                }
                                break;
                        }
                        break;
                }
            }
            else
            {
                // Without a wall section the floor is drawn instead, gray, by sill type. A sill
                // value with no case here draws nothing in this branch.
                switch (doorFrame.FrameSill)
                {
                    case FrameSill.B1:
                    case FrameSill.B2:
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                        // Sills B1 and B2: slab from the pull face at X 0 to 75 beyond the push
                        // face (-315 with a 240 wall), and down to -FloorThickness. Points 1 and 2
                        // are the X 0 edge and points 3 and 4 the far edge, each pair top first,
                        // the zig-zag order a four-point solid fill uses for a plain rectangle.
                        commands.Add(new Solid()
                        {
                            Point1 = new XY() { X = 0, Y = 0 },
                            Point2 = new XY() { X = 0, Y = -FloorThickness },
                            Point3 = new XY() { X = -(WallThickness + 75), Y = 0 },
                            Point4 = new XY() { X = -(WallThickness + 75), Y = -FloorThickness }
                        });
                        break;
                    // Sills A, B3 and BE2 run the slab from X 150 on the opening side to -315, so
                    // it is 465 wide with a 240 wall.
                    case FrameSill.A:
                    case FrameSill.B3:
                    case FrameSill.BE2:
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                        commands.Add(new Solid()
                        {
                            Point1 = new XY() { X = 150, Y = 0 },
                            Point2 = new XY() { X = 150, Y = -FloorThickness },
                            Point3 = new XY() { X = -(WallThickness + 75), Y = 0 },
                            Point4 = new XY() { X = -(WallThickness + 75), Y = -FloorThickness }
                        });
                        break;
                    case FrameSill.C2:
                        // Sill C2: a 20-high strip above the sill line starts 36 (Dickfalz, 32 +
                        // 4) or 56 (52 + 4) beyond throatOffsetX on the push side and runs to 75
                        // beyond the push face. The floor slab is then drawn as for sill A.
                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                        if (doorFrame.Rabbet == DoorPanelEdge.Dickfalz)
                        {
                            throatOffsetX = throatOffsetX - 32 - 4;

                            commands.Add(new Solid()
                            {
                                Point1 = new XY() { X = throatOffsetX, Y = 0 },
                                Point2 = new XY() { X = throatOffsetX, Y = 20 },
                                Point3 = new XY() { X = -(WallThickness + 75), Y = 0 },
                                Point4 = new XY() { X = -(WallThickness + 75), Y = 20 }
                            });
                        }
                        else
                        {
                            // Without Dickfalz: with a throat offset of 20 the strip starts at 20
                            // - 56 = -36. throatOffsetX is overwritten, which is harmless because
                            // it is not read again in this method.
                            throatOffsetX = throatOffsetX - 52 - 4;
                            commands.Add(new Solid()
                            {
                                Point1 = new XY() { X = throatOffsetX, Y = 0 },
                                Point2 = new XY() { X = throatOffsetX, Y = 20 },
                                Point3 = new XY() { X = -(WallThickness + 75), Y = 0 },
                                Point4 = new XY() { X = -(WallThickness + 75), Y = 20 }
                            });
                        }

                        commands.Add(new Solid()
                        {
                            Point1 = new XY() { X = 150, Y = 0 },
                            Point2 = new XY() { X = 150, Y = -FloorThickness },
                            Point3 = new XY() { X = -(WallThickness + 75), Y = 0 },
                            Point4 = new XY() { X = -(WallThickness + 75), Y = -FloorThickness }
                        });
                        break;
                }
            }

            // Sill clearance line
            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 1 });
            // Red CENTER is set, and ByLayer restored below, whether or not the clearance line is
            // drawn.
            commands.Add(new SystemVariables.Celtype() { LineTypeName = "CENTER" });

            // Clearance line at Y = JointClearanceSill above the sill line (7 in the example),
            // only with wall hatching or sills B1 and B2. It spans 200 beyond the push face to 100
            // past the pull face.
            if (doorFrame.IsWallHatch || (doorFrame.FrameSill == FrameSill.B1 || doorFrame.FrameSill == FrameSill.B2))
            {
                pullSideOffset = doorFrame.JointClearanceSill;
                commands.Add(new Pline()
                {
                    Flags = 0,
                    Vertices = new List<Vertex>()
                {
                    new Vertex() { X = -(WallThickness + 200), Y = pullSideOffset, Bulge = 0 },
                    new Vertex() { X = 100, Y = pullSideOffset, Bulge = 0 }
                }
                });
            }

            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
            commands.Add(new SystemVariables.Celtype() { LineTypeName = "ByLayer" });

            // Undoes the entry shift.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Draws one jamb of the opening in plan section, with the opening edge at X 0. Links puts
        /// the wall at negative X and Rechts mirrors every X to positive. The branches go by wall
        /// kind, then wall direction, then frame position and side, then frame kind for the
        /// plaster. Porenbeton and stud walls never draw plaster.
        /// </summary>
        private void DrawJamb(Detail detail, List<Telderel.CAD.Drafting.Command> commands, Views views, XY location, object data)
        {
            SteelDoorFrame doorFrame = (data as SteelDoor).DoorFrame;

            // Local origin: X 0 is this jamb's wall edge and Y 0 the pull face. Draw passes
            // -LeftFromCenter or RightFromCenter in B-B, and the shifted right edge in detail A.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            double rabbet = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 12.5 : 12;
            double frameWidth = doorFrame.GetFrameWidth();

            double throatOffsetX = 0;

            double pushSideOffset = 0;
            double pullSideOffset = 0;

            // Here the signs are reversed from the header and sill, and the value serves as a Y
            // coordinate in plaster returns (throatOffsetX - rabbet). The seven frame kinds in the
            // first case use minus the throat offset, -20 in the example.
            switch (doorFrame.FrameKind)
            {
                case FrameKind.Eckzarge:
                case FrameKind.ZweiteiligeUmfassungszarge:
                case FrameKind.Umfassungszarge:
                case FrameKind.Gegenzarge:
                case FrameKind.Ergänzungszarge:
                case FrameKind.BlockzargeTyp3:
                case FrameKind.BlockzargeTyp4:
                    throatOffsetX = -doorFrame.ThroatOffsetPullSide;
                    break;
                case FrameKind.BlockzargeTyp1:
                case FrameKind.BlockzargeTyp2:
                case FrameKind.BlockzargeTyp5:
                case FrameKind.BlockzargeTyp6:
                    // Block types, with wall 240, width 100, rabbet 12 and plaster 10: Bandseite
                    // gives 2. Mittig gives 82 for Wandscheibe, Bandgegenseite 162, and both give
                    // the bare rabbet 12 for DurchlaufendeWand, so the return Y throatOffsetX -
                    // rabbet is 0 there.
                    switch (FrameToWallPosition)
                    {
                        case FrameToWallPosition.Bandseite:
                            throatOffsetX = rabbet - PlasterThicknessPullSide;
                            break;
                        case FrameToWallPosition.Mittig:
                            switch (FrameToWallDirection)
                            {
                                case FrameToWallDirection.Wandscheibe:
                                    throatOffsetX = (WallThickness * 0.5) - (frameWidth * 0.5) + rabbet;
                                    break;
                                case FrameToWallDirection.DurchlaufendeWand:
                                    throatOffsetX = rabbet;
                                    break;
                            }
                            break;
                        case FrameToWallPosition.Bandgegenseite:
                            switch (FrameToWallDirection)
                            {
                                case FrameToWallDirection.Wandscheibe:
                                    throatOffsetX = WallThickness - frameWidth + rabbet + PlasterThicknessPushSide;
                                    break;
                                case FrameToWallDirection.DurchlaufendeWand:
                                    throatOffsetX = rabbet;
                                    break;
                            }
                            break;
                    }
                    break;
            }

            // Wall
            switch (WallKind)
            {
                case WallKind.MauerwerkBeton:
                case WallKind.SichtmauerwerkSichtbeton:
                    // Masonry and fair-faced walls. Wandscheibe draws a hatched 150-wide wall
                    // piece beside the edge, with its far end left open in the outline.
                    switch (FrameToWallDirection)
                    {
                        case FrameToWallDirection.Wandscheibe:
                            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                            switch (detail)
                            {
                                case Detail.Links:
                                    // Left piece from X -150 to 0 across the full thickness; the
                                    // outline drawn next omits the edge at X -150.
                                    commands.Add(new Hatch()
                                    {
                                        PatternType = PatternType.User,
                                        Angle = 45,
                                        Spacing = 40,
                                        Double = false,
                                        Flags = (int)HatchFlags.Associative,
                                        Boundary = new List<Vertex>()
                                        {
                                            new Vertex() { X = -150, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 0, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = -150, Y = WallThickness, Bulge = 0 }
                                        }
                                    });

                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -150, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 0, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = -150, Y = WallThickness, Bulge = 0 }
                                        }
                                    });
                                    break;
                                case Detail.Rechts:
                                    // Right piece, the mirror from X 0 to 150, with the edge at X
                                    // 150 left open.
                                    commands.Add(new Hatch()
                                    {
                                        PatternType = PatternType.User,
                                        Angle = 45,
                                        Spacing = 40,
                                        Double = false,
                                        Flags = (int)HatchFlags.Associative,
                                        Boundary = new List<Vertex>()
                                        {
                                            new Vertex() { X = 150, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = 0, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 150, Y = 0, Bulge = 0 }
                                        }
                                    });

                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = 150, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = 0, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 150, Y = 0, Bulge = 0 }
                                        }
                                    });
                                    break;
                            }

                            // Plaster only for MauerwerkBeton. The color reset at the end of this
                            // block runs only on this path, so a fair-faced jamb leaves gray as
                            // the current color.
                            if (WallKind == WallKind.MauerwerkBeton)
                            {
                                commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                // Pull plaster runs along Y = minus the pull plaster. In this
                                // method pullSideOffset serves the left jamb and pushSideOffset
                                // the right one.
                                if (PlasterThicknessPullSide > 0)
                                {
                                    switch (doorFrame.FrameKind)
                                    {
                                        case FrameKind.Eckzarge:
                                        case FrameKind.ZweiteiligeUmfassungszarge:
                                        case FrameKind.Umfassungszarge:
                                        case FrameKind.Gegenzarge:
                                        case FrameKind.Ergänzungszarge:
                                            // 39 for either rabbet, as in the header.
                                            double pushSideDimension = (doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 81 : 65);
                                            pushSideDimension -= (doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 42 : 26);

                                            // Subtracting the gap between wall edge and frame axis
                                            // makes the line stop where the frame begins. With
                                            // 1250 and 2460 the gap is 20, so the value is 19 and
                                            // the line stops 19 inside the wall edge. A gap above
                                            // 39 turns it negative, and the line then passes the
                                            // edge into the opening.
                                            pullSideOffset = pushSideDimension - (LeftFromCenter - doorFrame.CoordinatingSizeWidth * 0.5);
                                            pushSideOffset = pushSideDimension - (RightFromCenter - doorFrame.CoordinatingSizeWidth * 0.5);
                                            break;
                                        case FrameKind.BlockzargeTyp1:
                                        case FrameKind.BlockzargeTyp2:
                                        case FrameKind.BlockzargeTyp5:
                                        case FrameKind.BlockzargeTyp6:
                                            // Block types use -22 on both sides, so the line runs
                                            // 22 past the edge into the opening.
                                            pullSideOffset = -PlasterThicknessReveal;
                                            pushSideOffset = pullSideOffset;
                                            break;
                                    }

                                    switch (doorFrame.FrameKind)
                                    {
                                        case FrameKind.Eckzarge:
                                        case FrameKind.ZweiteiligeUmfassungszarge:
                                        case FrameKind.Umfassungszarge:
                                        case FrameKind.Gegenzarge:
                                        case FrameKind.Ergänzungszarge:
                                            // The five frame kinds get one straight line from the
                                            // far end of the wall piece to that X, -19 on the left
                                            // or 19 on the right in the example.
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -150, Y = -PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = -pullSideOffset, Y = -PlasterThicknessPullSide, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = 150, Y = -PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = pushSideOffset, Y = -PlasterThicknessPullSide, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                            break;
                                        case FrameKind.BlockzargeTyp1:
                                        case FrameKind.BlockzargeTyp2:
                                        case FrameKind.BlockzargeTyp5:
                                        case FrameKind.BlockzargeTyp6:
                                            // Block types then return along the reveal to Y =
                                            // throatOffsetX - rabbet. For Mittig that is 82 - 12 =
                                            // 70, so reveal plaster runs from Y -10 to 70. For
                                            // Bandseite it equals minus the pull plaster, and the
                                            // return has no length.
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -150, Y = -PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = -pullSideOffset, Y = -PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = -pullSideOffset, Y = throatOffsetX - rabbet, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = 150, Y = -PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = pushSideOffset, Y = -PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = pushSideOffset, Y = throatOffsetX - rabbet, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                            break;
                                    }
                                }

                                // Push plaster runs along Y = WallThickness plus the push plaster,
                                // 250 in the example. Zweiteilige, Gegenzarge, Umfassungszarge and
                                // Ergänzungszarge build on the values the pull block left, or on 0
                                // when it did not run.
                                if (PlasterThicknessPushSide > 0)
                                {
                                    switch (doorFrame.FrameKind)
                                    {
                                        case FrameKind.Eckzarge:
                                            // Eckzarge: 10 (17 for Dickfalz) plus the edge-to-axis
                                            // gap, 10 + 20 = 30. The sign convention is the
                                            // opposite of the pull block, so the line reaches 30
                                            // into the opening.
                                            double pushSideDimension = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 17 : 10;
                                            pullSideOffset = pushSideDimension + (LeftFromCenter - doorFrame.CoordinatingSizeWidth * 0.5);
                                            pushSideOffset = pushSideDimension + (RightFromCenter - doorFrame.CoordinatingSizeWidth * 0.5);

                                            // frameWidth is overwritten with the return length, 10
                                            // + 240 - (83 - 20) = 187. Only the Eckzarge lines
                                            // below read it afterwards.
                                            frameWidth = doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 69.5 : 83;
                                            frameWidth -= doorFrame.ThroatOffsetPullSide;
                                            frameWidth = PlasterThicknessPushSide + WallThickness - frameWidth;
                                            break;
                                        case FrameKind.ZweiteiligeUmfassungszarge:
                                            // Zweiteilige changes the left value only for Dickfalz
                                            // (by 84 minus the push face width) and then copies it
                                            // to the right. Without Dickfalz both sides keep their
                                            // pull-block values, 19 each in the example.
                                            if (doorFrame.Rabbet == DoorPanelEdge.Dickfalz)
                                            {
                                                pullSideOffset -= 84 - doorFrame.FaceWidthPushSide;
                                                pushSideOffset = pullSideOffset;
                                            }
                                            break;
                                        case FrameKind.Gegenzarge:
                                            // Gegenzarge subtracts 51 for Dickfalz and nothing
                                            // otherwise, then uses the left value for both sides.
                                            pullSideOffset -= (doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 51 : 0);
                                            pushSideOffset = pullSideOffset;
                                            break;
                                        case FrameKind.Umfassungszarge:
                                            // Umfassungszarge subtracts 51 or 45: 19 - 45 = -26,
                                            // so the push line stops 26 past the edge into the
                                            // opening, on both sides.
                                            pullSideOffset -= (doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 51 : 45);
                                            pushSideOffset = pullSideOffset;
                                            break;
                                        case FrameKind.Ergänzungszarge:
                                            // Ergänzungszarge subtracts 51 or 35: 19 - 35 = -16 in
                                            // the example, again for both sides.
                                            pullSideOffset -= doorFrame.Rabbet == DoorPanelEdge.Dickfalz ? 51 : 35;
                                            pushSideOffset = pullSideOffset;
                                            break;
                                        case FrameKind.BlockzargeTyp1:
                                        case FrameKind.BlockzargeTyp2:
                                        case FrameKind.BlockzargeTyp5:
                                        case FrameKind.BlockzargeTyp6:
                                            // Block types use -22 on both sides, ignoring the pull
                                            // block.
                                            pullSideOffset = -PlasterThicknessReveal;
                                            pushSideOffset = pullSideOffset;
                                            break;
                                    }

                                    switch (doorFrame.FrameKind)
                                    {
                                        case FrameKind.Eckzarge:
                                            // Eckzarge runs along the push face to X 30 (left) or
                                            // -30 (right), then returns toward the pull face down
                                            // to Y 250 - 187 = 63.
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -150, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = pullSideOffset, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = pullSideOffset, Y = ((WallThickness + PlasterThicknessPushSide) - frameWidth), Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = 150, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = -pushSideOffset, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = -pushSideOffset, Y = ((WallThickness + PlasterThicknessPushSide) - frameWidth), Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }

                                            break;
                                        case FrameKind.ZweiteiligeUmfassungszarge:
                                        case FrameKind.BlockzargeTyp3:
                                        case FrameKind.BlockzargeTyp4:
                                            // Zweiteilige and block types 3 and 4 return to Y =
                                            // throatOffsetX - rabbet + frameWidth, -20 - 12 + 100
                                            // = 68 in the example. Types 3 and 4 arrive with both
                                            // offsets still 0, so their line turns exactly at the
                                            // wall edge.
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -150, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = -pullSideOffset, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = -pullSideOffset, Y = (throatOffsetX - rabbet) + frameWidth, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = 150, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = pushSideOffset, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = pushSideOffset, Y = (throatOffsetX - rabbet) + frameWidth, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                            break;
                                        default:
                                            // Every other kind draws only the straight push-face
                                            // line, ending at the computed X.
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -150, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = -pullSideOffset, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = 150, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 },
                                                            new Vertex() { X = pushSideOffset, Y = (PlasterThicknessPushSide + WallThickness), Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                            break;
                                    }
                                }

                                // Color back to ByLayer after the plaster lines.
                                commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                            }
                            break;
                        // DurchlaufendeWand: the wall thickness runs along X from the edge line (0
                        // to minus WallThickness on the left, 0 to WallThickness on the right) and
                        // its length runs in Y. The frame position decides which end of the wall
                        // is closed and where plaster goes.
                        case FrameToWallDirection.DurchlaufendeWand:
                            switch (FrameToWallPosition)
                            {
                                case FrameToWallPosition.Bandseite:
                                    // Bandseite: the wall runs from Y 0, closed there, to
                                    // frameWidth + 100, left open.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            // Hatch of the left wall from X -WallThickness to 0
                                            // and Y 0 to frameWidth + 100, 200 high with width
                                            // 100.
                                            commands.Add(new Hatch()
                                            {
                                                PatternType = PatternType.User,
                                                Angle = 45,
                                                Spacing = 40,
                                                Double = false,
                                                Flags = (int)HatchFlags.Associative,
                                                Boundary = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Hatch()
                                            {
                                                PatternType = PatternType.User,
                                                Angle = 45,
                                                Spacing = 40,
                                                Double = false,
                                                Flags = (int)HatchFlags.Associative,
                                                Boundary = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    // Masonry plaster for Bandseite, drawn only for
                                    // MauerwerkBeton.
                                    if (WallKind == WallKind.MauerwerkBeton)
                                    {
                                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                        // Pull plaster wraps the wall: up the far face 10 outside
                                        // it, along Y -10 under the closed end, and on to 10 past
                                        // the edge line (defaults).
                                        if (PlasterThicknessPullSide > 0)
                                        {
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -(WallThickness + PlasterThicknessPullSide), Y = frameWidth + 100, Bulge = 0 },
                                                            new Vertex() { X = -(WallThickness + PlasterThicknessPullSide), Y = -PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = PlasterThicknessPushSide, Y = -PlasterThicknessPullSide, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = (WallThickness + PlasterThicknessPullSide), Y = frameWidth + 100, Bulge = 0 },
                                                            new Vertex() { X = (WallThickness + PlasterThicknessPullSide), Y = -PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = -PlasterThicknessPushSide, Y = -PlasterThicknessPullSide, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                        }

                                        if (PlasterThicknessPushSide > 0)
                                        {
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = (PlasterThicknessPushSide), Y = frameWidth + 100, Bulge = 0 },
                                                            new Vertex() { X = (PlasterThicknessPushSide), Y = frameWidth - PlasterThicknessPullSide, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -(PlasterThicknessPushSide), Y = frameWidth + 100, Bulge = 0 },
                                                            new Vertex() { X = -(PlasterThicknessPushSide), Y = frameWidth - PlasterThicknessPullSide, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                        }                                      
                                    }
                                    break;
                                case FrameToWallPosition.Mittig:
                                    // Mittig: the wall is hatched from Y -100 to frameWidth + 100,
                                    // and only its two long sides are outlined, since both ends
                                    // stay open.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Hatch() // pull middle line
                                            {
                                                PatternType = PatternType.User,
                                                Angle = 45,
                                                Spacing = 40,
                                                Double = false,
                                                Flags = (int)HatchFlags.Associative,
                                                Boundary = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Hatch() // pull middle line
                                            {
                                                PatternType = PatternType.User,
                                                Angle = 45,
                                                Spacing = 40,
                                                Double = false,
                                                Flags = (int)HatchFlags.Associative,
                                                Boundary = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    // Mittig plaster lies 10 outside the edge line and is split
                                    // where the frame sits.
                                    if (WallKind == WallKind.MauerwerkBeton)
                                    {
                                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                        // The pull piece runs from Y -100 to throatOffsetX -
                                        // rabbet: 0 for block types 1, 2, 5 and 6, and -32 for
                                        // other frames with a throat offset of 20.
                                        if (PlasterThicknessPullSide > 0)
                                        {
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = (PlasterThicknessPushSide), Y = (throatOffsetX - rabbet), Bulge = 0 },
                                                            new Vertex() { X = (PlasterThicknessPushSide), Y = -100, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -(PlasterThicknessPushSide), Y = (throatOffsetX - rabbet), Bulge = 0 },
                                                            new Vertex() { X = -(PlasterThicknessPushSide), Y = -100, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                        }

                                        // The push piece runs from that Y plus frameWidth up to
                                        // frameWidth + 100: from 100 for block types, from 68
                                        // otherwise, with width 100.
                                        if (PlasterThicknessPushSide > 0)
                                        {
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = (PlasterThicknessPushSide), Y = frameWidth + 100, Bulge = 0 },
                                                            new Vertex() { X = (PlasterThicknessPushSide), Y = (throatOffsetX - rabbet) + frameWidth, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -(PlasterThicknessPushSide), Y = frameWidth + 100, Bulge = 0 },
                                                            new Vertex() { X = -(PlasterThicknessPushSide), Y = (throatOffsetX - rabbet) + frameWidth, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                                case FrameToWallPosition.Bandgegenseite:
                                    // Bandgegenseite: the wall is closed at Y frameWidth and open
                                    // at Y -100.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Hatch()
                                            {
                                                PatternType = PatternType.User,
                                                Angle = 45,
                                                Spacing = 40,
                                                Double = false,
                                                Flags = (int)HatchFlags.Associative,
                                                Boundary = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = -100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = -100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Hatch()
                                            {
                                                PatternType = PatternType.User,
                                                Angle = 45,
                                                Spacing = 40,
                                                Double = false,
                                                Flags = (int)HatchFlags.Associative,
                                                Boundary = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 }
                                                }
                                            });

                                            break;
                                    }

                                    // Masonry plaster for Bandgegenseite.
                                    if (WallKind == WallKind.MauerwerkBeton)
                                    {
                                        commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                        // The pull piece lies 10 outside the edge line from Y -10
                                        // down to -100.
                                        if (PlasterThicknessPullSide > 0)
                                        {
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = (PlasterThicknessPullSide), Y = -PlasterThicknessPushSide, Bulge = 0 },
                                                            new Vertex() { X = (PlasterThicknessPullSide), Y = -100, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X = -(PlasterThicknessPullSide), Y = -PlasterThicknessPushSide, Bulge = 0 },
                                                            new Vertex() { X = -(PlasterThicknessPullSide), Y = -100, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                        }

                                        // The push piece wraps the closed end 10 beyond
                                        // frameWidth, crosses the wall to 10 outside the far face
                                        // and runs down to Y -100.
                                        if (PlasterThicknessPushSide > 0)
                                        {
                                            switch (detail)
                                            {
                                                case Detail.Links:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                            new Vertex() { X =  (PlasterThicknessPullSide), Y = frameWidth + PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = -(WallThickness + PlasterThicknessPullSide), Y = frameWidth + PlasterThicknessPullSide, Bulge = 0 },
                                                            new Vertex() { X = -(WallThickness + PlasterThicknessPullSide), Y = -100, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                                case Detail.Rechts:
                                                    commands.Add(new Pline()
                                                    {
                                                        Flags = 0,
                                                        Vertices = new List<Vertex>()
                                                        {
                                                             new Vertex() { X =  -(PlasterThicknessPullSide), Y = frameWidth + PlasterThicknessPullSide, Bulge = 0 },
                                                             new Vertex() { X = (WallThickness + PlasterThicknessPullSide), Y = frameWidth + PlasterThicknessPullSide, Bulge = 0 },
                                                             new Vertex() { X = (WallThickness + PlasterThicknessPullSide), Y = -100, Bulge = 0 }
                                                        }
                                                    });
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
                // Aerated concrete repeats the masonry outlines for each direction and position,
                // without hatch or plaster.
                case WallKind.Porenbeton:
                    switch (FrameToWallDirection)
                    {
                        case FrameToWallDirection.Wandscheibe:
                            // Wandscheibe: the same 150-wide piece as in masonry, outline only.
                            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                            switch (detail)
                            {
                                case Detail.Links:
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -150, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 0, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = -150, Y = WallThickness, Bulge = 0 }
                                        }
                                    });
                                    break;
                                case Detail.Rechts:
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = 150, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = 0, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 150, Y = 0, Bulge = 0 }
                                        }
                                    });
                                    break;
                            }
                            break;
                        case FrameToWallDirection.DurchlaufendeWand:
                            // DurchlaufendeWand outlines: closed at Y 0 for Bandseite, two long
                            // sides only for Mittig, closed at frameWidth for Bandgegenseite.
                            switch (FrameToWallPosition)
                            {
                                case FrameToWallPosition.Bandseite:
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }
                                    break;
                                case FrameToWallPosition.Mittig:
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }
                                    break;
                                case FrameToWallPosition.Bandgegenseite:
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = -100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
                case WallKind.StänderwandStahl:
                case WallKind.StänderwandHolz:
                    // Stud walls: outlines as in masonry, then stud and tube lines by frame kind
                    // and position. No plaster is drawn.
                    switch (FrameToWallDirection)
                    {
                        case FrameToWallDirection.Wandscheibe:
                            // Wandscheibe: the 150-wide piece, then inner lines measured from the
                            // edge and from both faces.
                            commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                            switch (detail)
                            {
                                case Detail.Links:
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = -150, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 0, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = -150, Y = WallThickness, Bulge = 0 }
                                        }
                                    });
                                    break;
                                case Detail.Rechts:
                                    commands.Add(new Pline()
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex>()
                                        {
                                            new Vertex() { X = 150, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = 0, Y = WallThickness, Bulge = 0 },
                                            new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                            new Vertex() { X = 150, Y = 0, Bulge = 0 }
                                        }
                                    });
                                    break;
                            }

                            switch (doorFrame.FrameKind)
                            {
                                case FrameKind.Eckzarge:
                                case FrameKind.BlockzargeTyp1:
                                case FrameKind.BlockzargeTyp2:
                                case FrameKind.BlockzargeTyp3:
                                case FrameKind.BlockzargeTyp4:
                                case FrameKind.BlockzargeTyp5:
                                case FrameKind.BlockzargeTyp6:
                                    // Eckzarge and every block type: verticals 12.5 and 25 from
                                    // the edge across the full thickness. Four horizontals follow,
                                    // 12.5 and 25 in from each face, running from the far end out
                                    // to 25 from the edge.
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline() // outer frame line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -12.5, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = -12.5, Y = WallThickness, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // first square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -25, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = -25, Y = WallThickness, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // partitioning wall line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -150, Y = 12.5, Bulge = 0 },
                                                    new Vertex() { X = -25, Y = 12.5, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -150, Y = 25, Bulge = 0 },
                                                    new Vertex() { X = -25, Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -150, Y = (WallThickness - 25), Bulge = 0 },
                                                    new Vertex() { X = -25, Y = (WallThickness - 25), Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // top pull line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -150, Y = (WallThickness - 12.5), Bulge = 0 },
                                                    new Vertex() { X = -25, Y = (WallThickness - 12.5), Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            // The right side draws the same set mirrored to
                                            // positive X, listing the horizontals from the push
                                            // face downward.
                                            commands.Add(new Pline() // outer frame line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 12.5, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 12.5, Y = WallThickness, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // first square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 25, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 25, Y = WallThickness, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // partitioning wall line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 150, Y = WallThickness - 12.5, Bulge = 0 },
                                                    new Vertex() { X = 25, Y = WallThickness- 12.5, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 150, Y = WallThickness - 25, Bulge = 0 },
                                                    new Vertex() { X = 25, Y = WallThickness - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 150, Y = 25, Bulge = 0 },
                                                    new Vertex() { X = 25, Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // top pull line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 150, Y = 12.5, Bulge = 0 },
                                                    new Vertex() { X = 25, Y = 12.5, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    // ByLayer color for the inner shape.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                                    // Timber gets a closed box 25 to 85 from the edge, between Y
                                    // 25 and WallThickness - 25 (25 to 215 with a 240 wall).
                                    if (WallKind == WallKind.StänderwandHolz)
                                    {
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -85, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -25, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -25, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = -85, Y = (WallThickness - 25), Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = 25, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = 85, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = 85, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = 25, Y = (WallThickness - 25), Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Steel gets an open shape over the same Y range whose
                                        // edge-side line sits at 28. The far side at 85 is left
                                        // undrawn.
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = 0,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -85, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -28, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -28, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = -85, Y = (WallThickness - 25), Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = 0,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = 85, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = 28, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = 28, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = 85, Y = 25, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    break;
                                case FrameKind.ZweiteiligeUmfassungszarge:
                                case FrameKind.Umfassungszarge:
                                case FrameKind.Gegenzarge:
                                case FrameKind.Ergänzungszarge:
                                    // These four frame kinds draw only the four horizontals,
                                    // running all the way to the edge at X 0, with no verticals at
                                    // the edge.
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline() // push middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -150, Y = 12.5, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 12.5, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -150, Y = 25, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -150, Y = (WallThickness - 25), Bulge = 0 },
                                                    new Vertex() { X = 0, Y = (WallThickness - 25), Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -150, Y = (WallThickness - 12.5), Bulge = 0 },
                                                    new Vertex() { X = 0, Y = (WallThickness - 12.5), Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline() // pull middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 150, Y = (WallThickness - 12.5), Bulge = 0 },
                                                    new Vertex() { X = 0, Y = (WallThickness - 12.5), Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 150, Y = (WallThickness - 25), Bulge = 0 },
                                                    new Vertex() { X = 0, Y = (WallThickness - 25), Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 150, Y = 25, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // push middle line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 150, Y = 12.5, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 12.5, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                                    // Inner shape from the edge to 60, between Y 25 and
                                    // WallThickness - 25: closed for timber.
                                    if (WallKind == WallKind.StänderwandHolz)
                                    {
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = 0, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -60, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -60, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = 0, Y = (WallThickness - 25), Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = 60, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = 0, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = 0, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = 60, Y = (WallThickness - 25), Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Steel keeps a 3 gap from the edge and leaves the side at
                                        // 60 open.
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = 0,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -60, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -3, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -3, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = -60, Y = (WallThickness - 25), Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = 0,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = 60, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = 3, Y = (WallThickness - 25), Bulge = 0 },
                                                        new Vertex() { X = 3, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = 60, Y = 25, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    break;
                            }
                            break;
                        case FrameToWallDirection.DurchlaufendeWand:
                            switch (FrameToWallPosition)
                            {
                                case FrameToWallPosition.Bandseite:
                                    // Bandseite stud wall: outline from Y 0 to frameWidth + 100,
                                    // closed at Y 0.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = 0, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline() // outer frame line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = 12.5, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 12.5, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // first square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = 25, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // partitioning wall line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -(WallThickness - 12.5), Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -(WallThickness - 12.5), Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -(WallThickness - 25), Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -(WallThickness - 25), Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -25, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -25, Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // top pull line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -12.5, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = -12.5, Y = 25, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline() // outer frame line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = 12.5, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = 12.5, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // first square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = 25, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // partitioning wall line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = (12.5), Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = (12.5), Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = (25), Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = (25), Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = (WallThickness - 25), Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = (WallThickness - 25), Y = 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // top pull line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = (WallThickness - 12.5), Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = (WallThickness - 12.5), Y = 25, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    // Inner shape between the two 25 lines from Y 25 to 85: closed
                                    // for timber, and for steel open and inset 3 (from 28 to 85).
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                                    if (WallKind == WallKind.StänderwandHolz)
                                    {
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -(WallThickness - 25), Y = 85, Bulge = 0 },
                                                        new Vertex() { X = -(WallThickness - 25), Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -25, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = -25, Y = 85, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = 25, Y = 85, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = 25, Bulge = 0 },
                                                        new Vertex() { X = (WallThickness - 25), Y = 25, Bulge = 0 },
                                                        new Vertex() { X = (WallThickness - 25), Y = 85, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = 0,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -(WallThickness - 25 - 3), Y = 85, Bulge = 0 },
                                                        new Vertex() { X = -(WallThickness - 25 - 3), Y = 28, Bulge = 0 },
                                                        new Vertex() { X = -28, Y = 28, Bulge = 0 },
                                                        new Vertex() { X = -28, Y = 85, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = 0,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = 28, Y = 85, Bulge = 0 },
                                                        new Vertex() { X = 28, Y = 28, Bulge = 0 },
                                                        new Vertex() { X = (WallThickness - 25 - 3), Y = 28, Bulge = 0 },
                                                        new Vertex() { X = (WallThickness - 25 - 3), Y = 85, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    break;
                                case FrameToWallPosition.Mittig:
                                    // Mittig stud wall: both faces from Y -100 to frameWidth +
                                    // 100.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline() // steel stud line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // steel stud line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline() // steel stud line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // steel stud line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline() // outer frame line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -12.5, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -12.5, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // first square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -25, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -25, Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // partitioning wall line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -(WallThickness - 25), Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -(WallThickness - 25), Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -(WallThickness - 12.5), Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -(WallThickness - 12.5), Y = frameWidth + 100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline() // outer frame line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 12.5, Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = 12.5, Y = -100, Bulge = 0 }
                                                }
                                            });

                                            // On the right side this line stops at (frameWidth +
                                            // 100) - 100, that is at frameWidth, 100 short of the
                                            // others.
                                            commands.Add(new Pline() // first square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 25, Y = (frameWidth + 100) - 100, Bulge = 0 },
                                                    new Vertex() { X = 25, Y = -100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // partitioning wall line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = (WallThickness - 25), Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = (WallThickness - 25), Y = -100, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = (WallThickness - 12.5), Y = frameWidth + 100, Bulge = 0 },
                                                    new Vertex() { X = (WallThickness - 12.5), Y = -100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    // The inner box sits 12.5 below frameWidth.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                                    // Timber: closed box between the 25 lines, 60 high, from
                                    // frameWidth - 72.5 to frameWidth - 12.5.
                                    if (WallKind == WallKind.StänderwandHolz)
                                    {
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -25, Y = frameWidth - 12.5 - 60, Bulge = 0 },
                                                        new Vertex() { X = -25, Y = frameWidth - 12.5, Bulge = 0 },
                                                        new Vertex() { X = -(WallThickness - 25), Y = frameWidth - 12.5, Bulge = 0 },
                                                        new Vertex() { X = -(WallThickness - 25), Y = frameWidth - 12.5 - 60, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = (WallThickness - 25), Y = frameWidth - 12.5 - 60, Bulge = 0 },
                                                        new Vertex() { X = (WallThickness - 25), Y = frameWidth - 12.5, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = frameWidth - 12.5, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = frameWidth - 12.5 - 60, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Steel: a closed 50 by 50 square from 25 to 75 off the
                                        // edge line, over the same top edge.
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -25, Y = frameWidth - 12.5 - 50, Bulge = 0 },
                                                        new Vertex() { X = -25, Y = frameWidth - 12.5, Bulge = 0 },
                                                        new Vertex() { X = -75, Y = frameWidth - 12.5, Bulge = 0 },
                                                        new Vertex() { X = -75, Y = frameWidth - 12.5 - 50, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = 75, Y = frameWidth - 12.5 - 50, Bulge = 0 },
                                                        new Vertex() { X = 75, Y = frameWidth - 12.5, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = frameWidth - 12.5, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = frameWidth - 12.5 - 50, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    break;
                                case FrameToWallPosition.Bandgegenseite:
                                    // Bandgegenseite stud wall: outline from Y -100 to frameWidth,
                                    // closed at frameWidth.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 9 });
                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = -100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline()
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = WallThickness, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = -100, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    switch (detail)
                                    {
                                        case Detail.Links:
                                            commands.Add(new Pline() // outer tube line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = frameWidth - 12.5, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth - 12.5, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // first square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 0, Y = frameWidth - 25, Bulge = 0 },
                                                    new Vertex() { X = -WallThickness, Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // partitioning wall line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -12.5, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -12.5, Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -25, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -25, Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -(WallThickness - 25), Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -(WallThickness - 25), Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // top pull line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = -(WallThickness - 12.5), Y = -100, Bulge = 0 },
                                                    new Vertex() { X = -(WallThickness - 12.5), Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });
                                            break;
                                        case Detail.Rechts:
                                            commands.Add(new Pline() // outer tube line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = frameWidth - 12.5, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth - 12.5, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // first square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = WallThickness, Y = frameWidth - 25, Bulge = 0 },
                                                    new Vertex() { X = 0, Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // partitioning wall line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = (WallThickness - 12.5), Y = -100, Bulge = 0 },
                                                    new Vertex() { X = (WallThickness - 12.5), Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = (WallThickness - 25), Y = -100, Bulge = 0 },
                                                    new Vertex() { X = (WallThickness - 25), Y =  frameWidth - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // second square steel tube
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 25, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 25, Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });

                                            commands.Add(new Pline() // top pull line
                                            {
                                                Flags = 0,
                                                Vertices = new List<Vertex>()
                                                {
                                                    new Vertex() { X = 12.5, Y = -100, Bulge = 0 },
                                                    new Vertex() { X = 12.5, Y = frameWidth - 25, Bulge = 0 }
                                                }
                                            });
                                            break;
                                    }

                                    // Inner shape between the 25 lines, 60 high, from frameWidth -
                                    // 85 to frameWidth - 25.
                                    commands.Add(new SystemVariables.Cecolor() { ColorIndex = 256 });
                                    if (WallKind == WallKind.StänderwandHolz)
                                    {
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -25, Y = frameWidth - 25 - 60, Bulge = 0 },
                                                        new Vertex() { X = -25, Y = frameWidth - 25, Bulge = 0 },
                                                        new Vertex() { X = -(WallThickness - 25), Y = frameWidth - 25, Bulge = 0 },
                                                        new Vertex() { X = -(WallThickness - 25), Y = frameWidth - 25 - 60, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = (int)PlineFlags.Closed,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = (WallThickness - 25), Y = frameWidth - 25 - 60, Bulge = 0 },
                                                        new Vertex() { X = (WallThickness - 25), Y = frameWidth - 25, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = frameWidth - 25, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = frameWidth - 25 - 60, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Steel uses the same corners as timber but leaves the
                                        // shape open (Flags 0), so its side at frameWidth - 85 is
                                        // not drawn.
                                        switch (detail)
                                        {
                                            case Detail.Links:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = 0,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = -25, Y = frameWidth - 25 - 60, Bulge = 0 },
                                                        new Vertex() { X = -25, Y = frameWidth - 25, Bulge = 0 },
                                                        new Vertex() { X = -(WallThickness - 25), Y = frameWidth - 25, Bulge = 0 },
                                                        new Vertex() { X = -(WallThickness - 25), Y = frameWidth - 25 - 60, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                            case Detail.Rechts:
                                                commands.Add(new Pline() // light gray frame line
                                                {
                                                    Flags = 0,
                                                    Vertices = new List<Vertex>()
                                                    {
                                                        new Vertex() { X = (WallThickness - 25), Y = frameWidth - 25 - 60, Bulge = 0 },
                                                        new Vertex() { X = (WallThickness - 25), Y = frameWidth - 25, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = frameWidth - 25, Bulge = 0 },
                                                        new Vertex() { X = 25, Y = frameWidth - 25 - 60, Bulge = 0 }
                                                    }
                                                });
                                                break;
                                        }
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
            }

            // Undoes the entry shift, so the caller's origin is unchanged.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }
    }
}
