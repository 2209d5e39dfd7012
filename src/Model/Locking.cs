/*
 * Locking position choices; Ohne is zero, and five positions follow.
 */
namespace Telderel.CAD.Model
{
    public enum Locking
    {
        Ohne,
        Links,
        Rechts,
        Mittig,
        MittigLinks,
        MittigRechts,
    }
}
