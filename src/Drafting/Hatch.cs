/*
 * Describes a user-defined line hatch bounded by one polyline. Prompt turns Angle, Spacing, Double
 * and the Boundary vertices into hatch script text, drawing bulged segments as arcs. Execute
 * builds a hatch entity with a matching line pattern and a polyline boundary path, then adds it to
 * the current space. In both, the Associative bit of Flags decides whether the boundary is closed.
 */
using System;
using System.Collections.Generic;
using WW.Cad.Base;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    class Hatch : Command
    {
        public int Flags { get; set; }
        public PatternType PatternType { get; set; }
        public double Angle { get; set; }
        public double Spacing { get; set; }
        public bool Double { get; set; }

		/// <summary>
		/// Vertices are kept in drawing order; each vertex's Bulge shapes the segment that starts
		/// at it.
		/// </summary>
		private List<Vertex> _boundary = new List<Vertex>();
		public List<Vertex> Boundary 
		{
			get { return _boundary; }
			set { _boundary = value; }
		}

        public override string Prompt
        {
            get
            {
                System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;

                // Only the User pattern type yields script text; any other type returns an empty
                // string.
                string sPrompt = "";

                if (this.PatternType == PatternType.User)
                {
                    sPrompt = "_hatch _user " + this.Angle.ToString("F", ic) + " " + this.Spacing.ToString("F", ic) + (this.Double ? " yes" : " no");

                    // The two newlines and the "no" answer are fixed parts of the script between
                    // the pattern settings and the first boundary point.
                    sPrompt += Environment.NewLine;
                    sPrompt += Environment.NewLine;
                    sPrompt += "no";

					int n = this.Boundary.Count;
					// A boundary with fewer than two vertices writes no points at all.
					if (n > 1)
					{
						Vertex v1 = this.Boundary[0];
						sPrompt += " " + v1.X.ToString("F", ic) + "," + v1.Y.ToString("F", ic) + Environment.NewLine;
						for (int i = 1; i < n; i++)
						{
							Vertex v2 = this.Boundary[i];

							// The bulge is read from v1, the segment's start vertex, so the last
							// vertex's bulge is never written, since no segment starts there in
							// this loop.
							if (v1.Bulge == 0)
							{
								sPrompt += v2.X.ToString("F", ic) + "," + v2.Y.ToString("F", ic) + Environment.NewLine;
							}
							else
							{
								// Convert the bulge to an angle
								double dAngle = System.Math.Atan(System.Math.Abs(v1.Bulge)) * 4 * (180 / System.Math.PI);
								// Bulge is the tangent of a quarter of the arc's included angle,
								// so bulge 1 gives atan(1)·4 = 180 degrees, a half circle; the
								// sign picks the turning direction and is written as a leading
								// minus.
								if (v1.Bulge >= 0)
								{
									// The trailing "_line" switches back to straight segments for
									// the next point.
									sPrompt += "_arc _angle " + dAngle.ToString("F", ic) + " " + v2.X.ToString("F", ic) + "," + v2.Y.ToString("F", ic) + " _line" + Environment.NewLine;
								}
								else
								{
									sPrompt += "_arc _angle -" + dAngle.ToString("F", ic) + " " + v2.X.ToString("F", ic) + "," + v2.Y.ToString("F", ic) + " _line" + Environment.NewLine;
								}
							}

							v1 = v2;
						}
					}

					// With the Associative bit set, the boundary is closed by "_close"; otherwise
					// an empty line ends it.
					if ((this.Flags & (int)HatchFlags.Associative) == (int)HatchFlags.Associative)
					{
						sPrompt += "_close";
					}
					else
					{
						sPrompt += Environment.NewLine;
					}
					sPrompt += Environment.NewLine;
				}
				return sPrompt;
            }
        }

        public override void Execute(DxfModel model)
        {
			// http://help.autodesk.com/view/ACD/2016/ENU/?guid=GUID-1AD13BA5-997C-4B66-9E36-7B9FE7E1963F
			// https://www.afralisp.net/autolisp/tutorials/hatch-boundary.php
			DxfHatch hatch = new DxfHatch();
			hatch.SetDatabaseDefaults(model);

            DxfPattern pt = new DxfPattern();
            // One line family, plus a second at right angles when Double is set, forms the pattern: lines at Angle, with Spacing measured
            // perpendicular to them.
            pt.Name = "_USER";

            DxfPattern.Line line = new DxfPattern.Line();
            // For example, Angle 0 and Spacing 2 give lines at 0 radians with offset (2·cos(−90°),
            // 2·sin(−90°)) = (0, −2), so each next line sits 2 units from the last.
            line.Angle = (System.Math.PI / 180) * this.Angle;
            line.Offset = new Vector2D(this.Spacing * System.Math.Cos((System.Math.PI / 180) * (this.Angle - 90)), this.Spacing * System.Math.Sin((System.Math.PI / 180) * (this.Angle - 90)));
            pt.Lines.Add(line);
            if (this.Double)
            {
                DxfPattern.Line line2 = new DxfPattern.Line();
                // The crossing family is turned 90 degrees further, and its offset runs along
                // Angle to keep the same spacing; for Angle 0 and Spacing 2 that offset is (2, 0).
                line2.Angle = (System.Math.PI / 180) * (this.Angle + 90);
                line2.Offset = new Vector2D(this.Spacing * System.Math.Cos((System.Math.PI / 180) * this.Angle), this.Spacing * System.Math.Sin((System.Math.PI / 180) * this.Angle));
                pt.Lines.Add(line2);
            }

            hatch.Pattern = pt; 

            DxfHatch.BoundaryPath path = new DxfHatch.BoundaryPath();
            path.Type = WW.Cad.Model.Entities.BoundaryPathType.Polyline;

            DxfHatch.BoundaryPath.Polyline pl = new DxfHatch.BoundaryPath.Polyline();
            List<DxfHatch.BoundaryPath.Polyline.Vertex> pts = pl.Vertices;

            foreach (Vertex v in this.Boundary)
            {
                DxfHatch.BoundaryPath.Polyline.Vertex p = new DxfHatch.BoundaryPath.Polyline.Vertex();
                p.X = v.X;
                p.Y = v.Y;
                // Bulges are copied unchanged, so the arcs in the boundary path match those Prompt
                // writes.
                p.Bulge = v.Bulge;
                pts.Add(p);
            }
            path.PolylineData = pl;
            // Closed follows the same Associative bit that Prompt uses to add "_close".
            path.PolylineData.Closed = (this.Flags & (int)HatchFlags.Associative) == (int)HatchFlags.Associative;

            hatch.BoundaryPaths.Add(path);

            hatch.TransformBy(model.CurrentUserCoordinateSystem());

            model.CurrentSpace().Add(hatch);
        }
    }
}
