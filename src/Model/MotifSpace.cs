using Telderel.CAD.Drafting;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// An opening in a panel (centre, size, radius when round) that the embossing lines break around.
    /// Sorts right to left, the order the line-splitting loops expect.
    /// </summary>
    public class MotifSpace : IComparable<MotifSpace>
    {
        public XY Position { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Radius { get; set; }

        public int CompareTo(MotifSpace other) => other.Position.X.CompareTo(Position.X);
    }
}
