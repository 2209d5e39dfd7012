/*
 * Holds named profile outlines as outside and inside vertex lists and turns one into Pline
 * commands clipped to a height range. GetCommands first trims both lists to the vertices between
 * bottom and top. It marks each cut edge with a point at X 0 on the outside and X thickness on the
 * inside. If an opening is given by center and height, it then splits each outline into the parts
 * above and below that band. IsoCrossSectionCollection keys the profiles by Name.
 */
using Telderel.CAD.Drafting;

namespace Telderel.CAD.Model.Parts
{
    /// <summary>
    /// Adding a second profile with a Name already in the collection throws ArgumentException.
    /// </summary>
    public class IsoCrossSectionCollection : System.Collections.ObjectModel.KeyedCollection<string, IsoCrossSection>
    {
        protected override string GetKeyForItem(IsoCrossSection iso20)
        {
            return iso20.Name;
        }
    }

    public class IsoCrossSection
    {
        private string _name = string.Empty;
        private double _height = 0.0;
        private List<Vertex> _outside = new List<Vertex>();
        private List<Vertex> _inside = new List<Vertex>();

        public string Name { get => _name; set => _name = value; }
        public double Height { get => _height; set => _height = value; }
        /// <summary>
        /// GetCommands puts the top edge point before these vertices and the bottom edge point
        /// after them, keeping list order in between.
        /// </summary>
        public List<Vertex> Outside { get => _outside; set => _outside = value; }
        public List<Vertex> Inside { get => _inside; set => _inside = value; }

        /// <summary>
        /// Bottom, top, center and openingheight use 0 to mean "not given". The result holds 0, 2
        /// or 4 Pline commands: two whole outlines, or an upper pair and/or a lower pair.
        /// </summary>
        public List<Command> GetCommands(double bottom, double top, double thickness, double center, double openingheight)
        {
            List<Command> commands = new List<Command>();
            List<Vertex> vertices;
            List<Vertex> outsidePline = new List<Vertex>();
            if (top > 0.0)
            {
                outsidePline.Add(new Vertex() { X = 0.0, Y = top });
            }
            foreach (Vertex vertex in Outside)
            {
                // A zero limit keeps every vertex on that side. Otherwise the test is strict, so
                // with bottom 100 and top 2000 a vertex at Y 2000 is dropped and only the added
                // edge point at 2000 remains.
                if (bottom == 0.0 || vertex.Y > bottom)
                {
                    if (top == 0.0 || vertex.Y < top)
                    {
                        outsidePline.Add(new Vertex() { X = vertex.X, Y = vertex.Y, Bulge = vertex.Bulge });
                    }
                }
            }
            if (bottom > 0.0)
            {
                outsidePline.Add(new Vertex() { X = 0.0, Y = bottom });
            }
            List<Vertex> insidePline = new List<Vertex>();
            if (top > 0.0)
            {
                insidePline.Add(new Vertex() { X = thickness, Y = top });
            }
            foreach (Vertex vertex in Inside)
            {
                if (bottom == 0.0 || vertex.Y > bottom)
                {
                    if (top == 0.0 || vertex.Y < top)
                    {
                        insidePline.Add(new Vertex() { X = vertex.X, Y = vertex.Y, Bulge = vertex.Bulge });
                    }
                }
            }
            if (bottom > 0.0)
            {
                insidePline.Add(new Vertex() { X = thickness, Y = bottom });
            }
            // Without both a center and an opening height, the two clipped outlines are returned
            // whole.
            if (center == 0.0 || openingheight == 0.0)
            {
                commands.Add(new Pline() { Flags = 0, Vertices = outsidePline });
                commands.Add(new Pline() { Flags = 0, Vertices = insidePline });
            }
            else
            {
                // The band spans openingheight centered on center; for example, center 1000 and
                // height 400 give w1 1200 and w2 800.
                double w1 = center + (openingheight * 0.5);
                double w2 = center - (openingheight * 0.5);
                double x = 0.0;
                double y = 0.0;
                // The upper parts exist only when w1 lies strictly between 0 and Height; here the
                // range comes from Height, not from top or bottom.
                if (w1 > 0.0 && w1 < Height)
                {
                    vertices = new List<Vertex>();
                    foreach (Vertex vertex in outsidePline)
                    {
                        if (vertex.Y > w1)
                        {
                            vertices.Add(new Vertex() { X = vertex.X, Y = vertex.Y, Bulge = vertex.Bulge });
                            // x and y keep the X of the last vertex above w1 and are reused as the
                            // cut X for the lower part; if w1 is skipped they are taken from the
                            // last vertex above w2 instead.
                            x = vertex.X;
                        }
                    }
                    // Closes the upper part with a flat point on w1; if no vertex lies above w1, x
                    // is still 0.
                    vertices.Add(new Vertex() { X = x, Y = w1, Bulge = 0.0 });
                    commands.Add(new Pline() { Flags = 0, Vertices = vertices });
                    vertices = new List<Vertex>();
                    foreach (Vertex vertex in insidePline)
                    {
                        if (vertex.Y > w1)
                        {
                            vertices.Add(new Vertex() { X = vertex.X, Y = vertex.Y, Bulge = vertex.Bulge });
                            y = vertex.X;
                        }
                    }
                    vertices.Add(new Vertex() { X = y, Y = w1, Bulge = 0.0 });
                    commands.Add(new Pline() { Flags = 0, Vertices = vertices });
                }
                if (w2 > 0.0 && w2 < Height)
                {
                    // When no upper part was built, x and y still hold 0 and must be taken from
                    // the vertices above w2.
                    if (!(w1 > 0.0 && w1 < Height))
                    {
                        foreach (Vertex vertex in outsidePline)
                        {
                            if (vertex.Y > w2)
                            {
                                x = vertex.X;
                            }
                        }
                        foreach (Vertex vertex in insidePline)
                        {
                            if (vertex.Y > w2)
                            {
                                y = vertex.X;
                            }
                        }
                    }
                    vertices = new List<Vertex>();
                    // The lower parts start with the cut point on w2 and continue with the
                    // vertices below it in list order. A vertex exactly at w1 or w2 lands in
                    // neither part.
                    vertices.Add(new Vertex() { X = x, Y = w2, Bulge = 0.0 });
                    foreach (Vertex vertex in outsidePline)
                    {
                        if (vertex.Y < w2)
                        {
                            vertices.Add(new Vertex() { X = vertex.X, Y = vertex.Y, Bulge = vertex.Bulge });
                        }
                    }
                    commands.Add(new Pline() { Flags = 0, Vertices = vertices });
                    vertices = new List<Vertex>();
                    vertices.Add(new Vertex() { X = y, Y = w2, Bulge = 0.0 });
                    foreach (Vertex vertex in insidePline)
                    {
                        if (vertex.Y < w2)
                        {
                            vertices.Add(new Vertex() { X = vertex.X, Y = vertex.Y, Bulge = vertex.Bulge });
                        }
                    }
                    commands.Add(new Pline() { Flags = 0, Vertices = vertices });
                }
            }
            return commands;
        }
    }
}
