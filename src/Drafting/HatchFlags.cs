namespace Telderel.CAD.Drafting
{
    /// <summary>
    /// Bits of Hatch.Flags; Hatch tests bit 1, which closes the boundary.
    /// </summary>
    internal enum HatchFlags
    {
        Associative = 1
    }
}
