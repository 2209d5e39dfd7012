/*
 * Mounting sides for a door vent; Unbekannt is the zero default.
 */
namespace Telderel.CAD.Model
{
    public enum DoorVentMountingSide
    {
        Unbekannt,
        Bandseite,
        Bandgegenseite
    }
}
