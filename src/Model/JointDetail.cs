/*
 * Internal edge flags that combine by bit; Left | Top gives 5.
 */
using System;

namespace Telderel.CAD.Model
{
    [Flags]
    internal enum JointDetail
    {
        None = 0,
        Left = 1 << 0,
        Right = 1 << 1,
        Top = 1 << 2,
        Bottom = 1 << 3,
    }
}
