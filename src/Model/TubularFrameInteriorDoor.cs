/*
 * Sets up a default interior tubular-frame door: a transom over a single door leaf in one column,
 * sized from a per-variant table of glass thickness, jamb widening, panel width, coupling
 * clearance and hinge data. The constructor fills Construction, Grid and Specifications from the
 * same local values, so the wall opening and grid panels agree. TubularFrameSpecifications picks a
 * product name by category. For the legend view it emits six rows of abbreviation and description
 * text between a pair of UCS moves.
 */
using System.Xml.Serialization;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// The parameterless constructor defaults to the AluRS variant; XmlSerializer, imported here,
    /// needs such a constructor to create instances.
    /// </summary>
    [Serializable]
    public class TubularFrameInteriorDoor : TubularFrame
    {
        public TubularFrameInteriorDoor() : this(TubularFrameVariant.AluRS)
        {
        }

        /// <summary>
        /// Each case sets all seven values together; the steel variants use no coupling clearance
        /// and a different hinge model and pivot point (17 against 20).
        /// </summary>
        public TubularFrameInteriorDoor(TubularFrameVariant tubularFrameVariant)
        {
            double glassThickness = 0.0;
            double leftJambWidening = 0.0;
            double activePanelWidth = 0.0;
            double horizontalCouplingClearance = 0.0;
            double verticalCouplingClearance = 0.0;
            DoorHingeModel doorHingeModel = DoorHingeModel.Unbekannt;
            int doorHingePivotPoint = 0;
            // Variants not listed here keep every value at 0 and the hinge model at Unbekannt, and
            // the door is still built from those zeros.
            switch (tubularFrameVariant)
            {
                case TubularFrameVariant.AluRS:
                    glassThickness = 6.0;
                    leftJambWidening = 50.0;
                    activePanelWidth = 52.0;
                    horizontalCouplingClearance = 5.0;
                    verticalCouplingClearance = 5.0;
                    doorHingeModel = DoorHingeModel.Anschraubband2tlg;
                    doorHingePivotPoint = 20;
                    break;
                case TubularFrameVariant.AluT30:
                    glassThickness = 16.0;
                    leftJambWidening = 52.0;
                    activePanelWidth = 52.0;
                    horizontalCouplingClearance = 5.0;
                    verticalCouplingClearance = 5.0;
                    doorHingeModel = DoorHingeModel.Anschraubband2tlg;
                    doorHingePivotPoint = 20;
                    break;
                case TubularFrameVariant.AluT90:
                    glassThickness = 32.0;
                    leftJambWidening = 52.0;
                    activePanelWidth = 52.0;
                    horizontalCouplingClearance = 5.0;
                    verticalCouplingClearance = 5.0;
                    doorHingeModel = DoorHingeModel.Anschraubband2tlg;
                    doorHingePivotPoint = 20;
                    break;
                case TubularFrameVariant.StlRS:
                    glassThickness = 8.0;
                    leftJambWidening = 53.0;
                    activePanelWidth = 43.0;
                    horizontalCouplingClearance = 0.0;
                    verticalCouplingClearance = 0.0;
                    doorHingeModel = DoorHingeModel.Anschweissband2D;
                    doorHingePivotPoint = 17;
                    break;
                case TubularFrameVariant.StlT30:
                    glassThickness = 24.0;
                    leftJambWidening = 53.0;
                    activePanelWidth = 43.0;
                    horizontalCouplingClearance = 0.0;
                    verticalCouplingClearance = 0.0;
                    doorHingeModel = DoorHingeModel.Anschweissband2D;
                    doorHingePivotPoint = 17;
                    break;
            }
            // The opening adds the 10 joints at the sides and header to the panel sizes. AluRS
            // gives width 10+50+1000+10 = 1070 and height 10+905+5+2315 = 3235, while steel
            // variants with no coupling clearance give height 3230.
            Construction = new TubularFrameConstruction()
            {
                WallOpeningWidth = 10.0 + leftJambWidening + 1000.0 + 10.0,
                WallOpeningHeight = 10.0 + 905.0 + horizontalCouplingClearance + 2315.0,
                WallThickness = 120.0,
                FloorThickness = 180.0,
            };
            // The active leaf width below is the 1000 leaf less two active panel widths: 1000 -
            // 2×52 = 896 for aluminium and 1000 - 2×43 = 914 for steel.
            TubularFrameGrid tubularFrameGrid = new TubularFrameGrid();
            tubularFrameGrid.FrameCategory = TubularFrameCategory.TubularFrameInteriorDoor;
            tubularFrameGrid.FrameVariant = tubularFrameVariant;
            // These clearances repeat the 10 used in the wall opening and match the panels' top,
            // left and right margins, while floor 0 matches the door panel's BottomMargin 0;
            // changing one side means changing the other.
            tubularFrameGrid.JointClearanceHeader = 10.0;
            tubularFrameGrid.JointClearanceFloor = 0.0;
            tubularFrameGrid.JointClearanceLeftWall = 10.0;
            tubularFrameGrid.JointClearanceRightWall = 10.0;
            tubularFrameGrid.IsCollapsed = false;
            tubularFrameGrid.JointClearanceHorizontalCoupling = horizontalCouplingClearance;
            tubularFrameGrid.JointClearanceVerticalCoupling = verticalCouplingClearance;
            // RowCount and ColumnCount describe the Layout below: two rows of one panel each.
            tubularFrameGrid.RowCount = 2;
            tubularFrameGrid.ColumnCount = 1;
            // Row 0 is the transom and row 1 the door; the coupling clearance is split evenly
            // between them, so with 5.0 each row takes 2.5 of the joint.
            tubularFrameGrid.Layout = new TubularFrameGridPanel[][]
            {
                new TubularFrameGridPanel[]
                {
                    new TubularFrameGridPanel
                    {
                        // The bottom margin is the transom's half of the coupling joint above
                        // the door.
                        Row = 0,
                        Column = 0,
                        Part = TubularFramePart.Oberlicht,
                        Coupling = TubularFramePartCoupling.U,
                        TopMargin = 10.0,
                        RightMargin = 10.0,
                        BottomMargin = horizontalCouplingClearance*0.5,
                        LeftMargin = 10.0,
                        Width = 1000.0,
                        Height = 905.0,
                        LeftJambWidening = leftJambWidening,
                        RightJambWidening = 0.0,
                        HeadJambWidening = 0.0,
                        MiterJoints = true,
                        JambExtension = 0.0,
                        GlassThickness = glassThickness
                    }
                },
                new TubularFrameGridPanel[]
                {
                    new TubularFrameGridPanel
                    {
                        // The leaf height 2315 plus the transom 905 gives 3220, which is the order
                        // height set below; the wall opening adds the 10 header joint and the
                        // coupling joint.
                        Row = 1,
                        Column = 0,
                        Part = TubularFramePart.Einzeltür,// has Drücker
                        Coupling = TubularFramePartCoupling.E,
                        TopMargin = horizontalCouplingClearance*0.5,
                        RightMargin = 10.0,
                        BottomMargin = 0.0,
                        LeftMargin = 10.0,
                        Width = 1000.0,
                        Height = 2315.0,
                        LeftJambWidening = leftJambWidening,
                        RightJambWidening = 0.0,
                        HeadJambWidening = 0.0,
                        MiterJoints = true,
                        JambExtension = 20.0,
                        GlassThickness = glassThickness,
                        ActivePanelWidth = -activePanelWidth+1000.0-activePanelWidth,
                        PassivePanelWidth = 0.0,
                        DoorHingeModel = doorHingeModel,
                        DoorHingePivotPoint = doorHingePivotPoint,
                        DoorHandleset = DoorHandleset.WechselgarniturGekröpft,
                        DoorFurniture = DoorFurniture.Langschild,
                        DoorCloserActivePanel = true
                    }
                }
            };
            Grid = tubularFrameGrid;
            // The initializer replaces the 2710 × 1205 defaults of the specifications constructor.
            // Width is jamb widening plus the 1000 leaf (1050 for AluRS), and height is fixed at
            // 3220 whatever the coupling clearance.
            Specifications = new TubularFrameSpecifications(TubularFrameCategory.TubularFrameInteriorDoor)
            {
                OrderWidth = leftJambWidening + 1000.0,
                OrderHeight = 3220.0
            };
        }
    }

    /// <summary>
    /// Order data for a tubular frame: a category-based product name, order width and height, an
    /// empty size label and no standard-size flag.
    /// </summary>
    [Serializable]
    public class TubularFrameSpecifications : Specifications
    {
        public TubularFrameSpecifications() : this(TubularFrameCategory.Unbekannt)
        {
        }

        public TubularFrameSpecifications(TubularFrameCategory tubularFrameCategory)
        {
            // Only the interior and exterior door categories set ProductName from resources;
            // Unbekannt and any other category leave it as it was.
            switch (tubularFrameCategory)
            {
                case TubularFrameCategory.TubularFrameInteriorDoor:
                    ProductName = Properties.Resources.TubularFrameInteriorDoor;
                    break;
                case TubularFrameCategory.TubularFrameExteriorDoor:
                    ProductName = Properties.Resources.TubularFrameExteriorDoor;
                    break;
            }
            // These defaults apply to every category; callers such as TubularFrameInteriorDoor
            // overwrite width and height in an object initializer, which runs after this body.
            OrderWidth = 2710.0;
            OrderHeight = 1205.0;
            OrderSize = string.Empty;
            StandardSize = false;
        }

        /// <summary>
        /// Everything is drawn relative to location: the first Ucs command moves the origin there,
        /// and the last moves it by the negated amounts. Only the Legend view adds content, so any
        /// other view yields just the two moves.
        /// </summary>
        public override void Draw(List<Command> commands, Views views, XY location, object? data)
        {
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });
            double x = 0.0;
            double y = 0.0;

            if (views == Views.Legend)
            {
                // Legend rows put the abbreviation at X 0 and its description at X 225, 50 high,
                // stepping down 75 per row, so the six rows sit at Y 0, -75, -150, -225, -300 and
                // -375.
                x = 225.0;
                y = 0.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.StructuralDimensionAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.StructuralDimension });

                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.ClearOpeningAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.ClearOpening });

                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.FrameDimensionAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.FrameDimension });

                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.DoorHandleHeightAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.DoorHandleHeight });

                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.ActiveDoorPanelAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.ActiveDoorPanel });

                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.PassiveDoorPanelAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.PassiveDoorPanel });
            }
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }
    }
}
