namespace Telderel.CAD.Drafting
{
    /// <summary>
    /// Bits of Pline.Flags; Pline tests bit 1, which closes the polyline.
    /// </summary>
    internal enum PlineFlags
    {
        Closed = 1
    }
}
