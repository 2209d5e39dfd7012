/*
 * Frame-to-wall position flags; powers of two let several combine, and zero means none.
 */
using System;

namespace Telderel.CAD.Model
{
    [Flags]
    public enum FrameToWallPosition
    {
        Unbekannt = 0,
        Mittig = 1,
        Bandseite = 2,
        Bandgegenseite = 4,
        VorDerWand = 8,
    }
}
