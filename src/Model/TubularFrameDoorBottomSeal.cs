/*
 * Bottom seal for tubular frame doors: Ohne at zero, Rohr at one.
 */
namespace Telderel.CAD.Model
{
    public enum TubularFrameDoorBottomSeal
    {
        Ohne,
        Rohr
    }
}
