/*
 * Door closer mounting positions; Unbekannt is zero, then six positions in declared order.
 */
namespace Telderel.CAD.Model
{
    public enum DoorCloserMounting
    {
        Unbekannt,
        SturzBandseite,
        SturzBandgegenseite,
        TürBandseite,
        TürBandgegenseite,
        Integriert,
        Boden
    }
}
