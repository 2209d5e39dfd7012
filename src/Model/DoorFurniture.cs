/*
 * Door furniture choices; Unbekannt is zero, the remaining three take 1 to 3.
 */
namespace Telderel.CAD.Model
{
    public enum DoorFurniture
    {
        Unbekannt,
        Kurzschild,
        Langschild,
        Rosetten,
    }
}
