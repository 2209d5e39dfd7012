/*
 * Holds a side door's drawing data and turns it into a list of CAD commands, one view at a time.
 * SideDoor is the XML-serializable root that owns the construction, frame, door leaf and
 * specification parts along with the title text. SideDoorConstruction.Draw receives that root as
 * its data argument and reads the frame and leaf settings from it. Draw shifts the coordinate
 * system to the requested location and works out how far the wall opening is offset from the
 * frame's joint clearances. It then emits polylines, solids, dimensions, centre lines and a
 * section label for the front elevation or for one of the cross sections. DrawHeader, DrawSill and
 * DrawJamb each draw one wall part around the opening inside their own coordinate shift, and every
 * branch that changes colour or linetype resets it to colour index 256 (ByLayer) or linetype
 * ByLayer.
 */
using Telderel.CAD.Drafting;

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Root object of a side door drawing. With XmlSerializer, the four string properties marked
    /// XmlAttribute are written as attributes of its element, and the part objects and flags are
    /// written as child elements.
    /// </summary>
    [Serializable]
    public class SideDoor
    {
        /// <summary>
        /// The constructor creates all four parts, so a freshly built SideDoor never has a null
        /// part. SideDoorConstruction.Draw reads DoorFrame and DoorLeaf through the public
        /// properties, not these fields.
        /// </summary>
        private SideDoorConstruction _construction;
        private SideDoorFrame _doorFrame;
        private SideDoorDoorLeaf _doorLeaf;
        private SideDoorSpecifications _specifications;
        /// <summary>
        /// Both flags start false, so a new door shows its specifications and section annotations
        /// until a caller sets them.
        /// </summary>
        private bool _hideSpecifications = false;
        private bool _hideSectionAnnotations = false;
        /// <summary>
        /// Defaults to 0, meaning no height difference between floors unless the caller sets one.
        /// </summary>
        private double _heightDifferenceFloors = 0;
        /// <summary>
        /// The text fields start as empty strings rather than null, so XmlSerializer writes them as
        /// empty attributes instead of leaving them out.
        /// </summary>
        private string _projectName = string.Empty;
        private string _description = string.Empty;
        private string _drawingNumber = string.Empty;
        private string _drawingLanguage = string.Empty;

        /// <summary>
        /// Builds each part with its own default constructor. For SideDoorConstruction that gives
        /// an opening of 2145 by 1090, a wall thickness of 120 and a floor thickness of 180.
        /// </summary>
        public SideDoor()
        {
            _construction = new SideDoorConstruction();
            _doorFrame = new SideDoorFrame();
            _doorLeaf = new SideDoorDoorLeaf();
            _specifications = new SideDoorSpecifications();
        }

        [XmlAttribute]
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        [XmlAttribute]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [XmlAttribute]
        public string DrawingNumber
        {
            get { return _drawingNumber; }
            set { _drawingNumber = value; }
        }

        [XmlAttribute]
        public string DrawingLanguage
        {
            get { return _drawingLanguage; }
            set { _drawingLanguage = value; }
        }

        /// <summary>
        /// The setters below replace the whole part object. Draw always reads the current one
        /// through data, so a replaced frame or leaf is picked up on the next call.
        /// </summary>
        public SideDoorConstruction Construction
        {
            get { return _construction; }
            set { _construction = value; }
        }

        public SideDoorFrame DoorFrame
        {
            get { return _doorFrame; }
            set { _doorFrame = value; }
        }

        public SideDoorDoorLeaf DoorLeaf
        {
            get { return _doorLeaf; }
            set { _doorLeaf = value; }
        }

        public SideDoorSpecifications Specifications
        {
            get { return _specifications; }
            set { _specifications = value; }
        }

        public bool HideSpecifications
        {
            get { return _hideSpecifications; }
            set { _hideSpecifications = value; }
        }

        public bool HideSectionAnnotations
        {
            get { return _hideSectionAnnotations; }
            set { _hideSectionAnnotations = value; }
        }

        public double HeightDifferenceFloors
        {
            get { return _heightDifferenceFloors; }
            set { _heightDifferenceFloors = value; }
        }
    }

    /// <summary>
    /// Wall and floor construction around the side door. It draws the door's structural context
    /// (wall opening, header, sill, jambs) together with its dimensions into a command list for a
    /// chosen view.
    /// </summary>
    [Serializable]
    public class SideDoorConstruction : Construction
    {
        /// <summary>
        /// Chooses which side DrawJamb draws: Links puts the jamb at negative X from its insertion
        /// point, Rechts at positive X. Only those two values produce geometry there.
        /// </summary>
        private enum Detail { Unbekannt, Links, Rechts, Top, Bottom };
        /// <summary>
        /// Default opening and wall sizes in drawing units. Draw uses WallOpeningHeight and
        /// WallOpeningWidth for the opening outline and dimensions, WallThickness for the header,
        /// sill and jamb depth, and FloorThickness for the sill depth.
        /// </summary>
        public SideDoorConstruction() 
        {
            WallOpeningHeight = 2145;
            WallOpeningWidth = 1090;
            WallThickness = 120;
            FloorThickness = 180;
        }

        /// <summary>
        /// Appends the commands for one view of the door to commands, placed at location. data must
        /// be the SideDoor being drawn, because its DoorFrame and DoorLeaf are read straight after
        /// the cast. Geometry is built relative to a moved UCS: the frame's coordinating origin
        /// sits at (0,0), and the wall opening is offset from it by (-pointFrameX, -pointFrameY).
        /// </summary>
        public override void Draw(List<Command> commands, Cabinet.Views views, XY location, object data)
        {
            SideDoor door = data as SideDoor;
            SideDoorFrame doorFrame = door.DoorFrame;
            SideDoorDoorLeaf doorLeaf = door.DoorLeaf;
            // pointFrameX and pointFrameY are the distances from the frame origin back to the
            // opening's lower left corner. Every opening coordinate below subtracts them.
            double pointFrameX = 0;
            double pointFrameY = 0;
            double pointCoordinatingX = 0;
            double pointCoordinatingY = 0;
            double pointDimensionsX = 0;
            double pointDimensionsY = 0;
            double pointCommentX = 0;
            double pointCommentY = 0;
            // factor and factor1 take the value 1 or -1 and mirror dimension positions to one side
            // or the other, depending on the opening direction.
            double factor = 1;
            double factor1 = 1;
            // Character code for the section label. 0x41 is 'A' and later values give 'B' or 'C';
            // the label is formatted as "A - A".
            int character = 0x41;

            // Picks which joint clearance separates the opening's left edge from the frame. For
            // Eckzarge and Klemmzarge, HingeSide Links takes the hinge side clearance. Blockzarge
            // keeps that rule when the leaf opens outward, but swaps the two clearances when the
            // leaf opens Einwärt. Any other FrameKind leaves the offset at 0. Example: Eckzarge,
            // HingeSide Links, JointClearanceHingeSide 10 puts the opening's left edge at X = -10.
            switch (doorFrame.FrameKind)
            {
                case FrameKind.Eckzarge: case FrameKind.Klemmzarge :
                    if (doorLeaf.HingeSide == HingeSide.Links)
                        pointFrameX = doorFrame.JointClearanceHingeSide;
                    else
                        pointFrameX = doorFrame.JointClearanceLockSide;
                    break;
                case FrameKind.Blockzarge:
                    if (doorLeaf.OpeningDirection == OpeningDirection.Einwärt)
                    {
                        if (doorLeaf.HingeSide == HingeSide.Links)
                            pointFrameX = doorFrame.JointClearanceLockSide;
                        else
                            pointFrameX = doorFrame.JointClearanceHingeSide;
                    }
                    else
                    {
                        if (doorLeaf.HingeSide == HingeSide.Links)
                            pointFrameX = doorFrame.JointClearanceHingeSide;
                        else
                            pointFrameX = doorFrame.JointClearanceLockSide;
                    }
                    break;
            }

            // The vertical offset is always the sill clearance, whatever the frame kind.
            pointFrameY = doorFrame.JointClearanceSill;

            // Moves the UCS origin to location so that all following coordinates are local. The
            // matching move by the negated location at the end of Draw undoes it, so these two
            // commands must stay paired.
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY() { X = location.X, Y = location.Y },
            });

            // Views is used as flags: the CrossSectionBB case is also reached when the Combination
            // bit is set. Any other value emits only the two UCS moves.
            switch (views)
            {
                case Cabinet.Views.FrontElevation:

                    // The front elevation outline of the opening is drawn with colour index 9.
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 9 });
                    string LineTypeName = string.Empty;
                    // Eckzarge and Klemmzarge leaves that open Auswärt get the HIDDEN linetype for
                    // the opening outline. Otherwise no Celtype is sent and the current linetype
                    // stays in effect.
                    switch (doorFrame.FrameKind)
                    {
                        case FrameKind.Eckzarge: case FrameKind.Klemmzarge :
                            LineTypeName = doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? "HIDDEN" : string.Empty;
                            break;
                    }
                    if(LineTypeName != string.Empty)
                        commands.Add(new Telderel.CAD.Drafting.SystemVariables.Celtype() { LineTypeName = LineTypeName });

                    // Open polyline (Flags 0) up the left edge, across the top and down the right
                    // edge of the opening, leaving the bottom edge undrawn. Example with the
                    // defaults and offsets of 10 and 5: it runs from (-10,-5) to (-10,2140), to
                    // (1080,2140) and down to (1080,-5).
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex() {
                                X = -pointFrameX,
                                Y = -pointFrameY,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = -pointFrameX,
                                Y = -pointFrameY+WallOpeningHeight,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = -pointFrameX+WallOpeningWidth,
                                Y = -pointFrameY+WallOpeningHeight,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = -pointFrameX+WallOpeningWidth,
                                Y = -pointFrameY,
                                Bulge = 0,
                            }
                        }
                    });

                    // When the frame is not four-sided, the linetype is reset before the bottom
                    // edge is drawn, so the bottom is solid while the other sides may be hidden. A
                    // four-sided frame draws the bottom in the same linetype as the rest.
                    if (doorFrame.FrameFourSided != true)
                        commands.Add(new Telderel.CAD.Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });

                    // Bottom edge of the opening, which closes the three-sided polyline above
                    // along Y = -pointFrameY.
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex() {
                                X = -pointFrameX,
                                Y = -pointFrameY,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = -pointFrameX+WallOpeningWidth,
                                Y = -pointFrameY,
                                Bulge = 0,
                            },
                        }
                    });

                    // Restores the colour to 256 (ByLayer) and the linetype to ByLayer so that
                    // later commands do not inherit the outline's styling.
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });

                    break;
                // Section A-A cuts vertically through the opening. The dimensions measure height
                // between the frame origin level (Y = 0) and CoordinatingSizeHeight, and between
                // the opening's bottom and top.
                case Cabinet.Views.CrossSectionAA:
                    switch (doorFrame.FrameKind)
                    {
                        case FrameKind.Eckzarge: case FrameKind.Klemmzarge:
                            // Auswärt gives factor 1 and everything else gives -1, so the height
                            // dimension sits at X = 300 with its text at 425, or mirrored to -300
                            // and -425.
                            factor = doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? 1 : -1;
                            pointCoordinatingX = 300 * factor;
                            pointCommentX = 425 * factor;
                            // A vertical dimension measures only the Y difference, so the X values
                            // place its extension lines. The "<>" in TextOverride is replaced by
                            // the measured value, which here is CoordinatingSizeHeight.
                            commands.Add(new Dimvertical()
                            {
                                StartPoint = new XY() { X = pointCoordinatingX, Y = 0 },
                                EndPoint = new XY() { X = pointCoordinatingX, Y = doorFrame.CoordinatingSizeHeight},
                                Location = new XY() { X = pointCommentX, Y = 0 },
                                TextOverride = Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr + " = " + Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr + " <>",
                            });
                            break;
                        case FrameKind.Blockzarge:
                            switch (doorFrame.Installation)
                            {
                                // InÖffnung produces two dimensions: the coordinating height on
                                // the negative side, and the opening height (shown as a minimum)
                                // on the positive side at X = 425.
                                case DoorInstallation.InÖffnung:
                                    pointCoordinatingX = -300;
                                    pointCommentX = -425;
                                    // The start point sits on the wall face at X = -WallThickness,
                                    // for example -120, while the end point is at -300. The
                                    // measured value is still CoordinatingSizeHeight.
                                    commands.Add(new Dimvertical()
                                    {
                                        StartPoint = new XY() { X = -WallThickness, Y = 0 },
                                        EndPoint = new XY() { X = pointCoordinatingX, Y = doorFrame.CoordinatingSizeHeight },
                                        Location = new XY() { X = pointCommentX, Y = 0 },
                                        TextOverride = Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr + " <>",
                                    });
                                    pointCoordinatingX = 425;
                                    pointCommentX = 550;
                                    // Spans the full opening from its bottom at -pointFrameY to
                                    // its top, so the measured value equals WallOpeningHeight,
                                    // 2145 by default.
                                    commands.Add(new Dimvertical()
                                    {
                                        StartPoint = new XY() { X = pointCoordinatingX, Y = -pointFrameY },
                                        EndPoint = new XY() { X = pointCoordinatingX, Y = -pointFrameY + WallOpeningHeight },
                                        Location = new XY() { X = pointCommentX, Y = 0 },
                                        TextOverride = "min."+Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr+ " <>",
                                    });
                                    break;
                                // HinterÖffnung uses a single dimension on the wall face at X =
                                // -WallThickness. Its label states both the minimum opening and
                                // the coordinating size. vorÖffnung has no case here and adds no
                                // dimension in this view.
                                case DoorInstallation.HinterÖffnung:
                                    pointCoordinatingX = -WallThickness;
                                    pointCommentX = -425;
                                    commands.Add(new Dimvertical()
                                    {
                                        StartPoint = new XY() { X = pointCoordinatingX, Y = 0 },
                                        EndPoint = new XY() { X = pointCoordinatingX, Y = doorFrame.CoordinatingSizeHeight},
                                        Location = new XY() { X = pointCommentX, Y = 0 },
                                        TextOverride = "min." + Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr + " = " + Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr + " <>",
                                    });
                                    break;
                            }
                            break;
                        default:
                            break;
                    }                    

                    // Two horizontal centre lines from X = -300 to 300 mark the levels Y = 0 and Y
                    // = CoordinatingSizeHeight, drawn in colour 1 with the CENTER linetype.
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 1 });
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Celtype() { LineTypeName = "CENTER" });
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex() {
                                X = -300,
                                Y = 0,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = 300,
                                Y = 0,
                                Bulge = 0,
                            }
                        }
                    });
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex() {
                                X = -300,
                                Y = doorFrame.CoordinatingSizeHeight,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = 300,
                                Y = doorFrame.CoordinatingSizeHeight,
                                Bulge = 0,
                            }
                        }
                    });
                    // Linetype and colour go back to ByLayer before the header and sill are drawn,
                    // because those helpers set only the colour.
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
                    // The header sits on the top edge of the opening and the sill on its bottom
                    // edge. Both positions are in the UCS already moved to location.
                    DrawHeader(commands, views, new XY() { X = 0, Y = -pointFrameY + WallOpeningHeight }, data);
                    DrawSill(commands, views, new XY() { X = 0, Y = -pointFrameY}, data);
                    // Section A-A always uses 'A', and its label is centred 300 below the origin.
                    character = 0x41;
                    commands.Add(new Telderel.CAD.Drafting.Text()
                    {
                        Justify = "mc",
                        Position = new XY()
                        {
                            X = 0,
                            Y = -300,
                        },
                        Height = 70,
                        Rotation = 0,
                        Contents = string.Format("{0} - {0}", (char)character),
                    });
                    break;

                // A views value carrying both CrossSectionBB and Combination shares the B-B
                // drawing. It differs only in the label letter chosen further down.
                case Cabinet.Views.CrossSectionBB | Cabinet.Views.Combination:
                case Cabinet.Views.CrossSectionBB:
                    switch (doorFrame.FrameKind)
                    {
                        // Eckzarge mirrors a single coordinating width dimension to Y = 300 or
                        // -300, depending on the opening direction, measuring from X = 0 to
                        // CoordinatingSizeWidth.
                        case FrameKind.Eckzarge:
                            factor1 = doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? 1 : -1;
                            pointCoordinatingY = 300 * factor1;
                            pointCommentY = 425 * factor1;
                            commands.Add(new Dimhorizontal()
                            {
                                StartPoint = new XY() { X = 0, Y = pointCoordinatingY },
                                EndPoint = new XY() { X = doorFrame.CoordinatingSizeWidth, Y = pointCoordinatingY },
                                Location = new XY() { X = 0, Y = pointCommentY },
                                TextOverride = Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr + " = " + Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr + " <>",
                            });
                            break;
                        // Klemmzarge draws the opening width on the wall face line Y =
                        // WallThickness, spanning the opening edges (WallOpeningWidth, 1090 by
                        // default). A second dimension at Y = 300 shows the coordinating width.
                        case FrameKind.Klemmzarge :
                            pointCoordinatingY = WallThickness;
                            pointCommentY = 550;
                            commands.Add(new Dimhorizontal()
                            {
                                StartPoint = new XY() { X = -pointFrameX, Y = pointCoordinatingY },
                                EndPoint = new XY() { X = -pointFrameX+WallOpeningWidth, Y = pointCoordinatingY },
                                Location = new XY() { X = pointFrameX, Y = pointCommentY },
                                TextOverride = Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr + " <>",
                            });
                            pointCoordinatingY = 300;
                            pointCommentY = 425;
                            commands.Add(new Dimhorizontal()
                            {
                                StartPoint = new XY() { X = 0, Y = pointCoordinatingY },
                                EndPoint = new XY() { X = doorFrame.CoordinatingSizeWidth, Y = pointCoordinatingY },
                                Location = new XY() { X = 0, Y = pointCommentY },
                                TextOverride = Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr + " <>",
                            });
                            break;
                        // For Blockzarge, InÖffnung puts the coordinating width below at Y = -350
                        // and the minimum opening width above at Y = 425. HinterÖffnung uses one
                        // combined dimension below. Any other installation adds none.
                        case FrameKind.Blockzarge:
                            switch(doorFrame.Installation)
                            {
                                case DoorInstallation.InÖffnung:
                                    pointCoordinatingY = -350;
                                    pointCommentY = -475;
                                    commands.Add(new Dimhorizontal()
                                    {
                                        StartPoint = new XY() { X = 0, Y = pointCoordinatingY },
                                        EndPoint = new XY() { X = doorFrame.CoordinatingSizeWidth, Y = pointCoordinatingY },
                                        Location = new XY() { X = 0, Y = pointCommentY },
                                        TextOverride = Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr + " <>",
                                    });
                                    pointCoordinatingY = 425;
                                    pointCommentY = 550;
                                    commands.Add(new Dimhorizontal()
                                    {
                                        StartPoint = new XY() { X = -pointFrameX, Y = pointCoordinatingY },
                                        EndPoint = new XY() { X = -pointFrameX + WallOpeningWidth, Y = pointCoordinatingY },
                                        Location = new XY() { X = pointFrameX, Y = pointCommentY},
                                        TextOverride = "min." + Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr + " <>",
                                    });
                                    break;
                                case DoorInstallation.HinterÖffnung:
                                    pointCoordinatingY = -350;
                                    pointCommentY = -475;
                                    commands.Add(new Dimhorizontal()
                                    {
                                        StartPoint = new XY() { X = 0, Y = pointCoordinatingY },
                                        EndPoint = new XY() { X = doorFrame.CoordinatingSizeWidth, Y = pointCoordinatingY },
                                        Location = new XY() { X = 0, Y = pointCommentY },
                                        TextOverride = "min." + Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr + " = " + Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr + " <>",
                                    });
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    // The wall thickness dimension text goes 350 to the right of the coordinating
                    // width. pointCommentY is not reset here, so the text's Y is whatever the
                    // frame kind branch above set last, or 0 if no branch matched.
                    pointCommentX = doorFrame.CoordinatingSizeWidth + 350;
                    // Picks the start and end Y of the wall thickness dimension. The wall lies on
                    // the positive Y side for InÖffnung and vorÖffnung and on the negative side
                    // for HinterÖffnung, and the opening direction swaps which end comes first.
                    // Example: InÖffnung and Auswärt give start Y 0 and end Y 120. Any other
                    // installation leaves both at 0.
                    switch (doorFrame.Installation)
                    {
                        case DoorInstallation.InÖffnung:
                        case DoorInstallation.vorÖffnung:
                            pointCoordinatingY = WallThickness;
                            pointDimensionsX = doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? 0 : pointCoordinatingY;
                            pointDimensionsY = doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? pointCoordinatingY : 0;
                            break;
                        case DoorInstallation.HinterÖffnung:
                            pointCoordinatingY = -WallThickness;
                            pointDimensionsX = doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? pointCoordinatingY : 0;
                            pointDimensionsY = doorLeaf.OpeningDirection == OpeningDirection.Auswärt ? 0 : pointCoordinatingY;
                            break;
                    }
                    // Vertical dimension 150 to the right of the opening's right edge, measuring
                    // the wall thickness between the two Y values chosen above.
                    commands.Add(new Dimvertical()
                    {
                        StartPoint = new XY() { X = -pointFrameX + WallOpeningWidth + 150, Y = pointDimensionsX },
                        EndPoint = new XY() { X = -pointFrameX + WallOpeningWidth + 150, Y = pointDimensionsY },
                        Location = new XY() { X = pointCommentX, Y = pointCommentY },
                        TextOverride = "<>",
                    });

                    // Vertical centre lines at X = 0 and X = CoordinatingSizeWidth, running from Y
                    // = -350 to 300, mark the coordinating width.
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 1 });
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Celtype() { LineTypeName = "CENTER" });
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex() {
                                X = 0,
                                Y = -350,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = 0,
                                Y = 300,
                                Bulge = 0,
                            }
                        }
                    });
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex() {
                                X = doorFrame.CoordinatingSizeWidth,
                                Y = -350,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = doorFrame.CoordinatingSizeWidth,
                                Y = 300,
                                Bulge = 0,
                            }
                        }
                    });
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
                    // Jambs are placed on both opening edges. Links extends 150 outward to the
                    // left of the left edge, and Rechts extends 150 outward to the right of the
                    // right edge.
                    DrawJamb(Detail.Links, commands, views, new XY() { X = -pointFrameX, Y = 0 }, data);
                    DrawJamb(Detail.Rechts, commands, views, new XY() { X = -pointFrameX + WallOpeningWidth, Y = 0 }, data);
                    // Uses 'C' when the Combination flag is set and 'B' otherwise. The label is
                    // centred under the opening at X = WallOpeningWidth / 2 (545 by default) and Y
                    // = -600.
                    character = (views & Cabinet.Views.Combination) == Cabinet.Views.Combination ? 0x43 : 0x42;
                    commands.Add(new Telderel.CAD.Drafting.Text()
                    {
                        Justify = "mc",
                        Position = new XY()
                        {
                            X = WallOpeningWidth / 2,
                            Y = -600,
                        },
                        Height = 70,
                        Rotation = 0,
                        Contents = string.Format("{0} - {0}", (char)character),
                    });
                    break;
                default:
                    break;
            }

            // Undoes the move made at the start of Draw, so the caller's UCS origin is the same
            // before and after the call.
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY() { X = -location.X, Y = -location.Y },
            });
        }

        /// <summary>
        /// Draws the wall section above the opening in section A-A: a filled block 150 high and
        /// WallThickness deep, plus an outline. location is the top of the opening in Draw's local
        /// coordinates.
        /// </summary>
        private void DrawHeader(List<Command> commands, Cabinet.Views views, XY location, object data)
        {
            SideDoor door = data as SideDoor;
            SideDoorFrame doorFrame = door.DoorFrame;
            double points = 0;

            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY() { X = location.X, Y = location.Y },
            });

            commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 9 });
            // The block extends toward negative X for HinterÖffnung and toward positive X for any
            // other installation, matching the side on which Draw places the wall.
            if (doorFrame.Installation == DoorInstallation.HinterÖffnung)
            {
                points = -WallThickness;
            }
            else
            {
                points = WallThickness;
            }
            // A SOLID fills its four points in zigzag order (1-2 along one side, 3-4 along the
            // opposite side), so this point order fills the rectangle from X 0 to points and Y 0
            // to 150.
            commands.Add(new Solid()
            {
                Point1 = new XY() { X = 0, Y= 0 },
                Point2 = new XY() { X = 0, Y= 150 },
                Point3 = new XY() { X = points, Y = 0 },
                Point4 = new XY() { X = points , Y= 150 },
            });

            // The outline is drawn in colour 8 over the colour 9 fill. It traces three sides and
            // leaves the edge at Y = 150 open.
            commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 8 });
            commands.Add(new Pline()
            {
                Flags = 0,
                Vertices = new List<Vertex>
                {
                    new Vertex() {
                        X = 0,
                        Y = 150,
                        Bulge = 0,
                    },
                    new Vertex() {
                        X = 0,
                        Y = 0,
                        Bulge = 0,
                    },
                    new Vertex() {
                        X = points,
                        Y = 0,
                        Bulge = 0,
                    },
                    new Vertex() {
                        X = points,
                        Y = 150,
                        Bulge = 0,
                    }
                }
            });

            // Restores the ByLayer colour and then undoes this helper's UCS move. Both must run
            // even if more geometry is added above.
            commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY() { X = -location.X, Y = -location.Y },
            });
        }

        /// <summary>
        /// Draws the floor under the opening in section A-A as a filled block FloorThickness deep
        /// (180 by default) below location, which is the bottom of the opening.
        /// </summary>
        private void DrawSill(List<Command> commands, Cabinet.Views views, XY location, object data)
        {
            SideDoor door = data as SideDoor;
            SideDoorFrame doorFrame = door.DoorFrame;
            double width = WallThickness;
            double points = 0;

            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY() { X = location.X, Y = location.Y },
            });

            commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 9 });
            points = -FloorThickness;
            // A four-sided frame gets a sill only WallThickness wide, from X 0 to 120 by default.
            // Otherwise the block spans -WallThickness to WallThickness, for example -120 to 120.
            if (doorFrame.FrameFourSided)
            {
                commands.Add(new Solid()
                {
                    Point1 = new XY() { X = 0, Y = 0 },
                    Point2 = new XY() { X = 0, Y = points },
                    Point3 = new XY() { X = width, Y = 0 },
                    Point4 = new XY() { X = width, Y = points },
                });
            }
            else
            {
                commands.Add(new Solid()
                {
                    Point1 = new XY() { X = -width, Y = 0 },
                    Point2 = new XY() { X = -width, Y = points },
                    Point3 = new XY() { X = width, Y = 0 },
                    Point4 = new XY() { X = width, Y = points },
                });
            }

            // Restores the colour and undoes this helper's UCS move, in the same order as
            // DrawHeader.
            commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY() { X = -location.X, Y = -location.Y },
            });
        }

        /// <summary>
        /// Draws one wall jamb beside the opening in section B-B: a filled block 150 wide and
        /// WallThickness deep, plus an outline. detail chooses the side, and location is the
        /// corresponding opening edge at Y = 0.
        /// </summary>
        private void DrawJamb(Detail detail, List<Command> commands, Cabinet.Views views, XY location, object data)
        {
            SideDoor door = data as SideDoor;
            SideDoorFrame doorFrame = door.DoorFrame;
            double width = 0;

            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY() { X = location.X, Y = location.Y },
            });

            // The depth sign follows the installation: positive WallThickness for InÖffnung and
            // vorÖffnung, negative for HinterÖffnung. Any other value leaves 0 and gives a block
            // with no depth.
            switch (doorFrame.Installation)
            {
                case DoorInstallation.InÖffnung:
                case DoorInstallation.vorÖffnung:
                    width = WallThickness;
                    break;
                case DoorInstallation.HinterÖffnung:
                    width= -WallThickness;
                    break;
            }

            commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 9 });
            // Links fills from X = -150 to 0 and Rechts from 0 to 150, using the same zigzag point
            // order as the header solid. Any other Detail value draws no fill.
            switch (detail)
            {
                case Detail.Links:
                    commands.Add(new Solid()
                    {
                        Point1 = new XY() { X = 0, Y = 0 },
                        Point2 = new XY() { X = 0, Y = width },
                        Point3 = new XY() { X = -150, Y = 0 },
                        Point4 = new XY() { X = -150, Y = width },
                    });
                    break;
                case Detail.Rechts:
                    commands.Add(new Solid()
                    {
                        Point1 = new XY() { X = 0, Y = 0 },
                        Point2 = new XY() { X = 0, Y = width },
                        Point3 = new XY() { X = 150, Y = 0 },
                        Point4 = new XY() { X = 150, Y = width },
                    });
                    break;
            }

            // The outline in colour 8 traces three sides of the block and leaves open the edge
            // farthest from the opening, at X = -150 or 150.
            commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 8 });
            switch (detail )
            {
                case Detail.Links:
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex() {
                                X = -150,
                                Y = width,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = 0,
                                Y = width,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = 0,
                                Y = 0,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = -150,
                                Y = 0,
                                Bulge = 0,
                            }
                        }
                    });
                    break;
                case Detail.Rechts:
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>
                        {
                            new Vertex() {
                                X = 150,
                                Y = width,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = 0,
                                Y = width,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = 0,
                                Y = 0,
                                Bulge = 0,
                            },
                            new Vertex() {
                                X = 150,
                                Y = 0,
                                Bulge = 0,
                            }
                        }
                    });
                    break;
            }

            // Restores the ByLayer colour and undoes this helper's UCS move, leaving Draw's local
            // coordinates as they were before the call.
            commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY() { X = -location.X, Y = -location.Y },
            });
        }
    }
}
