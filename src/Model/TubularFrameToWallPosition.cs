/*
 * Tubular frame wall position flags; the bits combine, so Außen | Innen gives 6.
 */
using System;

namespace Telderel.CAD.Model
{
    [Flags]
    public enum TubularFrameToWallPosition
    {
        Unbekannt = 0,
        Mittig = 1,
        Außen = 2,
        Innen = 4,
    }
}
