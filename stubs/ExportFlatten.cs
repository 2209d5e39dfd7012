// Stand-in for the drawing pipeline of the outside CAD library, which no registry serves: one flattener
// that turns model space, or a paper-space layout with its viewports onto model space, into strokes,
// fills and text in page coordinates for the bounds calculator and the PDF, SVG and bitmap exporters.
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.Drawing
{
    /// <summary>Receives the flattened drawing in page coordinates; colours are 0xRRGGBB.</summary>
    internal abstract class Canvas
    {
        public abstract void Stroke(List<Point3D> points, int rgb);
        public abstract void Fill(List<Point3D> polygon, int rgb);

        /// <summary>Text from its left baseline point, angle in radians in page coordinates.</summary>
        public abstract void Text(Point3D baseLeft, double height, double angle, string text, int rgb);

        public virtual void Group(bool open) { }

        internal static string F(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);
    }

    /// <summary>Grows the bounds with every point drawn; text by its estimated box.</summary>
    internal sealed class BoundsCanvas : Canvas
    {
        private readonly Bounds3D _bounds;

        public BoundsCanvas(Bounds3D bounds) { _bounds = bounds; }

        public override void Stroke(List<Point3D> points, int rgb) => points.ForEach(_bounds.Update);
        public override void Fill(List<Point3D> polygon, int rgb) => polygon.ForEach(_bounds.Update);

        public override void Text(Point3D p, double height, double angle, string text, int rgb)
        {
            Vector3D u = new Vector3D(System.Math.Cos(angle), System.Math.Sin(angle), 0) * (Flattener.CharWidth * height * text.Length);
            Vector3D v = new Vector3D(-System.Math.Sin(angle), System.Math.Cos(angle), 0) * height;
            Stroke(new List<Point3D> { p, p + u, p + v, p + u + v }, rgb);
        }
    }

    internal sealed class Flattener
    {
        /// <summary>Estimated character width as a share of the text height.</summary>
        internal const double CharWidth = 0.6;
        /// <summary>
        /// Circles and arcs use this fixed share of 72 segments per full turn, and
        /// GraphicsConfig.NoOfArcLineSegmentsMinimum is never consulted, while the library takes
        /// its arc precision from the config.
        /// </summary>
        private const int CircleSegments = 72;

        private readonly DxfModel _model;
        private readonly Canvas _canvas;
        private bool _paper;
        private double[] _clip;

        private Flattener(DxfModel model, Canvas canvas) { _model = model; _canvas = canvas; }

        /// <summary>Draws the layout (model space when null or not paper space) through the transform;
        /// viewports, when given, replace the layout's own.</summary>
        public static void Draw(DxfModel model, DxfLayout layout, ICollection<DxfViewport> viewports, Matrix4D transform, Canvas canvas)
        {
            layout ??= model.ModelLayout;
            Flattener f = new Flattener(model, canvas) { _paper = layout.PaperSpace };
            foreach (DxfEntity e in layout.Entities)
                if (viewports == null || !(e is DxfViewport))
                    f.Entity(e, transform, 0, null);
            foreach (DxfViewport vp in (IEnumerable<DxfViewport>)viewports ?? Array.Empty<DxfViewport>())
                f.Entity(vp, transform, 0, null);
        }

        /// <summary>ACI index to RGB on a white background (7 is black).</summary>
        internal static int Aci(int i)
        {
            i = System.Math.Abs(i);
            if (i >= 1 && i <= 9)
                return new[] { 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0x000000, 0x808080, 0xC0C0C0 }[i - 1];
            if (i >= 250 && i <= 255)
                return new[] { 0x333333, 0x505050, 0x696969, 0x828282, 0xBEBEBE, 0xFFFFFF }[i - 250];
            if (i < 10 || i > 249)
                return 0x808080;
            // 10..249: 24 hues 15 degrees apart; the last digit picks the value, odd digits half saturation.
            double h = (i / 10 - 1) / 4.0, v = 255 * new[] { 1, 1, .8, .8, .6, .6, .5, .5, .3, .3 }[i % 10], lo = i % 2 == 1 ? v / 2 : 0;
            int C(double n)
            {
                double k = (n + h) % 6;
                return (int)(v - (v - lo) * System.Math.Max(0, System.Math.Min(System.Math.Min(k, 4 - k), 1)) + 1e-9);
            }
            return C(5) << 16 | C(3) << 8 | C(1);
        }

        private void Entity(DxfEntity e, Matrix4D m, int byBlock, DxfLayer blockLayer)
        {
            // Entities on layer 0 inside a block take the insert's layer.
            DxfLayer layer = blockLayer != null && (e.Layer == null || e.Layer.Name == "0") ? blockLayer : e.Layer;
            bool on = layer == null || layer.Enabled;
            short ci = e.Color.Color.ColorIndex;
            int rgb = ci == 256 ? Aci(layer?.Color.ColorIndex ?? 7) : ci == 0 ? byBlock : Aci(ci);
            if (!on && !(e is DxfViewport))
                return;
            // An entity whose type matches no case below, such as an ellipse or a spline, draws
            // nothing in this stub, whereas the library renders those entity types.
            switch (e)
            {
                case DxfLine l:
                    Stroke(m, rgb, false, l.Start, l.End);
                    break;
                case DxfCircle c:
                    Stroke(m, rgb, true, Arc(c.Center, c.Radius, 0, 2 * System.Math.PI, false));
                    break;
                case DxfPoint p:
                    Stroke(m, rgb, false, p.Position, p.Position);
                    break;
                case DxfSolid s:
                    Fill(m, rgb, s.Points.Count == 4 ? new[] { s.Points[0], s.Points[1], s.Points[3], s.Points[2] } : s.Points.ToArray());
                    break;
                case DxfAttributeDefinition when blockLayer != null:
                    break;
                case DxfText t:
                    bool aligned = t.AlignmentPoint2.HasValue && (t.HorizontalAlignment != TextHorizontalAlignment.Left || t.VerticalAlignment != TextVerticalAlignment.Baseline);
                    double hx = t.HorizontalAlignment switch { TextHorizontalAlignment.Center or TextHorizontalAlignment.Middle => 0.5, TextHorizontalAlignment.Right => 1, _ => 0 };
                    double vy = t.HorizontalAlignment == TextHorizontalAlignment.Middle ? 0.5 : t.VerticalAlignment switch { TextVerticalAlignment.Middle => 0.5, TextVerticalAlignment.Top => 1, _ => 0 };
                    // Aligned and Fit text is placed at its first point at its own height, without
                    // being stretched or scaled between the two alignment points as DXF defines
                    // and the library draws it.
                    if (t.HorizontalAlignment == TextHorizontalAlignment.Aligned || t.HorizontalAlignment == TextHorizontalAlignment.Fit)
                        (aligned, hx, vy) = (false, 0, 0);
                    Text(m, rgb, aligned ? t.AlignmentPoint2.Value : t.AlignmentPoint1, t.Height, t.Rotation, hx, vy, t.Text);
                    break;
                case DxfMText mt:
                    // Only the \P paragraph code splits lines here; other MText formatting codes
                    // stay in the text, and no wrapping to the reference width is done, unlike the
                    // library, which interprets MText formatting.
                    string[] lines = mt.Text.Split("\\P");
                    for (int i = 0; i < lines.Length; i++)
                        Text(m, rgb, mt.InsertionPoint, mt.Height, mt.Rotation, 0, 1 + i * 5.0 / 3, lines[i]);
                    break;
                case DxfLwPolyline pl:
                    Stroke(m, rgb, pl.Closed, Bulged(pl.Vertices.Select(v => (v.X, v.Y, v.Bulge)).ToList(), pl.Closed));
                    break;
                // A hatch is drawn only as the outlines of its polyline boundary paths; edge-based
                // boundaries are skipped, and neither solid fill nor pattern is produced, while
                // the library fills hatches.
                case DxfHatch h:
                    foreach (DxfHatch.BoundaryPath path in h.BoundaryPaths.Where(b => b.PolylineData != null))
                        Stroke(m, rgb, true, Bulged(path.PolylineData.Vertices.Select(v => (v.X, v.Y, v.Bulge)).ToList(), true));
                    break;
                case DxfInsert ins:
                    Vector3D sc = ins.ScaleFactor;
                    double cos = System.Math.Cos(ins.Rotation), sin = System.Math.Sin(ins.Rotation);
                    Matrix4D bm = m * Transformation4D.GetCoordSystem(new Vector3D(cos * sc.X, sin * sc.X, 0), new Vector3D(-sin * sc.Y, cos * sc.Y, 0),
                        new Vector3D(0, 0, sc.Z), ins.InsertionPoint) * Transformation4D.Translation(-ins.Block.BasePoint.X, -ins.Block.BasePoint.Y, -ins.Block.BasePoint.Z);
                    _canvas.Group(true);
                    foreach (DxfEntity be in ins.Block.Entities)
                        Entity(be, bm, rgb, layer ?? new DxfLayer("0"));
                    foreach (DxfAttribute a in ins.Attributes)
                        Entity(a, m, rgb, layer);
                    _canvas.Group(false);
                    break;
                case DxfViewport vp:
                    View(vp, m, on, rgb);
                    break;
                case DxfDimension d:
                    Dimension(d, m, rgb);
                    break;
            }
        }

        /// <summary>Paper-space viewport: its frame (when its layer is on) and model space clipped to it.</summary>
        private void View(DxfViewport vp, Matrix4D m, bool frame, int rgb)
        {
            Vector3D dx = new Vector3D(vp.Width / 2, 0, 0), dy = new Vector3D(0, vp.Height / 2, 0);
            Point3D c1 = vp.Center + dx * -1 + dy * -1, c2 = vp.Center + dx + dy;
            if (frame)
                Stroke(m, rgb, true, c1, new Point3D(c2.X, c1.Y, 0), c2, new Point3D(c1.X, c2.Y, 0));
            if (!_paper || _clip != null || vp.ViewHeight <= 0)
                return;
            Point3D a = m.Transform(c1), b = m.Transform(c2);
            _clip = new[] { System.Math.Min(a.X, b.X), System.Math.Min(a.Y, b.Y), System.Math.Max(a.X, b.X), System.Math.Max(a.Y, b.Y) };
            double k = vp.Height / vp.ViewHeight;
            Matrix4D vm = m * Transformation4D.GetCoordSystem(new Vector3D(k, 0, 0), new Vector3D(0, k, 0), new Vector3D(0, 0, k), vp.Center)
                * Transformation4D.Translation(-vp.ViewCenter.X, -vp.ViewCenter.Y, -vp.ViewCenter.Z);
            foreach (DxfEntity e in _model.Entities)
                Entity(e, vm, 0, null);
            _clip = null;
        }

        private void Dimension(DxfDimension d, Matrix4D m, int rgb)
        {
            // Only the overrides are read here, so a value that is zero in them, such as the text
            // height, is not taken from the dimension style, which the library consults.
            DxfDimensionStyleOverrides o = d.DimensionStyleOverrides;
            double s = o.ScaleFactor > 0 ? o.ScaleFactor : 1, h = o.TextHeight * s, a = o.ArrowSize * s;
            double vy = o.TextVerticalAlignment == DimensionTextVerticalAlignment.Centered ? 0.5 : -0.5;
            // Dimension kinds not matched below, angular and radial among them, draw nothing in
            // this stub, while the library draws every dimension kind.
            switch (d)
            {
                case DxfDimension.Aligned al:
                    Point3D p1 = al.ExtensionLine1StartPoint, p2 = al.ExtensionLine2StartPoint, dl = al.DimensionLineLocation;
                    Vector3D u = al is DxfDimension.Linear li ? new Vector3D(System.Math.Cos(li.Rotation), System.Math.Sin(li.Rotation), 0) : Unit(p2 - p1);
                    Point3D q1 = dl + u * Dot(p1 - dl, u), q2 = dl + u * Dot(p2 - dl, u);
                    Stroke(m, rgb, false, p1, q1 + Unit(q1 - p1) * (a / 2));
                    Stroke(m, rgb, false, p2, q2 + Unit(q2 - p2) * (a / 2));
                    DimensionLine(m, rgb, q1, q2, o, s, a);
                    Label(m, rgb, Mid(q1, q2), u, h, vy, Measure(d, System.Math.Abs(Dot(p2 - p1, u)), ""));
                    break;
                case DxfDimension.Diametric di:
                    Point3D d1 = di.ArcLineIntersectionPoint1, d2 = di.ArcLineIntersectionPoint2;
                    DimensionLine(m, rgb, d1, d2, o, s, a);
                    Label(m, rgb, Mid(d1, d2), Unit(d2 - d1), h, vy, Measure(d, (d2 - d1).GetLength(), "%%c"));
                    break;
                case DxfDimension.Ordinate od:
                    Point3D f = od.FeaturePosition, l = od.LeaderEndPoint;
                    Stroke(m, rgb, false, f, l);
                    bool ahead = od.ShowX ? l.Y >= f.Y : l.X >= f.X;
                    double rot = od.ShowX ? System.Math.PI / 2 : 0;
                    Vector3D dir = new Vector3D(System.Math.Cos(rot), System.Math.Sin(rot), 0) * (ahead ? h / 4 : -h / 4);
                    Text(m, rgb, l + dir, h, rot, ahead ? 0 : 1, 0.5, Measure(d, od.ShowX ? f.X - od.UcsOrigin.X : f.Y - od.UcsOrigin.Y, ""));
                    break;
            }
        }

        /// <summary>Dimension line with arrowheads pointing out at both ends, or ticks.</summary>
        private void DimensionLine(Matrix4D m, int rgb, Point3D q1, Point3D q2, DxfDimensionStyleOverrides o, double s, double a)
        {
            Vector3D u = Unit(q2 - q1), n = new Vector3D(-u.Y, u.X, 0);
            double ext = o.TickSize > 0 ? o.DimensionLineExtension * s : 0;
            Stroke(m, rgb, false, q1 + u * -ext, q2 + u * ext);
            foreach ((Point3D q, Vector3D w) in new[] { (q1, u), (q2, u * -1) })
            {
                Vector3D t = new Vector3D(w.X + n.X, w.Y + n.Y, 0) * (o.TickSize * s / 2);
                if (o.TickSize > 0)
                    Stroke(m, rgb, false, q + t * -1, q + t);
                else
                    Fill(m, rgb, q, q + w * a + n * (a / 6), q + w * a + n * (-a / 6));
            }
        }

        /// <summary>Dimension text centred on the point, along the direction turned to read left to right.</summary>
        private void Label(Matrix4D m, int rgb, Point3D at, Vector3D dir, double h, double vy, string text)
        {
            double r = System.Math.Atan2(dir.Y, dir.X);
            if (r > System.Math.PI / 2 + 1e-9 || r <= -System.Math.PI / 2 + 1e-9)
                r += System.Math.PI;
            Text(m, rgb, at, h, r, 0.5, vy, text);
        }

        /// <summary>The measured value (rounded, with tolerances), or the override with "&lt;&gt;" replaced by it.</summary>
        private static string Measure(DxfDimension d, double value, string prefix)
        {
            DxfDimensionStyleOverrides o = d.DimensionStyleOverrides;
            CultureInfo ic = CultureInfo.InvariantCulture;
            if (o.Rounding > 0)
                value = System.Math.Round(value / o.Rounding) * o.Rounding;
            string s = prefix + value.ToString("0.####", ic);
            if (o.GenerateTolerances)
                s += " +" + o.PlusTolerance.ToString("F" + o.ToleranceDecimalPlaces, ic) + " -" + o.MinusTolerance.ToString("F" + o.ToleranceDecimalPlaces, ic);
            return string.IsNullOrEmpty(d.Text) ? s : d.Text.Replace("<>", s);
        }

        /// <summary>Text anchored at the point: hx, vy are the shares of width and height left and below it.</summary>
        private void Text(Matrix4D m, int rgb, Point3D anchor, double h, double rot, double hx, double vy, string s)
        {
            // Only the %%c, %%d and %%p codes are translated here; others, such as %%u for
            // underline, stay in the text as written, unlike the library, which interprets them.
            s = s?.Replace("%%c", "\u00D8").Replace("%%C", "\u00D8").Replace("%%d", "\u00B0").Replace("%%D", "\u00B0").Replace("%%p", "\u00B1").Replace("%%P", "\u00B1");
            if (string.IsNullOrWhiteSpace(s))
                return;
            Vector3D u = new Vector3D(System.Math.Cos(rot), System.Math.Sin(rot), 0), v = new Vector3D(-u.Y, u.X, 0);
            // Text width is estimated at CharWidth times the height per character instead of being
            // measured with a font, so anchoring and bounds differ from the library, which uses
            // the actual font metrics.
            Point3D p = m.Transform(anchor + u * (-hx * CharWidth * h * s.Length) + v * (-vy * h));
            Vector3D pu = m.Transform(u);
            if (_clip == null || (p.X >= _clip[0] && p.Y >= _clip[1] && p.X <= _clip[2] && p.Y <= _clip[3]))
                _canvas.Text(p, m.Transform(v * h).GetLength(), System.Math.Atan2(pu.Y, pu.X), s, rgb);
        }

        private void Stroke(Matrix4D m, int rgb, bool closed, params Point3D[] points)
        {
            List<Point3D> pts = points.Select(m.Transform).ToList();
            if (closed && pts.Count > 2)
                pts.Add(pts[0]);
            if (_clip == null)
            {
                _canvas.Stroke(pts, rgb);
                return;
            }
            // Clipped to the viewport, a stroke falls apart into the runs that stay inside.
            List<Point3D> run = new List<Point3D>();
            for (int i = 1; i < pts.Count; i++)
            {
                Point3D a = pts[i - 1], b = pts[i];
                bool inside = ClipSegment(ref a, ref b);
                if (run.Count > 0 && (!inside || !a.Equals(run[^1])))
                {
                    _canvas.Stroke(run, rgb);
                    run = new List<Point3D>();
                }
                if (inside)
                {
                    if (run.Count == 0)
                        run.Add(a);
                    run.Add(b);
                }
            }
            if (run.Count > 0)
                _canvas.Stroke(run, rgb);
        }

        private void Fill(Matrix4D m, int rgb, params Point3D[] points)
        {
            List<Point3D> poly = points.Select(m.Transform).ToList();
            // Sutherland-Hodgman against each edge of the viewport in turn.
            for (int e = 0; _clip != null && e < 4 && poly.Count > 0; e++)
            {
                List<Point3D> res = new List<Point3D>();
                for (int i = 0; i < poly.Count; i++)
                {
                    Point3D a = poly[(i + poly.Count - 1) % poly.Count], b = poly[i];
                    double da = Side(a, e), db = Side(b, e);
                    if (da >= 0 != db >= 0)
                        res.Add(a + (b - a) * (da / (da - db)));
                    if (db >= 0)
                        res.Add(b);
                }
                poly = res;
            }
            if (poly.Count > 2)
                _canvas.Fill(poly, rgb);
        }

        private double Side(Point3D p, int edge) => edge switch { 0 => p.X - _clip[0], 1 => p.Y - _clip[1], 2 => _clip[2] - p.X, _ => _clip[3] - p.Y };

        /// <summary>Liang-Barsky: false when the segment misses the clip box, else the part inside.</summary>
        private bool ClipSegment(ref Point3D a, ref Point3D b)
        {
            double t0 = 0, t1 = 1, dx = b.X - a.X, dy = b.Y - a.Y;
            double[] p = { -dx, dx, -dy, dy }, q = { a.X - _clip[0], _clip[2] - a.X, a.Y - _clip[1], _clip[3] - a.Y };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0 && q[i] < 0)
                    return false;
                if (p[i] < 0)
                    t0 = System.Math.Max(t0, q[i] / p[i]);
                else if (p[i] > 0)
                    t1 = System.Math.Min(t1, q[i] / p[i]);
            }
            if (t0 > t1)
                return false;
            Point3D a0 = a;
            if (t1 < 1)
                b = new Point3D(a0.X + t1 * dx, a0.Y + t1 * dy, 0);
            if (t0 > 0)
                a = new Point3D(a0.X + t0 * dx, a0.Y + t0 * dy, 0);
            return true;
        }

        /// <summary>Points of an arc from start angle over sweep (radians, negative clockwise).</summary>
        private static Point3D[] Arc(Point3D c, double r, double start, double sweep, bool withStart)
        {
            int n = System.Math.Max(1, (int)System.Math.Ceiling(System.Math.Abs(sweep) / (2 * System.Math.PI) * CircleSegments));
            return Enumerable.Range(withStart ? 0 : 1, withStart ? n + 1 : n)
                .Select(i => new Point3D(c.X + r * System.Math.Cos(start + sweep * i / n), c.Y + r * System.Math.Sin(start + sweep * i / n), c.Z)).ToArray();
        }

        /// <summary>A polyline's points with each bulged segment (bulge = tan(sweep / 4)) as an arc.</summary>
        private static Point3D[] Bulged(List<(double X, double Y, double Bulge)> v, bool closed)
        {
            List<Point3D> pts = new List<Point3D>();
            for (int i = 0; i < v.Count; i++)
            {
                Point3D a = new Point3D(v[i].X, v[i].Y, 0);
                pts.Add(a);
                if (v[i].Bulge == 0 || (i == v.Count - 1 && !closed))
                    continue;
                Point3D b = new Point3D(v[(i + 1) % v.Count].X, v[(i + 1) % v.Count].Y, 0);
                Vector3D c = b - a;
                double bulge = v[i].Bulge, sweep = 4 * System.Math.Atan(bulge);
                Point3D center = Mid(a, b) + new Vector3D(-c.Y, c.X, 0) * ((1 - bulge * bulge) / (4 * bulge));
                Point3D[] arc = Arc(center, (a - center).GetLength(), System.Math.Atan2(a.Y - center.Y, a.X - center.X), sweep, false);
                pts.AddRange(arc.Take(arc.Length - 1));
            }
            return pts.ToArray();
        }

        private static Point3D Mid(Point3D a, Point3D b) => new Point3D((a.X + b.X) / 2, (a.Y + b.Y) / 2, (a.Z + b.Z) / 2);

        private static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        private static Vector3D Unit(Vector3D v) => v.GetLength() > 0 ? v * (1 / v.GetLength()) : v;
    }
}
