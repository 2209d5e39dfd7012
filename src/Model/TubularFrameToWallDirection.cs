/*
 * Flags-marked tubular frame direction; its members take the implicit values 0, 1 and 2.
 */
using System;

namespace Telderel.CAD.Model
{
    [Flags]
    public enum TubularFrameToWallDirection
    {
        Unbekannt,
        Wandscheibe,
        DurchlaufendeWand
    }
}
