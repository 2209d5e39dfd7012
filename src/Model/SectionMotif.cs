/*
 * Section motif choices; Unbekannt is zero, and four motifs take 1 to 4.
 */
namespace Telderel.CAD.Model
{
    public enum SectionMotif
    {
        Unbekannt,
        Sicke,
        Großsicke,
        Großlamelle,
        Kassettenprägung
    }
}
