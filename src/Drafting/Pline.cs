/*
 * Describes a lightweight polyline by its vertices and flag bits and offers it in two forms.
 * Prompt renders a command-line script with straight and arc segments, and Execute builds a
 * DxfLwPolyline in the model. Both read the same Vertices list and Flags, so they describe the
 * same shape.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;

namespace Telderel.CAD.Drafting
{
    class Pline : Command
    {
        //     group 42: bulge (multiple entries; one entry for each vertex)
        public int Flags { get; set; }
        public List<Vertex> Vertices
        {
            get { return _vertices; }
            set { _vertices = value; }
        }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                string strPline = "_pline";
                int vertexCount = Vertices.Count;
                // With fewer than two vertices, no coordinates are written, and the script is just
                // the command name followed by the close or end step.
                if (vertexCount > 1)
                {
                    Vertex first, second;
                    first = Vertices[0];
                    strPline += " " + first.X.ToString("F", invC) + "," + first.Y.ToString("F", invC) + Environment.NewLine;
                    for (int i = 1; i < vertexCount; i++)
                    {
                        second = Vertices[i];
                        // A segment's shape comes from the bulge of its starting vertex, not its
                        // end vertex.
                        if (first.Bulge == 0)
                            strPline += second.X.ToString("F", invC) + "," + second.Y.ToString("F", invC) + Environment.NewLine;
                        else
                        {
                            // The included arc angle is four times the arctangent of the bulge,
                            // converted to degrees. A bulge of 1 gives 4 × 45° = 180°, a
                            // semicircle, written as 180.00.
                            double included = 4 * Math.Atan(Math.Abs(first.Bulge));
                            included *= (180 / Math.PI);
                            // A negative bulge is written as a negative angle, and each arc is
                            // followed by _line to go back to straight segments.
                            if(first.Bulge >= 0)
                                strPline += "_arc _angle " + included.ToString("F", invC) + " " + second.X.ToString("F", invC) + "," + 
                                        second.Y.ToString("F", invC) + " _line" + Environment.NewLine;
                            else
                                strPline += "_arc _angle -" + included.ToString("F", invC) + " " + second.X.ToString("F", invC) + "," + 
                                        second.Y.ToString("F", invC) + " _line" + Environment.NewLine;

                        }
                        first = second;
                    }
                }
                if ((Flags & (int)PlineFlags.Closed) == (int)PlineFlags.Closed)
                    strPline += "_close";
                else
                    strPline += Environment.NewLine;
                return strPline;
            }
        }
        public override void Execute(DxfModel model)
        {
            DxfLwPolyline pline = new DxfLwPolyline();
            pline.SetDatabaseDefaults(model);
            pline.Closed = (Flags & (int)PlineFlags.Closed) == (int)PlineFlags.Closed;
            DxfLwPolyline.VertexCollection verts = new DxfLwPolyline.VertexCollection();
            foreach (Vertex vtx in Vertices)
                verts.Add(new DxfLwPolyline.Vertex { X = vtx.X, Y = vtx.Y, Bulge = vtx.Bulge });
            pline.Vertices.AddRange(verts);
            pline.TransformBy(model.CurrentUserCoordinateSystem());
            model.CurrentSpace().Add(pline);
        }
        private List<Vertex> _vertices = new List<Vertex>();
    }
}
