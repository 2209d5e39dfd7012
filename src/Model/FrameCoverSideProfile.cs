/*
 * Side cover profile choices; the leading underscore lets member names start with digits.
 */
namespace Telderel.CAD.Model
{
    public enum FrameCoverSideProfile
    {
        Ohne, _120, _140
    }
}
