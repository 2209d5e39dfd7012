/*
 * Builds a double-swing steel door whose constructor fills the construction, frame, paneling and
 * specification parts with matching default sizes, so a new instance starts with a consistent set
 * of dimensions.
 */
using System;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class SteelDoorDoubleSwing : SteelDoor
    {
        public SteelDoorDoubleSwing()
        {
            // The left and right offsets of 1005 each add up to the 2010 opening width, which
            // centres the opening.
            Construction = new SteelDoorConstruction
            {
                WallOpeningHeight = 2130,
                WallOpeningWidth = 2010,
                LeftFromCenter = 1005,
                RightFromCenter = 1005,
                WallThickness = 120.0,
                FloorThickness = 180.0
            };
            DoorFrame = new SteelDoorFrame
            {
                CoordinatingSizeHeight = 2125,
                CoordinatingSizeWidth = 2000,
                ThroatOffsetPullSide = 3.0
            };
            // The two 978 panel widths total 1956, within the 2000 coordinating width.
            Paneling = new SteelDoorPaneling
            {
                CoordinatingSizeHeight = 2125,
                CoordinatingSizeWidth = 2000,
                ActivePanelWidth = 978,
                PassivePanelWidth = 978,
                Partitioning = DoorPartitioning.DoubleSwing,
                HingeSide = HingeSide.Rechts
            };
            // The order size repeats the 2125 by 2000 coordinating size used by the frame and
            // paneling.
            Specifications = new SteelDoorSpecifications
            {
                OrderHeight = 2125,
                OrderWidth = 2000
            };
        }
    }
}
