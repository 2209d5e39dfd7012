/*
 * Door panel edge choices; Unbekannt is zero, and two edge forms follow.
 */
namespace Telderel.CAD.Model
{
    public enum DoorPanelEdge
    {
        Unbekannt,
        Dickfalz,
        Stumpf,
    }
}
