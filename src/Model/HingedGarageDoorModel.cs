/*
 * Empty subclasses join each door type to IDoorModel, so any of them can be handled through that
 * interface; the tubular-frame one also holds an interior and an exterior door.
 */
namespace Telderel.CAD.Model
{
    public class HingedGarageDoorModel : HingedGarageDoor, IDoorModel
    {
    }

    public class RollerDoorModel : RollerDoor, IDoorModel
    {
        
    }

    public class SectionalDoorModel : SectionalDoor, IDoorModel
    {
       
    }

    public class SideDoorModel : SideDoor, IDoorModel
    {
    }

    public class SteelDoorModel : SteelDoor, IDoorModel
    {
    }

    public class TubularFrameDoorModel : TubularFrame, IDoorModel
    {
        public TubularFrameInteriorDoor tubularFrameInteriorDoor;
        public TubularFrameExteriorDoor tubularFrameExteriorDoor;
    }
}
