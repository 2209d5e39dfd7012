/*
 * Tubular frame categories with explicit values 1 and 3; no member has 2.
 */
namespace Telderel.CAD.Model
{
    public enum TubularFrameCategory
    {
        Unbekannt,
        TubularFrameInteriorDoor = 1,
        TubularFrameExteriorDoor = 3,
    }
}
