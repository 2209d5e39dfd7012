/*
 * Glazing material choices; Unbekannt is zero, and five materials take 1 to 5.
 */
namespace Telderel.CAD.Model
{
    public enum Glazing
    {
        Unbekannt, Klar, Kristall, Polycarbonat, Stegdoppelplatte, Streckgitter
    }
}
