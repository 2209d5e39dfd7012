/*
 * Section surface finishes; Unbekannt is zero, and five finishes follow.
 */
namespace Telderel.CAD.Model
{
    public enum SectionSurface
    {
        Unbekannt,
        Woodgrain,
        Noblesse,
        HolzOptik,
        Satin,
        Microline
    }
}
