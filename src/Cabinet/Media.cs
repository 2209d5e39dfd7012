/*
 * Sheet media sizes that a drawing sheet assigns to its Medianame.
 */
namespace Telderel.CAD.Cabinet
{
    public enum Media
    {
        A2L,
        A2P,
        A3L,
        A3P,
        A4L,
        A4P
    }
}
