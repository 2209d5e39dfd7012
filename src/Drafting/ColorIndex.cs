namespace Telderel.CAD.Drafting
{
    /// <summary>
    /// AutoCAD colour indexes that SteelDoorPanelingVent sets through Cecolor; Unknown resets to ByLayer.
    /// </summary>
    internal enum ColorIndex
    {
        BrightCyan = 4,
        Unknown = 256
    }
}
