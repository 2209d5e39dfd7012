/*
 * Builds the list of CAD commands that draws a hinged garage door's wall opening, either as a
 * front elevation or as the cross sections A–A and B–B, from the door passed in as data. Draw
 * moves the user coordinate system to the requested location and emits colour, linetype, polyline,
 * solid, dimension and text commands for the chosen view. For section A–A it calls DrawHeader and
 * DrawSill; for section B–B it calls DrawJamb twice. Each helper moves the coordinate system to
 * its own anchor and moves it back by the same amount before it returns, so the calls nest and
 * leave the caller's origin as it was. All of these methods read the wall, floor and opening sizes
 * set in the constructor and the two minimum distance properties.
 */
using System;
using System.Collections.Generic;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Cabinet;

using System.Xml.Serialization;
using WW.Cad.Drawing;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class HingedGarageDoorConstruction : Construction
    {
        /// <summary>
        /// Gap used in the behind-the-opening layout: the jamb wall pieces and the B–B minimum
        /// inside width are offset sideways by 20 plus this value (25 with the default).
        /// </summary>
        private double _minFrameToWallDistance = 5;
        /// <summary>
        /// Gap used in the behind-the-opening layout: the header wall piece and the A–A ceiling
        /// height dimension are raised by 20 plus this value (25 with the default).
        /// </summary>
        private double _minFrameToCeilingdistance = 5;

        /// <summary>
        /// Seeds the opening, wall and floor sizes that every view and helper below reads, so a new
        /// instance draws without any further setup.
        /// </summary>
        public HingedGarageDoorConstruction()
        {
            WallOpeningHeight = 2125;
            WallOpeningWidth = 2450;
            WallThickness = 120;
            FloorThickness = 180;
        }

        public double MinFrameToWallDistance
        {
            get { return _minFrameToWallDistance; }
            set { _minFrameToWallDistance = value; }
        }

        public double MinFrameToCeilingDistance
        {
            get { return _minFrameToCeilingdistance; }
            set { _minFrameToCeilingdistance = value; }
        }

        /// <summary>
        /// Draws one view of the door held in data into commands, with location as the view's
        /// origin. Any value of views other than the three handled cases still emits the pair of
        /// coordinate system moves, so the net shift is zero. Each handled case ends by restoring
        /// colour 256, the ByLayer colour index, so later commands from other code are not drawn in
        /// this view's colour.
        /// </summary>
        public override void Draw(List<Command> commands, Views views, XY location, object data)
        {
            HingedGarageDoor door = data as HingedGarageDoor;
            HingedGarageDoorFrame frame = door.DoorFrame;
            HingedGarageDoorPaneling paneling = door.Paneling;
            // Stays 0 unless the frame is a Blockzarge, so for other frame kinds the opening
            // outline and jambs start at x = 0.
            double clearanceHingeSide = 0;
            double sillFromFloor = 0;
            double dimOffsetX = 0;
            double dimOffsetZ = 0;
            // Character code of the section letter: cast to char, 65 prints "A - A", 66 prints "B
            // - B" and 67 prints "C - C".
            int sectionMarker = 65;

            if (frame.FrameKind == FrameKind.Blockzarge)
                clearanceHingeSide = frame.JointClearanceHingeSide;

            // Unlike the hinge-side clearance, the sill clearance is read for every frame kind.
            // The opening is drawn shifted down by it, so that y = 0 in this view sits at the
            // frame's bottom edge.
            sillFromFloor = frame.JointClearanceSill;
            // Shifts the origin to location so all coordinates below are relative to it. The
            // matching move by -location after the switch must always run, or every later command
            // would be drawn offset.
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            switch (views)
            {
                case Views.FrontElevation:
                #region Front Elevation
                commands.Add(new Cecolor() { ColorIndex = 9 });
                // Closed outline of the wall opening. For example, with the default 2450 × 2125
                // opening, a hinge-side clearance of 10 and a sill clearance of 10, the corners
                // are (-10, -10) and (2440, 2115).
                commands.Add(new Pline() { Flags = (int)PlineFlags.Closed, Vertices = new List<Vertex>()
                    { new Vertex() { X = -clearanceHingeSide, Y = -sillFromFloor, Bulge = 0 }, new Vertex() { X = -clearanceHingeSide, Y =  -sillFromFloor + WallOpeningHeight, Bulge = 0 }, new Vertex() { X = -clearanceHingeSide + WallOpeningWidth, Y =  -sillFromFloor + WallOpeningHeight, Bulge = 0 }, new Vertex() { X = -clearanceHingeSide + WallOpeningWidth, Y = -sillFromFloor, Bulge = 0 } } });
                commands.Add(new Cecolor() { ColorIndex = 256 });
                #endregion
                break;

            // Cross section AA
                case Views.CrossSectionAA:
                #region aa
                // Dimensions are only added for Blockzarge frames. The centre lines, header, sill
                // and section label below are drawn for every frame kind.
                if (frame.FrameKind == FrameKind.Blockzarge)
                {
                    switch (frame.Installation)
                    {
                        case DoorInstallation.InÖffnung:
                            {
                                // Inward and outward opening mirror the dimension positions to
                                // opposite sides of the section. With an inward opening the
                                // coordinating size dimension is drawn at x = 300, with its line
                                // at x = 425.
                                switch (paneling.OpeningDirection)
                                {
                                    case OpeningDirection.Einwärt:
                                        {
                                            dimOffsetX = 300;
                                            dimOffsetZ = 425;
                                        }
                                        break;

                                    case OpeningDirection.Auswärt:
                                        {
                                            dimOffsetX = -300;
                                            dimOffsetZ = -425;
                                        }
                                        break;
                                }

                                // Measures the frame's coordinating height from y = 0. In the
                                // usual CAD dimension-text convention, "<>" is replaced by the
                                // measured length, so the label reads as the abbreviation followed
                                // by the value.
                                commands.Add(new Dimvertical() { StartPoint = new XY() { X = dimOffsetX, Y = 0 }, EndPoint = new XY() { X = dimOffsetX, Y = frame.CoordinatingSizeHeight }, Location = new XY() { X = dimOffsetZ, Y = 0 }, TextOverride = Properties.Resources.CoordinatingSizeAbbr + " <>" });
                                // Places the wall opening dimension on the side opposite the
                                // coordinating size dimension and further out (±425/±550 against
                                // ±300/±425), so the two dimensions do not overlap.
                                switch (paneling.OpeningDirection)
                                {
                                    case OpeningDirection.Einwärt:
                                        {
                                            dimOffsetX = -425;
                                            dimOffsetZ = -550;
                                        }
                                        break;

                                    case OpeningDirection.Auswärt:
                                        {
                                            dimOffsetX = 425;
                                            dimOffsetZ = 550;
                                        }
                                        break;
                                }
                                // Spans the full wall opening height, starting at the sill (y =
                                // -sillFromFloor).
                                commands.Add(new Dimvertical() { StartPoint = new XY() { X = dimOffsetX, Y = -sillFromFloor }, EndPoint = new XY() { X = dimOffsetX, Y =  -sillFromFloor + WallOpeningHeight }, Location = new XY() { X = dimOffsetZ, Y = 0 }, TextOverride = Properties.Resources.WallOpeningDimensionAbbr + " <>" });
                            }
                            break;

                        // When the door is mounted behind the opening, the wall opening and the
                        // coordinating size coincide. One dimension along the wall face (x =
                        // -WallThickness) therefore carries both labels.
                        case DoorInstallation.HinterÖffnung:
                            {
                                dimOffsetX = -WallThickness;
                                dimOffsetZ = -425;

                                commands.Add(new Dimvertical() { StartPoint = new XY() { X = dimOffsetX, Y = 0 }, EndPoint = new XY() { X = dimOffsetX, Y = frame.CoordinatingSizeHeight }, Location = new XY() { X = dimOffsetZ, Y = 0 }, TextOverride = Properties.Resources.WallOpeningDimensionAbbr + " = " + Properties.Resources.CoordinatingSizeAbbr + " <>" });
                                dimOffsetX = 425;
                                dimOffsetZ = 550;
                                // The ceiling height runs from the sill to the top of the opening
                                // plus 20 plus MinFrameToCeilingDistance. This matches the height
                                // of the header wall piece that DrawHeader draws behind the
                                // opening. With the defaults and a sill clearance of 0, it ends at
                                // 2125 + 20 + 5 = 2150.
                                commands.Add(new Dimvertical() { StartPoint = new XY() { X = dimOffsetX, Y = -sillFromFloor }, EndPoint = new XY() { X = dimOffsetX, Y =  -sillFromFloor + WallOpeningHeight + 20 + MinFrameToCeilingDistance }, Location = new XY() { X = dimOffsetZ, Y = 0 }, TextOverride = Properties.Resources.CeilingHeight + " <>" });
                            }
                            break;
                    }
                }
                commands.Add(new Cecolor() { ColorIndex = 1 });
                // Draws the top and bottom of the coordinating size as 600-wide horizontal centre
                // lines, at y = 0 and y = CoordinatingSizeHeight, in colour 1 with the CENTER
                // linetype.
                commands.Add(new Celtype() { LineTypeName = "CENTER" });
                commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                    { new Vertex() { X = -300, Y = 0, Bulge = 0 }, new Vertex() { X = 300, Y = 0, Bulge = 0 } } });
                commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                    { new Vertex() { X = -300, Y = frame.CoordinatingSizeHeight, Bulge = 0 }, new Vertex() { X = 300, Y = frame.CoordinatingSizeHeight, Bulge = 0 } } });
                // Restores the linetype before the colour, so the helpers below start from ByLayer
                // line settings.
                commands.Add(new Celtype() { LineTypeName = "ByLayer" });
                commands.Add(new Cecolor() { ColorIndex = 256 });
                #endregion
                // The header is anchored at the top edge of the wall opening and the sill at its
                // bottom edge. Both use the same sill shift as the dimensions above, so the three
                // line up.
                DrawHeader(commands, views, new XY() { X = 0, Y =  -sillFromFloor + WallOpeningHeight }, data);
                DrawSill(commands, views, new XY() { X = 0, Y = -sillFromFloor }, data);
                sectionMarker = 65;
                // Section label centred 300 below the origin, at text height 70.
                commands.Add(new Text() { Justify = "mc", Position = new XY() { X = 0, Y = -300 }, Height = 70, Rotation = 0, Contents = string.Format("{0} - {0}", (char)sectionMarker) });
                break;

            // Cross section BB/combination
                case Views.CrossSectionBB:
                // Views is combined as flags here. Section B–B on its own and B–B combined with
                // Combination share this drawing and differ only in the letter of the label.
                case Views.CrossSectionBB | Views.Combination:
                #region bb
                if (frame.FrameKind == FrameKind.Blockzarge)
                {
                    switch (frame.Installation)
                    {
                        case DoorInstallation.InÖffnung:
                            {
                                dimOffsetX = 350;
                                dimOffsetZ = 475;

                                // Horizontal dimension of the coordinating width, placed 350 off
                                // the section with its line at 475.
                                commands.Add(new Dimhorizontal() { StartPoint = new XY() { X = 0, Y = dimOffsetX }, EndPoint = new XY() { X = frame.CoordinatingSizeWidth, Y = dimOffsetX }, Location = new XY() { X = 0, Y = dimOffsetZ }, TextOverride = Properties.Resources.CoordinatingSizeAbbr + " <>" });
                                dimOffsetX = 600;
                                dimOffsetZ = 725;
                                // Spans the wall opening from the hinge-side clearance to the far
                                // side, one row further out (600/725) than the coordinating width
                                // dimension.
                                commands.Add(new Dimhorizontal() { StartPoint = new XY() { X = -clearanceHingeSide, Y = dimOffsetX }, EndPoint = new XY() { X = -clearanceHingeSide + WallOpeningWidth, Y = dimOffsetX }, Location = new XY() { X = clearanceHingeSide, Y = dimOffsetZ }, TextOverride = Properties.Resources.WallOpeningDimensionAbbr + " <>" });
                            }
                            break;

                        case DoorInstallation.HinterÖffnung:
                            {
                                dimOffsetX = 350;
                                dimOffsetZ = 475;

                                commands.Add(new Dimhorizontal() { StartPoint = new XY() { X = 0, Y = dimOffsetX }, EndPoint = new XY() { X = frame.CoordinatingSizeWidth, Y = dimOffsetX }, Location = new XY() { X = 0, Y = dimOffsetZ }, TextOverride = Properties.Resources.WallOpeningDimensionAbbr + " = " + Properties.Resources.CoordinatingSizeAbbr + " <>" });
                                dimOffsetX = 600;
                                dimOffsetZ = 725;
                                // Minimum inside width: the coordinating width plus 20 +
                                // MinFrameToWallDistance on each side. With the default of 5, that
                                // is CoordinatingSizeWidth + 50, matching the gaps DrawJamb leaves
                                // beside the frame behind the opening.
                                commands.Add(new Dimhorizontal() { StartPoint = new XY() { X = -(20 + MinFrameToWallDistance), Y = dimOffsetX }, EndPoint = new XY() { X = (frame.CoordinatingSizeWidth + 20 + MinFrameToWallDistance), Y = dimOffsetX }, Location = new XY() { X = -(20 + MinFrameToWallDistance), Y = dimOffsetZ }, TextOverride = Properties.Resources.InsideWidthMin + " <>" });
                            }
                            break;
                    }
                }
                #endregion bb

                commands.Add(new Cecolor() { ColorIndex = 1 });
                commands.Add(new Celtype() { LineTypeName = "CENTER" });
                // Vertical centre lines at both edges of the coordinating width, each running from
                // y = -350 to 350.
                commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                    { new Vertex() { X = 0, Y = -350, Bulge = 0 }, new Vertex() { X = 0, Y = 350, Bulge = 0 } } });
                commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                    { new Vertex() { X = frame.CoordinatingSizeWidth, Y = -350, Bulge = 0 }, new Vertex() { X = frame.CoordinatingSizeWidth, Y = 350, Bulge = 0 } } });
                commands.Add(new Celtype() { LineTypeName = "ByLayer" });
                commands.Add(new Cecolor() { ColorIndex = 256 });
                
                // The two jambs bracket the wall opening: the left one is anchored at its
                // hinge-side edge and the right one a full WallOpeningWidth further along.
                DrawJamb(Detail.Links, commands, views, new XY() { X = -clearanceHingeSide, Y = 0 }, data);
                DrawJamb(Detail.Rechts, commands, views, new XY() { X = -clearanceHingeSide + WallOpeningWidth, Y = 0 }, data);
                // Picks 'B' (66) unless the Combination flag is set, in which case it picks 'C'
                // (67).
                sectionMarker = ((views & (Views.Combination)) != (Views.Combination)) ? 66 : 67;
                // Label centred under the opening's midpoint, 600 below the origin.
                commands.Add(new Text() { Justify = "mc", Position = new XY() { X = WallOpeningWidth / 2, Y = -600 }, Height = 70, Rotation = 0, Contents = string.Format("{0} - {0}", (char)sectionMarker) });
                break;
           }
           // Undoes the move at the start of Draw, so the caller's coordinate system is left as it
           // was.
           commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Draws the wall piece above the opening in section A–A, with location at the top edge of
        /// the opening. It fills the piece in colour 9, outlines it in colour 8 and emits the same
        /// pair of coordinate system moves as Draw. For an installation value other than the two
        /// handled ones, only the colour and move commands are emitted.
        /// </summary>
        private void DrawHeader(List<Command> commands, Views views, XY location, object data)
        {
            HingedGarageDoor door = data as HingedGarageDoor;
            HingedGarageDoorFrame frame = door.DoorFrame;

            double offsetZ = 0;

            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            commands.Add(new Cecolor() { ColorIndex = 9 });

            switch (frame.Installation)
            {
                case DoorInstallation.InÖffnung:
                    {
                        // Inside the opening, the header is a block WallThickness deep and 150
                        // high that extends in +x from the origin. With the default thickness, its
                        // corners are (0, 0) and (120, 150).
                        offsetZ = WallThickness;
                        commands.Add(new Solid()
                            {
                                Point1 = new XY() { X = 0, Y = 0 },
                                Point2 = new XY() { X = 0, Y = 150 },
                                Point3 = new XY() { X = offsetZ, Y = 0 },
                                Point4 = new XY() { X = offsetZ, Y = 150 },
                            });

                        commands.Add(new Cecolor() { ColorIndex = 8 });
                        // The outline is an open polyline over three sides. The edge at y = 150 is
                        // not drawn.
                        commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                    { new Vertex() { X = 0,          Y = 150,              Bulge = 0 }, 
                      new Vertex() { X = 0,          Y = 0,                Bulge = 0 }, 
                      new Vertex() { X = offsetZ,    Y = 0,                Bulge = 0 }, 
                      new Vertex() { X = offsetZ,    Y = 150,              Bulge = 0 } } 
                        });
                    }
                    break;

                case DoorInstallation.HinterÖffnung:
                    // Behind the opening, the wall sits in -x and rises above the opening. Two
                    // quadrilaterals make up the filled area. With the defaults (thickness 120,
                    // MinFrameToCeilingDistance 5), the first has corners (0, 0), (0, 25), (-120,
                    // 0) and (-120, 145). The second continues across to x = 120 between y = 25
                    // and y = 145.
                    offsetZ = -WallThickness;
                    commands.Add(new Solid()
                    {
                        Point1 = new XY() { X = 0, Y = 0 },
                        Point2 = new XY() { X = 0, Y = (20 + MinFrameToCeilingDistance) },
                        Point3 = new XY() { X = offsetZ, Y = 0 },
                        Point4 = new XY() { X = offsetZ, Y = (20 + MinFrameToCeilingDistance + WallThickness) },
                    });
                    commands.Add(new Solid()
                    {
                        Point1 = new XY() { X = 0, Y = (20 + MinFrameToCeilingDistance) },
                        Point2 = new XY() { X = offsetZ, Y = (20 + MinFrameToCeilingDistance + WallThickness) },
                        Point3 = new XY() { X = WallThickness, Y = (20 + MinFrameToCeilingDistance) },
                        Point4 = new XY() { X = WallThickness, Y = (20 + MinFrameToCeilingDistance + WallThickness) },
                    });

                    commands.Add(new Cecolor() { ColorIndex = 8 });
                    // Open outline of the same shape. With the defaults, it runs (120, 25) → (0,
                    // 25) → (0, 0) → (-120, 0) → (-120, 145) → (120, 145), leaving the right end
                    // at x = 120 undrawn.
                    commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                    { new Vertex() { X = WallThickness,           Y = (20 + MinFrameToCeilingDistance),              Bulge = 0 }, 
                      new Vertex() { X = 0,                       Y = (20 + MinFrameToCeilingDistance),              Bulge = 0 }, 
                      new Vertex() { X = 0,                       Y = 0,                    Bulge = 0 }, 
                      new Vertex() { X = offsetZ,                 Y = 0,                    Bulge = 0 }, 
                      new Vertex() { X = offsetZ,                 Y = (20 + MinFrameToCeilingDistance + WallThickness),             Bulge = 0 }, 
                      new Vertex() { X = WallThickness,           Y = (20 + MinFrameToCeilingDistance + WallThickness),             Bulge = 0 } } 
                    });
                    break;

            }
            // Returns to ByLayer colour before undoing this helper's coordinate move.
            commands.Add(new Cecolor() { ColorIndex = 256 });

        
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Fills the floor slab below the sill in section A–A with location at the bottom of the
        /// opening. The slab is centred on the origin and is twice WallThickness wide. With the
        /// defaults, it spans x = -120 to 120 and y = 0 to -180. Unlike the header and jambs, it
        /// does not depend on the installation and gets no outline.
        /// </summary>
        private void DrawSill(List<Command> commands, Views views, XY location, object data)
        {
            HingedGarageDoor door = data as HingedGarageDoor;
            HingedGarageDoorFrame frame = door.DoorFrame;
            double sillHalfWidth = WallThickness;
            double offsetZ = 0;

            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            commands.Add(new Cecolor() { ColorIndex = 9 });
            offsetZ = -FloorThickness;

            commands.Add(new Solid()
            {
                Point1 = new XY() { X = -sillHalfWidth, Y = 0 },
                Point2 = new XY() { X = -sillHalfWidth, Y = offsetZ },
                Point3 = new XY() { X = sillHalfWidth, Y = 0 },
                Point4 = new XY() { X = sillHalfWidth, Y = offsetZ },
            });

            commands.Add(new Cecolor() { ColorIndex = 256 });
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Selects which side DrawJamb draws. Only Links and Rechts have drawing code there, so any
        /// other value produces just the colour and coordinate system move commands.
        /// </summary>
        private enum Detail
        {
            Unbekannt = 0,
            Links = 1,
            Rechts = 2,
            Top = 3,
            Bottom = 4,
        }

        /// <summary>
        /// Draws one wall jamb beside the opening in section B–B, anchored at location. The Links
        /// and Rechts shapes mirror each other in x. The fill uses colour 9 and the outline colour
        /// 8, and the coordinate system move is undone at the end.
        /// </summary>
        private void DrawJamb(Detail detail, List<Command> commands, Views views, XY location, object data)
        {
            HingedGarageDoor door = data as HingedGarageDoor;
            HingedGarageDoorFrame frame = door.DoorFrame;
            double offsetZ = 0;


            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            commands.Add(new Cecolor() { ColorIndex = 9 });

            switch (frame.Installation)
            {
                case DoorInstallation.InÖffnung:
                    {
                        // Inside the opening, the jamb is a block 150 wide and WallThickness deep.
                        // It extends away from the opening: into -x for the left side and into +x
                        // for the right side.
                        offsetZ = WallThickness;

                        switch (detail)
                        {
                            case Detail.Links:
                                commands.Add(new Solid() { Point1 = new XY() { X = 0, Y = 0 }, Point2 = new XY() { X = 0, Y = offsetZ }, Point3 = new XY() { X = -150, Y = 0 }, Point4 = new XY() { X = -150, Y = offsetZ } });
                                break;

                            case Detail.Rechts:
                                commands.Add(new Solid() { Point1 = new XY() { X = 0, Y = 0 }, Point2 = new XY() { X = 0, Y = offsetZ }, Point3 = new XY() { X = 150, Y = 0 }, Point4 = new XY() { X = 150, Y = offsetZ } });
                                break;
                        }

                        commands.Add(new Cecolor() { ColorIndex = 8 });
                        switch (detail)
                        {
                            case Detail.Links:
                                // Open outline over three sides of the left jamb. The outer edge
                                // at x = -150 is not drawn.
                                commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                                    { new Vertex() { X = -150,Y = offsetZ,Bulge = 0 }, 
                                      new Vertex() { X = 0,   Y = offsetZ,Bulge = 0 }, 
                                      new Vertex() { X = 0,   Y = 0,Bulge = 0 }, 
                                      new Vertex() { X = -150,   Y = 0,Bulge = 0 }, } });
                                break;

                            case Detail.Rechts:
                                // Mirror of the left outline. The outer edge at x = 150 is not
                                // drawn.
                                commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                                    { new Vertex() { X = 150,Y = offsetZ,Bulge = 0 } , 
                                      new Vertex() { X = 0,   Y = offsetZ,Bulge = 0 } , 
                                      new Vertex() { X = 0,   Y = 0,Bulge = 0 } , 
                                      new Vertex() { X = 150,   Y = 0,Bulge = 0 } } });
                                      break;
                        }
                    }
                    break;

                case DoorInstallation.HinterÖffnung:
                    // Behind the opening, the wall runs in -y. The jamb is stepped sideways by 20
                    // + MinFrameToWallDistance, with two quadrilaterals forming the filled area.
                    // For the left side with the defaults, the first has corners (0, 0), (-25, 0),
                    // (0, -120) and (-145, -120). The second fills x = -25 to -145 from y = -120
                    // up to 150.
                    offsetZ = -WallThickness;
                    switch (detail)
                    {
                        case Detail.Links:
                            commands.Add(new Solid()
                            {
                                Point1 = new XY() { X = 0, Y = 0 },
                                Point2 = new XY() { X = -(20 + MinFrameToWallDistance), Y = 0 },
                                Point3 = new XY() { X = 0, Y = offsetZ },
                                Point4 = new XY() { X = -(20 + MinFrameToWallDistance + WallThickness), Y = offsetZ },
                            });
                            commands.Add(new Solid()
                            {
                                Point1 = new XY() { X = -(20 + MinFrameToWallDistance), Y = 0 },
                                Point2 = new XY() { X = -(20 + MinFrameToWallDistance + WallThickness), Y = offsetZ },
                                Point3 = new XY() { X = -(20 + MinFrameToWallDistance), Y = 150 },
                                Point4 = new XY() { X = -(20 + MinFrameToWallDistance + WallThickness), Y = 150 },
                            });
                            break;

                        case Detail.Rechts:
                            commands.Add(new Solid()
                            {
                                Point1 = new XY() { X = 0, Y = 0 },
                                Point2 = new XY() { X = (20 + MinFrameToWallDistance), Y = 0 },
                                Point3 = new XY() { X = 0, Y = offsetZ },
                                Point4 = new XY() { X = (20 + MinFrameToWallDistance + WallThickness), Y = offsetZ },
                            });
                            commands.Add(new Solid()
                            {
                                Point1 = new XY() { X = (20 + MinFrameToWallDistance), Y = 0 },
                                Point2 = new XY() { X = (20 + MinFrameToWallDistance + WallThickness), Y = offsetZ },
                                Point3 = new XY() { X = (20 + MinFrameToWallDistance), Y = 150 },
                                Point4 = new XY() { X = (20 + MinFrameToWallDistance + WallThickness), Y = 150 },
                            });
                            break;
                    }
                    commands.Add(new Cecolor() { ColorIndex = 8 });
                    switch (detail)
                    {
                        case Detail.Links:
                            // Open outline of the left jamb's shape. With the defaults, it runs
                            // (-25, 150) → (-25, 0) → (0, 0) → (0, -120) → (-145, -120) → (-145,
                            // 150), leaving the top edge at y = 150 undrawn.
                            commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                    { new Vertex() { X = -(20 + MinFrameToWallDistance),                      Y = 150,              Bulge = 0 }, 
                      new Vertex() { X = -(20 + MinFrameToWallDistance),                      Y = 0,                Bulge = 0 }, 
                      new Vertex() { X = 0,                                                   Y = 0,                Bulge = 0 }, 
                      new Vertex() { X = 0, Y = offsetZ,Bulge = 0 }, 
                      new Vertex() { X = -(20 + MinFrameToWallDistance + WallThickness),      Y = offsetZ,          Bulge = 0 }, 
                      new Vertex() { X = -(20 + MinFrameToWallDistance + WallThickness),      Y = 150,              Bulge = 0 } } 
                            });
                            break;

                        case Detail.Rechts:
                            // Same path as the left outline, with every x mirrored to the positive
                            // side.
                            commands.Add(new Pline() { Flags = 0, Vertices = new List<Vertex>()
                    { new Vertex() { X = (20 + MinFrameToWallDistance),                       Y = 150,              Bulge = 0 }, 
                      new Vertex() { X = (20 + MinFrameToWallDistance),                       Y = 0,                Bulge = 0 }, 
                      new Vertex() { X = 0, Y = 0,Bulge = 0 }, 
                      new Vertex() { X = 0, Y = offsetZ,Bulge = 0 }, 
                      new Vertex() { X = (20 + MinFrameToWallDistance + WallThickness),       Y = offsetZ,          Bulge = 0 }, 
                      new Vertex() { X = (20 + MinFrameToWallDistance + WallThickness),       Y = 150,              Bulge = 0 } } 
                            });
                            break;
                    }
                    break;
            }
            // Resets the colour to ByLayer and then undoes this helper's move, so the second
            // DrawJamb call in Draw starts from Draw's own origin.
            commands.Add(new Cecolor() { ColorIndex = 256 });
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }
    }
}
