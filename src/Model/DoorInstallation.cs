/*
 * Door installation choices; Unbekannt is zero, and three named positions follow.
 */
namespace Telderel.CAD.Model
{
    public enum DoorInstallation
    {
        Unbekannt,
        InÖffnung,
        HinterÖffnung,
        vorÖffnung,
    }
}
