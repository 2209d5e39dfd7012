/*
 * Opening direction choices; Unbekannt is zero, then two directions.
 */
namespace Telderel.CAD.Model
{
    public enum OpeningDirection
    {
        Unbekannt,
        Einwärt,
        Auswärt,
    }
}
