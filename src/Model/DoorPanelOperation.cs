/*
 * Door panel operation choices; Unbekannt is zero, and two operating roles follow.
 */
namespace Telderel.CAD.Model
{
    public enum DoorPanelOperation
    {
        Unbekannt,
        Gangflügel,
        Standflügel,
    }
}
