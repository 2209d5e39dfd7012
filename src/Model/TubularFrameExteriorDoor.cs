/*
 * Builds a preset single-leaf exterior door frame for a chosen variant. A switch first picks glass
 * thickness, left jamb widening, mullion width and coupling clearances. These values then feed the
 * wall opening, a one-row, one-column grid holding a single door panel, and the order
 * specification. All three objects are assigned to members inherited from TubularFrame.
 */
using System;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class TubularFrameExteriorDoor : TubularFrame
    {
        /// <summary>
        /// With no argument, the AluT0 variant is used.
        /// </summary>
        public TubularFrameExteriorDoor() : this(TubularFrameVariant.AluT0)
        {

        }

        public TubularFrameExteriorDoor(TubularFrameVariant tubularFrameVariant) : base()
        {
            // These stay zero for any variant the switch does not list, so the derived widths
            // below fall back to their fixed parts.
            var glassThickness = 0d;
            var leftJambWidening = 0d;
            var leftMullionWidth = 0d;
            var horizontalCouplingJointClearance = 0d;
            var verticalCouplingJointClearance = 0d;

            switch (tubularFrameVariant)
            {
                case TubularFrameVariant.AluT0:
                    glassThickness = 28d;
                    leftJambWidening = 48d;
                    leftMullionWidth = 53d;
                    horizontalCouplingJointClearance = 5d;
                    verticalCouplingJointClearance = 5d;
                    break;
                case TubularFrameVariant.AluEI30:
                    glassThickness = 40d;
                    leftJambWidening = 0d;
                    leftMullionWidth = 52d;
                    horizontalCouplingJointClearance = 5d;
                    verticalCouplingJointClearance = 5d;
                    break;
            }

            // Opening width is the left and right wall clearances plus jamb widening plus the 1000
            // panel width. AluT0 gives 10 + 48 + 1000 + 10 = 1068, and AluEI30 gives 1020.
            Construction = new TubularFrameConstruction()
            {
                WallOpeningWidth = 10d + leftJambWidening + 1000d + 10d,
                WallOpeningHeight = 2325d,
                WallThickness = 120d,
                FloorThickness = 180d
            };

            // Layout is a jagged array indexed [row][column]. Its single panel must stay
            // consistent with RowCount and ColumnCount of 1.
            Grid = new TubularFrameGrid()
            {
                FrameCategory = TubularFrameCategory.TubularFrameExteriorDoor,
                FrameVariant = tubularFrameVariant,
                JointClearanceHeader = 10d,
                JointClearanceFloor = 00d,
                JointClearanceLeftWall = 10d,
                JointClearanceRightWall = 10d,
                IsCollapsed = false,
                JointClearanceHorizontalCoupling = horizontalCouplingJointClearance,
                JointClearanceVerticalCoupling = verticalCouplingJointClearance,
                RowCount = 1,
                ColumnCount = 1,
                Layout = new TubularFrameGridPanel[][]
                {
                    new TubularFrameGridPanel[]
                    {
                        new TubularFrameGridPanel()
                        {
                        // Panel height 2315 is the 2325 opening height minus the 10 header
                        // clearance, with no floor clearance. Active width subtracts the mullion
                        // width twice from 1000: 894 for AluT0 and 896 for AluEI30.
                        Row = 0,
                        Column = 0,
                        Part = TubularFramePart.Einzeltür,
                        Coupling = TubularFramePartCoupling.E,
                        TopMargin = 10d,
                        RightMargin = 10d,
                        BottomMargin = 0d,
                        LeftMargin = 10d,
                        Width = 1000d,
                        Height = 2315d,
                        LeftJambWidening = leftJambWidening,
                        RightJambWidening = 0,
                        HeadJambWidening = 0,
                        MiterJoints = true,
                        JambExtension = 0,
                        GlassThickness = glassThickness,
                        OpeningDirection = OpeningDirection.Einwärt,
                        HingeSide = HingeSide.Links,
                        AstragalProfile = false,
                        ActivePanelWidth = -leftMullionWidth + 1000d - leftMullionWidth,
                        PassivePanelWidth = 0d,
                        DoorHandleset = DoorHandleset.WechselgarniturGekröpft,
                        DoorFurniture = DoorFurniture.Rosetten,
                        DoorCloserActivePanel = true
                        }
                    },
                }
            };

            // Order width is the panel width plus jamb widening, without wall clearances: 1048 for
            // AluT0 and 1000 for AluEI30.
            Specifications = new TubularFrameSpecifications(TubularFrameCategory.TubularFrameExteriorDoor)
            {
                OrderWidth = leftJambWidening + 1000d,
                OrderHeight = 2315d
            };
        }
    }
}
