/*
 * Part coupling choices; Unbekannt is zero, Unzutreffend is one, then E and U.
 */
namespace Telderel.CAD.Model
{
    public enum TubularFramePartCoupling
    {
        Unbekannt,
        Unzutreffend,
        E,
        U
    }
}
