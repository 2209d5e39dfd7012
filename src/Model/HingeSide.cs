/*
 * Hinge side choices: Unbekannt at zero, then Links and Rechts.
 */
namespace Telderel.CAD.Model
{
    public enum HingeSide
    {
        Unbekannt,
        Links,
        Rechts,
    }
}
