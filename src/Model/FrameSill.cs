/*
 * Frame sill codes; Unbekannt is zero, and six codes follow in order.
 */
namespace Telderel.CAD.Model
{
    public enum FrameSill
    {
        Unbekannt, A, B1, B2, B3, C2, BE2
    }
}
