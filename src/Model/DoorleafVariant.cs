/*
 * Door leaf variants; Unbekannt is zero, and four variants take 1 to 4.
 */
namespace Telderel.CAD.Model
{
    public enum DoorleafVariant
    {
        Unbekannt,
        Iso20,
        Iso45,
        Iso70,
        Holz45,
    }
}
