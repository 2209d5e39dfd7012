/*
 * Gives a single-swing steel door its starting dimensions in the constructor, so a new instance
 * carries a complete set of sizes without further setup.
 */
namespace Telderel.CAD.Model;

/// <summary>
/// Represents a single-swing steel door
/// </summary>
[Serializable]
public class SteelDoorSingleSwing : SteelDoor
{
    public SteelDoorSingleSwing()
    {
        // The opening width of 1010 equals LeftFromCenter plus RightFromCenter. The opening is 10
        // wider and 5 taller than the 1000 by 2125 coordinating size, which the frame, the
        // paneling and the order size all repeat.
        Construction = new()
        {
            WallOpeningHeight = 2130,
            WallOpeningWidth = 1010,
            LeftFromCenter = 505,
            RightFromCenter = 505,
            WallThickness = 120,
            FloorThickness = 180,
        };
        DoorFrame = new()
        {
            CoordinatingSizeHeight = 2125,
            CoordinatingSizeWidth = 1000,
            ThroatOffsetPullSide = 3,
        };
        Paneling = new()
        {
            CoordinatingSizeHeight = 2125,
            CoordinatingSizeWidth = 1000,
            Partitioning = DoorPartitioning.SingleSwing,
            HingeSide = HingeSide.Links,
        };
        Specifications = new()
        {
            OrderHeight = 2125,
            OrderWidth = 1000
        };
    }
}
