/*
 * Top cover profile choices; Ohne is zero, and the underscored names start with digits.
 */
namespace Telderel.CAD.Model
{
    public enum FrameCoverTopProfile
    {
        Ohne, _145, _157, Angle45Deb
    }
}
