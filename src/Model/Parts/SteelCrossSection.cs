/*
 * Holds named steel profiles as arrays of vertex lists and turns one into Pline commands fitted to
 * a given size. Each vertex beyond a stretch threshold is shifted by the requested stretch value
 * less DeltaX or DeltaY. Profiles named in fixed lists get extra shifts, and every point is then
 * scaled and offset. SteelCrossSectionCollection keys the profiles by Name, so a duplicate Name
 * throws on add.
 */
using Telderel.CAD.Drafting;

namespace Telderel.CAD.Model.Parts
{
    public class SteelCrossSectionCollection : System.Collections.ObjectModel.KeyedCollection<string, SteelCrossSection>
    {
        protected override string GetKeyForItem(SteelCrossSection steel)
        {
            return steel.Name;
        }
    }

    public class SteelCrossSection
    {
        private string _name = string.Empty;
        private double _stretchBeyondX = 0.0;
        private double _stretchBeyondY = 0.0;
        private double _deltaX = 0.0;
        private double _deltaY = 0.0;
        /// <summary>
        /// Each entry becomes one Pline; the empty default array yields no commands.
        /// </summary>
        private List<Vertex>[] _plines = new List<Vertex>[] { };

        public string Name { get => _name; set => _name = value; }
        public double StretchBeyondX { get => _stretchBeyondX; set => _stretchBeyondX = value; }
        public double StretchBeyondY { get => _stretchBeyondY; set => _stretchBeyondY = value; }
        public double DeltaX { get => _deltaX; set => _deltaX = value; }
        public double DeltaY { get => _deltaY; set => _deltaY = value; }
        public List<Vertex>[] Plines { get => _plines; set => _plines = value; }

        /// <summary>
        /// Stretch comes first, then the name-specific shifts, then scaling about the origin and
        /// last the offsets; bulges are copied unchanged.
        /// </summary>
        public List<Command> GetCommands(double stretchtox, double stretchtoy, double xscale, double yscale, double xoffset, double yoffset)
        {
            List<Command> commands = new List<Command>();
            List<Vertex> vertices;
            double x = 0.0;
            double y = 0.0;
            double b = 0.0;
            for (int index = 0; index < Plines.Length; index++)
            {
                // Empty vertex lists are skipped, so the result can hold fewer commands than
                // Plines has entries.
                if (Plines[index].Count > 0)
                {
                    vertices = new List<Vertex>();
                    foreach (Vertex vertex in Plines[index])
                    {
                        x = vertex.X;
                        y = vertex.Y;
                        b = vertex.Bulge;

                        // x.
                        if (
                                (StretchBeyondX < 0.0 && x <= StretchBeyondX) ||
                                (StretchBeyondX > 0.0 && x >= StretchBeyondX)
                             )
                        {
                            // A zero threshold turns stretching off for that axis. Otherwise
                            // points on the far side of it move by stretchtox - DeltaX; for
                            // example, threshold 50, DeltaX 60 and stretchtox 100 move x 80 to
                            // 120, while x 30 stays.
                            x = x - DeltaX + stretchtox;
                        }
                        // y.
                        if (
                                (StretchBeyondY < 0.0 && y <= StretchBeyondY) ||
                                (StretchBeyondY > 0.0 && y >= StretchBeyondY)
                             )
                        {
                            y = y - DeltaY + stretchtoy;
                        }
                        if (new string[]
                            {
                                "DE-PRE-HS-TUR-PASSIV",// Passiv Profil Türblatt HST
                    		    "DE-PRE-HS-TUR-AKTIV",// Aktiv Profil Türblatt HST
                    		    "DE-PLA-HS-TUR-PASSIV",// Passiv Profil Türblatt HST
                    		    "DE-PLA-HS-TUR-AKTIV",// Aktiv Profil Türblatt HST
                            }.Contains(Name, StringComparer.OrdinalIgnoreCase))
                        {
                            // For the names in the first list, a positive StretchBeyondX also
                            // moves points at or below its negative the other way; with the
                            // numbers above, x -80 becomes -120.
                            if(-StretchBeyondX < 0.0 && x <= -StretchBeyondX)
                            {
                                x = x + DeltaX - stretchtox;
                            }
                        }

                        if (new string[]
                            {
                                "DE-PRE-HS-2140B",// Horizontalprofil HS 40 Überlicht über Flügelrahmen 20/40
                        	    "DE-PRE-HS-2140B-SCH",// Horizontalprofil HS 40 Überlicht über Flügelrahmen 20/40
                        	    "DE-PRE-HS-2140B-AN",// Horizontalprofil HS 40 Überlicht über Flügelrahmen 20/40
                            }.Contains(Name, StringComparer.OrdinalIgnoreCase))
                        {
                            // These tests use x and y after the general stretch; with stretchtox
                            // 100, a point at x -20, y 80 moves to x -60.
                            if (y >= 70.0 && x <= -10.0)
                            {
                                x = x + 60.0 - stretchtox;
                            }
                        }
                        if (new string[]
                            {
                                "DE-PRE-VS-2140B",// Vertikalprofil VS 40 Überlicht über Flügelrahmen 20/40
                            }.Contains(Name, StringComparer.OrdinalIgnoreCase))
                        {
                            // Same idea on Y for the name in this list: with stretchtoy 100, a
                            // point at x -80, y 20 moves to y 60.
                            if (x <= -70.0 && y >= 10.0)
                            {
                                y = y - 60.0 + stretchtoy;
                            }
                        }
                        // Scaling happens before the offset, so x 120 with xscale -1 and xoffset
                        // 500 ends at 380.
                        x *= xscale;
                        y *= yscale;
                        x += xoffset;
                        y += yoffset;
                        vertices.Add(new Vertex() { X = x, Y = y, Bulge = b });
                    }
                    commands.Add(new Pline() { Flags = 0, Vertices = vertices });
                }
            }
            return commands;
        }
    }
}
