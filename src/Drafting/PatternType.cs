namespace Telderel.CAD.Drafting
{
    /// <summary>
    /// Hatch pattern source; the values start at 1, so 0 is not a defined member.
    /// </summary>
    internal enum PatternType
    {
        /// <summary>
        /// AutoCAD's predefined hatch
        /// </summary>
        Predefined = 1,

        /// <summary>
        /// User-defined hatches: evenly spaced single or double lines that can be at one or 90 degree angles
        /// </summary>
        User = 2,

        /// <summary>
        /// Custom patterns
        /// </summary>
        Custom = 3,
    }
}
