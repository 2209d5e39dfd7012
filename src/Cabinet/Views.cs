/*
 * Drawing view flags stored in a long, one bit each, so a sheet's views combine with |;
 * FrontElevation | DetailA gives 65, and None is zero.
 */
using System;

namespace Telderel.CAD.Cabinet
{
    [Flags]
    public enum Views : long
    {
        None = 0,

        FrontElevation = 1L << 0,
        BackElevation = 1L << 1,
        CrossSectionAA = 1L << 2,
        CrossSectionBB = 1L << 3,
        CrossSectionCC = 1L << 4,
        CrossSectionDD = 1L << 5,
        DetailA = 1L << 6,
        DetailB = 1L << 7,
        DetailC = 1L << 8,
        DetailD = 1L << 9,
        Legend = 1L << 10,
        Table = 1L << 11,
        Specification = 1L << 12,
        DoorLeaf = 1L << 13,
        DoorMovement = 1L << 14,
        Combination = 1L << 15,
    }
}
