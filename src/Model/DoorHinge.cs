/*
 * Door hinge choices numbered 0 to 2, with Unbekannt as the default.
 */
namespace Telderel.CAD.Model
{
    public enum DoorHinge
    {
        Unbekannt,
        Verstellbar,
        NichtVerstellbar,
    }
}
