/*
 * Door closer manufacturer choices, with Unbekannt as the default zero value.
 */
namespace Telderel.CAD.Model
{
    public enum DoorCloserManufacturer
    {
        Unbekannt,
        Dorma,
        Geze,
    }
}
