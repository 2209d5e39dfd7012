/*
 * Jamb stiffener tube choices; the underscores let member names begin with digits.
 */
namespace Telderel.CAD.Model
{
    public enum TubularFrameJambStiffnerTube
    {
        Ohne,
        _80x50x4,
        _100x50x4,
        _120x50x4
    }
}
