// Stand-in for the WW.Drawing and WW.Drawing.Printing parts of the outside CAD library, which no registry serves.
// Written from the project's call sites: colours and paper sizes in hundredths of an inch.
namespace WW.Drawing
{
    public struct ArgbColor
    {
        public int Argb { get; }

        public ArgbColor(int argb) { Argb = argb; }

        public byte R => (byte)(Argb >> 16);
        public byte G => (byte)(Argb >> 8);
        public byte B => (byte)Argb;
    }

    public static class ArgbColors
    {
        public static ArgbColor White => new ArgbColor(unchecked((int)0xFFFFFFFF));
    }
}

namespace WW.Drawing.Printing
{
    public enum PaperKind
    {
        A2,
        A3,
        A3Rotated,
        A4,
        A4Rotated
    }

    public class PaperSize
    {
        public string PaperName { get; }
        public int Width { get; }
        public int Height { get; }

        public PaperSize(string name, int width, int height)
        {
            PaperName = name;
            Width = width;
            Height = height;
        }
    }
}
