/*
 * Gives a steel wall hatch, built as a SteelDoor, square starting dimensions in its constructor
 * and marks its frame as a hatch.
 */
namespace Telderel.CAD.Model;

/// <summary>
/// Represents a steel wall hatch
/// </summary>
[Serializable]
public class SteelWallHatch : SteelDoor
{
    public SteelWallHatch()
    {
        // FinishedFloorLevelToWallOpening is set to 750 here, while the single-swing door's
        // constructor leaves it unset. The 1010 square opening is 10 larger in each direction than
        // the 1000 coordinating size.
        Construction = new()
        {
            WallOpeningHeight = 1010,
            WallOpeningWidth = 1010,
            LeftFromCenter = 505,
            RightFromCenter = 505,
            WallThickness = 120,
            FloorThickness = 180,
            FinishedFloorLevelToWallOpening = 750,
        };
        // Only the hatch sets IsWallHatch, FrameSill B1, JointClearanceSill 5 and JambExtension 0
        // in its constructor. Its DoorHandleHeight of 505 is half the 1010 opening height.
        DoorFrame = new()
        {
            CoordinatingSizeHeight = 1000,
            CoordinatingSizeWidth = 1000,
            ThroatOffsetPullSide = 3,
            IsWallHatch = true,
            FrameSill = FrameSill.B1,
            JointClearanceSill = 5,
            JambExtension = 0,
        };
        Paneling = new()
        {
            CoordinatingSizeHeight = 1000,
            CoordinatingSizeWidth = 1000,
            Partitioning = DoorPartitioning.SingleSwing,
            HingeSide = HingeSide.Links,
            DoorHandleHeight = 505,
        };
        Specifications = new()
        {
            OrderHeight = 1000,
            OrderWidth = 1000
        };
    }
}
