/*
 * Tubular frame part kinds; Unbekannt is zero, and six parts take 1 to 6.
 */
namespace Telderel.CAD.Model
{
    public enum TubularFramePart
    {
        Unbekannt,
        Einzeltür,
        Doppeltür,
        Seitenteil,
        Oberlicht,
        Grundelement,
        Festelement,
    }
}
