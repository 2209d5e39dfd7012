/*
 * Steel door variants; Unbekannt is zero, and five door kinds take 1 to 5.
 */
namespace Telderel.CAD.Model
{
    public enum SteelDoorVariant
    {
        Unbekannt,
        Feuerschutztüren,
        Rauchschutztüren,
        Sicherheitstüren,
        Mehrzwecktüren,
        Schallschutztüren,
    }
}
