/*
 * Frame leg choices; Unbekannt is zero, then two leg forms.
 */
namespace Telderel.CAD.Model
{
    public enum FrameLegs
    {
        Unbekannt,
        Standard,
        Verstärkt,
    }
}
