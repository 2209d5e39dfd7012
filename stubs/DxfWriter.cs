// Stand-in for the DXF writer of the outside CAD library, which no registry serves.
// Writes the model as an ASCII DXF R2000 (AC1015): header, tables, blocks, model- and paper-space
// entities and the layouts, with the handles and owners that version asks for.
using System.Text;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.IO
{
    public class DxfWriter
    {
        private readonly Stream _stream;
        private readonly DxfModel _model;
        private StringWriter _w;
        private int _next = 0x20;
        private readonly Dictionary<object, string> _handles = new Dictionary<object, string>();
        private readonly Dictionary<DxfLayout, string> _records = new Dictionary<DxfLayout, string>();
        private DxfLayout _paper;
        private List<DxfDimension> _dimensions;
        private int _viewport;

        /// <summary>Only the text form is written; <paramref name="binary"/> is ignored.</summary>
        public DxfWriter(Stream stream, DxfModel model, bool binary) { _stream = stream; _model = model; }

        public bool AutoCloseStream { get; set; }

        private string H() => (_next++).ToString("X");
        private string H(object o) => _handles.TryGetValue(o, out string h) ? h : _handles[o] = H();
        private void G(int code, object value) => _w.Write($"{code}\n{Dxf.Format(value)}\n");
        private void Pt(int code, Point3D p) { G(code, p.X); G(code + 10, p.Y); G(code + 20, p.Z); }
        private void Pt(int code, double x, double y) { G(code, x); G(code + 10, y); }
        private void Deg(int code, double radians) => G(code, radians * 180 / System.Math.PI);

        public void Write()
        {
            var layouts = _model.Layouts.ToList();
            _dimensions = layouts.SelectMany(l => l.Entities).Concat(_model.Blocks.SelectMany(b => b.Entities)).OfType<DxfDimension>().ToList();
            _paper = _model.ActiveLayout is { PaperSpace: true } ? _model.ActiveLayout : layouts.FirstOrDefault(l => l.PaperSpace);
            int n = 0;
            foreach (DxfLayout l in layouts)
                _records[l] = !l.PaperSpace ? "*Model_Space" : l == _paper ? "*Paper_Space" : "*Paper_Space" + n++;

            var body = new StringWriter();
            _w = body;
            Tables(layouts);
            Blocks(layouts);
            Section("ENTITIES");
            foreach (DxfEntity e in _model.Entities)
                Entity(e, H(_records[_model.ModelLayout]), false);
            foreach (DxfEntity e in _paper == null ? new DxfEntity[0] : Space(_paper))
                Entity(e, H(_records[_paper]), true);
            G(0, "ENDSEC");
            Objects(layouts);
            G(0, "EOF");

            _w = new StringWriter();
            Section("HEADER");
            foreach (var v in Dxf.HeaderVars)
                Var(v.Name, v.Code, v.Get(_model));
            foreach (var v in Dxf.DimVars)
                Var(v.Name, v.Code, Dxf.Get(_model.Header.DimensionStyleOverrides, v.Property) ?? Dxf.Get(_model.CurrentDimensionStyle, v.Property));
            Var("$HANDSEED", 5, H());
            G(0, "ENDSEC");
            Section("CLASSES");
            G(0, "ENDSEC");

            var writer = new StreamWriter(_stream, Encoding.Latin1, 65536, !AutoCloseStream);
            writer.Write(_w.ToString());
            writer.Write(body.ToString());
            writer.Dispose();
        }

        private void Section(string name) { G(0, "SECTION"); G(2, name); }

        private void Var(string name, int code, object value)
        {
            G(9, name);
            if (value is Point3D p)
                Pt(code, p);
            else if (value is Vector3D v)
                Pt(code, new Point3D(v));
            else
                G(code, value);
        }

        private void Table<T>(string name, IEnumerable<T> entries, string subclass, Action<T> write, Func<T, object> key = null)
        {
            string table = H();
            G(0, "TABLE"); G(2, name); G(5, table); G(330, 0); G(100, "AcDbSymbolTable"); G(70, entries.Count());
            if (name == "DIMSTYLE")
                G(100, "AcDbDimStyleTable");
            foreach (T e in entries)
            {
                G(0, name); G(name == "DIMSTYLE" ? 105 : 5, H(key?.Invoke(e) ?? e)); G(330, table);
                G(100, "AcDbSymbolTableRecord"); G(100, subclass);
                write(e);
            }
            G(0, "ENDTAB");
        }

        private void Tables(List<DxfLayout> layouts)
        {
            Section("TABLES");
            // The VPORT, VIEW and UCS tables are written empty in this stub, even when the model
            // holds such records. The library writes the model's own entries.
            Table("VPORT", new string[0], "AcDbViewportTableRecord", null);
            Table("LTYPE", _model.LineTypes, "AcDbLinetypeTableRecord", t =>
            {
                G(2, t.Name); G(70, 0); G(3, t.Description); G(72, 65); G(73, t.Elements.Length); G(40, t.Elements.Sum(System.Math.Abs));
                foreach (double d in t.Elements) { G(49, d); G(74, 0); }
            });
            Table("LAYER", _model.Layers, "AcDbLayerTableRecord", l =>
            {
                G(2, l.Name); G(70, 0); G(62, l.Enabled ? l.Color.ColorIndex : -l.Color.ColorIndex); G(6, l.LineTypeName);
            });
            // Only one text style, Standard, is written here, with fixed values, and any text
            // styles in the model are left out. The library writes the model's text styles.
            Table("STYLE", new[] { "Standard" }, "AcDbTextStyleTableRecord", s => { G(2, s); G(70, 0); G(40, 0.0); G(41, 1.0); G(50, 0.0); G(71, 0); G(42, 2.5); G(3, "txt"); G(4, ""); });
            Table("VIEW", new string[0], "AcDbViewTableRecord", null);
            Table("UCS", new string[0], "AcDbUCSTableRecord", null);
            Table("APPID", new[] { "ACAD" }, "AcDbRegAppTableRecord", a => { G(2, a); G(70, 0); });
            Table("DIMSTYLE", _model.DimensionStyles, "AcDbDimStyleTableRecord", s =>
            {
                G(2, s.Name); G(70, 0);
                foreach (var v in Dxf.DimVars)
                    G(v.Code, Dxf.Get(s, v.Property));
            });
            Table("BLOCK_RECORD", layouts.Cast<object>().Concat(_model.Blocks).Concat(_dimensions), "AcDbBlockTableRecord",
                o => { G(2, o is DxfLayout l ? _records[l] : o is DxfBlock b ? b.Name : BlockName(o)); G(340, o is DxfLayout p ? H(p) : "0"); },
                o => o is DxfLayout l ? _records[l] : o);
            G(0, "ENDSEC");
        }

        private void Block(string name, object key, Point3D basePoint, bool paper, IEnumerable<DxfEntity> entities)
        {
            string record = H(key);
            G(0, "BLOCK"); G(5, H()); G(330, record); G(100, "AcDbEntity");
            if (paper)
                G(67, 1);
            G(8, "0"); G(100, "AcDbBlockBegin"); G(2, name); G(70, name.StartsWith("*D") ? 1 : 0); Pt(10, basePoint); G(3, name); G(1, "");
            foreach (DxfEntity e in entities)
                Entity(e, record, paper);
            G(0, "ENDBLK"); G(5, H()); G(330, record); G(100, "AcDbEntity");
            if (paper)
                G(67, 1);
            G(8, "0"); G(100, "AcDbBlockEnd");
        }

        private void Blocks(List<DxfLayout> layouts)
        {
            Section("BLOCKS");
            // The active paper space keeps its entities in the ENTITIES section, the others in their block.
            foreach (DxfLayout l in layouts)
                Block(_records[l], _records[l], new Point3D(), l.PaperSpace, l.PaperSpace && l != _paper ? Space(l) : new DxfEntity[0]);
            foreach (DxfBlock b in _model.Blocks)
                Block(b.Name, b, b.BasePoint, false, b.Entities);
            foreach (DxfDimension d in _dimensions)
                Block(BlockName(d), d, new Point3D(), false, Geometry(d));
            G(0, "ENDSEC");
        }

        /// <summary>A paper space's entities after its overall viewport (ID 1, the sheet itself).</summary>
        private IEnumerable<DxfEntity> Space(DxfLayout l)
        {
            _viewport = 0;
            Vector2D s = l.PlotPaperSize;
            var sheet = new Point3D(s.X / 2, s.Y / 2, 0);
            return l.Entities.Prepend(new DxfViewport { Center = sheet, Width = s.X, Height = s.Y, ViewCenter = sheet, ViewHeight = s.Y });
        }

        private void Entity(DxfEntity e, string owner, bool paper)
        {
            string type = e switch
            {
                DxfLine => "LINE", DxfCircle => "CIRCLE", DxfPoint => "POINT", DxfSolid => "SOLID", DxfAttributeDefinition => "ATTDEF",
                DxfAttribute => "ATTRIB", DxfText => "TEXT", DxfMText => "MTEXT", DxfLwPolyline => "LWPOLYLINE", DxfHatch => "HATCH",
                DxfInsert => "INSERT", DxfViewport => "VIEWPORT", DxfDimension => "DIMENSION", _ => null
            };
            // Entities of any type outside the switch above are dropped silently in this stub,
            // with no output and no error. The library writes every entity type it models.
            if (type == null)
                return;
            string handle = H(), layer = e.Layer?.Name ?? "0";
            G(0, type); G(5, handle); G(330, owner); G(100, "AcDbEntity");
            if (paper)
                G(67, 1);
            G(8, layer);
            if (e.LineType != null && !e.LineType.Name.Equals("ByLayer", StringComparison.OrdinalIgnoreCase))
                G(6, e.LineType.Name);
            if (!e.Color.Color.IsByLayer)
                G(62, e.Color.Color.ColorIndex);
            if (e.LineTypeScale != 1)
                G(48, e.LineTypeScale);
            switch (e)
            {
                case DxfLine l:
                    G(100, "AcDbLine"); Pt(10, l.Start); Pt(11, l.End);
                    break;
                case DxfCircle c:
                    G(100, "AcDbCircle"); Pt(10, c.Center); G(40, c.Radius);
                    break;
                case DxfPoint p:
                    G(100, "AcDbPoint"); Pt(10, p.Position);
                    break;
                case DxfSolid s:
                    G(100, "AcDbTrace");
                    for (int i = 0; i < 4; i++)
                        Pt(10 + i, s.Points[System.Math.Min(i, s.Points.Count - 1)]);
                    break;
                case DxfText t:
                    G(100, "AcDbText"); Pt(10, t.AlignmentPoint1); G(40, t.Height); G(1, t.Text); Deg(50, t.Rotation); G(72, t.HorizontalAlignment);
                    if (t.AlignmentPoint2.HasValue)
                        Pt(11, t.AlignmentPoint2.Value);
                    if (t is DxfAttributeDefinition d)
                    {
                        G(100, "AcDbAttributeDefinition"); G(3, d.Prompt); G(2, d.Tag); G(70, 0); G(74, t.VerticalAlignment);
                    }
                    else if (t is DxfAttribute a)
                    {
                        G(100, "AcDbAttribute"); G(2, a.TagString); G(70, 0); G(74, t.VerticalAlignment);
                    }
                    else
                    {
                        G(100, "AcDbText"); G(73, t.VerticalAlignment);
                    }
                    break;
                case DxfMText m:
                    G(100, "AcDbMText"); Pt(10, m.InsertionPoint); G(40, m.Height); G(41, m.ReferenceRectangleWidth); G(46, m.ReferenceRectangleHeight);
                    G(71, 1); G(72, 1);
                    string text = Dxf.Escape(m.Text);
                    for (; text.Length > 250; text = text.Substring(250))
                        G(3, text.Substring(0, 250));
                    G(1, text); Deg(50, m.Rotation);
                    break;
                case DxfLwPolyline pl:
                    G(100, "AcDbPolyline"); G(90, pl.Vertices.Count); G(70, pl.Closed ? 1 : 0);
                    foreach (DxfLwPolyline.Vertex v in pl.Vertices)
                    {
                        Pt(10, v.X, v.Y);
                        if (v.Bulge != 0)
                            G(42, v.Bulge);
                    }
                    break;
                case DxfHatch h:
                    Hatch(h);
                    break;
                case DxfInsert ins:
                    G(100, "AcDbBlockReference");
                    if (ins.Attributes.Count > 0)
                        G(66, 1);
                    G(2, ins.Block?.Name ?? ""); Pt(10, ins.InsertionPoint); G(41, ins.ScaleFactor.X); G(42, ins.ScaleFactor.Y); G(43, ins.ScaleFactor.Z); Deg(50, ins.Rotation);
                    foreach (DxfAttribute a in ins.Attributes)
                        Entity(a, handle, paper);
                    if (ins.Attributes.Count > 0)
                    {
                        G(0, "SEQEND"); G(5, H()); G(330, handle); G(100, "AcDbEntity");
                        if (paper)
                            G(67, 1);
                        G(8, layer);
                    }
                    break;
                case DxfViewport vp:
                    int id = ++_viewport;
                    G(100, "AcDbViewport"); Pt(10, vp.Center); G(40, vp.Width); G(41, vp.Height); G(68, id); G(69, id);
                    Pt(12, vp.ViewCenter.X, vp.ViewCenter.Y); Pt(13, 0, 0); Pt(14, 10, 10); Pt(15, 10, 10); Pt(16, new Point3D(0, 0, 1)); Pt(17, new Point3D());
                    G(42, 50.0); G(43, 0.0); G(44, 0.0); G(45, vp.ViewHeight); G(50, 0.0); G(51, 0.0); G(72, 1000); G(90, 32864); G(1, ""); G(281, 0);
                    break;
                case DxfDimension dim:
                    Dimension(dim);
                    break;
            }
        }

        private void Dimension(DxfDimension d)
        {
            (int type, Point3D definition) = d switch
            {
                DxfDimension.Linear l => (0, l.DimensionLineLocation),
                DxfDimension.Aligned a => (1, a.DimensionLineLocation),
                DxfDimension.Diametric r => (3, r.ArcLineIntersectionPoint2),
                DxfDimension.Ordinate o => (o.ShowX ? 70 : 6, o.UcsOrigin),
                _ => (1, new Point3D())
            };
            G(100, "AcDbDimension"); G(2, BlockName(d)); Pt(10, definition); G(70, type | 32);
            if (!string.IsNullOrEmpty(d.Text))
                G(1, d.Text);
            G(3, d.DimensionStyle?.Name ?? "STANDARD");
            switch (d)
            {
                case DxfDimension.Aligned a:
                    G(100, "AcDbAlignedDimension"); Pt(13, a.ExtensionLine1StartPoint); Pt(14, a.ExtensionLine2StartPoint);
                    if (a is DxfDimension.Linear l)
                    {
                        Deg(50, l.Rotation); G(100, "AcDbRotatedDimension");
                    }
                    break;
                case DxfDimension.Diametric r:
                    G(100, "AcDbDiametricDimension"); Pt(15, r.ArcLineIntersectionPoint1); G(40, r.LeaderLength);
                    break;
                case DxfDimension.Ordinate o:
                    G(100, "AcDbOrdinateDimension"); Pt(13, o.FeaturePosition); Pt(14, o.LeaderEndPoint);
                    break;
            }
            // Overrides go in the ACAD DSTYLE extended data as (variable code, value) pairs.
            var values = d.DimensionStyleOverrides.Values;
            if (values.Count == 0)
                return;
            G(1001, "ACAD"); G(1000, "DSTYLE"); G(1002, "{");
            foreach (var v in Dxf.DimVars.Where(v => values.ContainsKey(v.Property)))
            {
                G(1070, v.Code); G(values[v.Property] is double ? 1040 : 1070, values[v.Property]);
            }
            G(1002, "}");
        }

        private string BlockName(object dimension) => "*D" + (_dimensions.IndexOf((DxfDimension)dimension) + 1);

        /// <summary>The dimension's geometry block, which CAD programs show: a plain picture of lines,
        /// arrowheads and the measured text, scaled by the style and its overrides.</summary>
        private static IEnumerable<DxfEntity> Geometry(DxfDimension d)
        {
            var o = d.DimensionStyleOverrides;
            double arrow = o.ArrowSize * o.ScaleFactor, height = o.TextHeight * o.ScaleFactor;
            var list = new List<DxfEntity>();
            Vector3D Unit(Vector3D v) => v * (1 / System.Math.Max(v.GetLength(), 1e-9));
            double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y;
            void Line(Point3D a, Point3D b) => list.Add(new DxfLine { Start = a, End = b });
            void Arrow(Point3D tip, Point3D from)
            {
                Vector3D u = Unit(tip - from), n = new Vector3D(-u.Y, u.X, 0) * (arrow / 6);
                var s = new DxfSolid();
                s.Points.AddRange(new[] { tip, tip + u * -arrow + n, tip + u * -arrow + n * -1 });
                list.Add(s);
            }
            void Text(Point3D at, double value, Vector3D u, string prefix = "")
            {
                string measured = prefix + System.Math.Round(System.Math.Abs(value), 2).ToString("0.##", Dxf.Inv);
                at = at + new Vector3D(-u.Y, u.X, 0) * (height / 2);
                list.Add(new DxfText
                {
                    Text = string.IsNullOrEmpty(d.Text) ? measured : d.Text.Replace("<>", measured), AlignmentPoint1 = at, AlignmentPoint2 = at, Height = height,
                    Rotation = System.Math.Atan2(u.Y, u.X), HorizontalAlignment = TextHorizontalAlignment.Center, VerticalAlignment = TextVerticalAlignment.Bottom
                });
            }
            switch (d)
            {
                case DxfDimension.Aligned a:
                    Point3D p1 = a.ExtensionLine1StartPoint, p2 = a.ExtensionLine2StartPoint, at = a.DimensionLineLocation;
                    Vector3D u = a is DxfDimension.Linear l ? new Vector3D(System.Math.Cos(l.Rotation), System.Math.Sin(l.Rotation), 0) : Unit(p2 - p1);
                    Point3D f1 = at + u * Dot(p1 - at, u), f2 = at + u * Dot(p2 - at, u);
                    Line(p1, f1); Line(p2, f2); Line(f1, f2); Arrow(f1, f2); Arrow(f2, f1);
                    Text(f1 + (f2 - f1) * 0.5, Dot(p2 - p1, u), u);
                    break;
                case DxfDimension.Diametric r:
                    Line(r.ArcLineIntersectionPoint1, r.ArcLineIntersectionPoint2);
                    Arrow(r.ArcLineIntersectionPoint1, r.ArcLineIntersectionPoint2); Arrow(r.ArcLineIntersectionPoint2, r.ArcLineIntersectionPoint1);
                    Vector3D diameter = r.ArcLineIntersectionPoint2 - r.ArcLineIntersectionPoint1;
                    Text(r.ArcLineIntersectionPoint1 + diameter * 0.5, diameter.GetLength(), Unit(diameter), "%%c");
                    break;
                case DxfDimension.Ordinate od:
                    Line(od.FeaturePosition, od.LeaderEndPoint);
                    Vector3D offset = od.FeaturePosition - od.UcsOrigin;
                    Text(od.LeaderEndPoint, od.ShowX ? offset.X : offset.Y, Unit(od.LeaderEndPoint - od.FeaturePosition));
                    break;
            }
            return list;
        }

        private void Hatch(DxfHatch h)
        {
            bool solid = h.Pattern == null || h.Pattern.Lines.Count == 0;
            G(100, "AcDbHatch"); Pt(10, new Point3D()); Pt(210, new Point3D(0, 0, 1)); G(2, solid ? "SOLID" : h.Pattern.Name);
            G(70, solid ? 1 : 0); G(71, 0); G(91, h.BoundaryPaths.Count);
            foreach (DxfHatch.BoundaryPath b in h.BoundaryPaths)
            {
                var pl = b.PolylineData ?? new DxfHatch.BoundaryPath.Polyline();
                bool bulges = pl.Vertices.Any(v => v.Bulge != 0);
                G(92, (int)(b.Type | BoundaryPathType.Polyline)); G(72, bulges); G(73, pl.Closed); G(93, pl.Vertices.Count);
                foreach (var v in pl.Vertices)
                {
                    Pt(10, v.X, v.Y);
                    if (bulges)
                        G(42, v.Bulge);
                }
                G(97, 0);
            }
            G(75, 0); G(76, solid ? 1 : 0);
            if (!solid)
            {
                DxfPattern.Line first = h.Pattern.Lines[0];
                Deg(52, first.Angle); G(41, System.Math.Sqrt(first.Offset.X * first.Offset.X + first.Offset.Y * first.Offset.Y)); G(77, 0);
                G(78, h.Pattern.Lines.Count);
                foreach (DxfPattern.Line l in h.Pattern.Lines)
                {
                    Deg(53, l.Angle); G(43, l.BasePoint.X); G(44, l.BasePoint.Y); G(45, l.Offset.X); G(46, l.Offset.Y); G(79, 0);
                }
            }
            G(98, 0);
        }

        private void Dictionary(string handle, string owner, params (string Name, string Handle)[] entries)
        {
            G(0, "DICTIONARY"); G(5, handle); G(330, owner); G(100, "AcDbDictionary"); G(281, 1);
            foreach (var e in entries)
            {
                G(3, e.Name); G(350, e.Handle);
            }
        }

        private void Objects(List<DxfLayout> layouts)
        {
            Section("OBJECTS");
            string root = H(), groups = H(), dictionary = H();
            Dictionary(root, "0", ("ACAD_GROUP", groups), ("ACAD_LAYOUT", dictionary));
            Dictionary(groups, root);
            Dictionary(dictionary, root, layouts.Select(l => (l.Name, H(l))).ToArray());
            int tab = 0;
            foreach (DxfLayout l in layouts)
            {
                Vector2D s = l.PlotPaperSize;
                G(0, "LAYOUT"); G(5, H(l)); G(330, dictionary); G(100, "AcDbPlotSettings"); G(1, ""); G(2, ""); G(4, ""); G(6, "");
                foreach (int code in new[] { 40, 41, 42, 43 })
                    G(code, 0.0);
                G(44, s.X); G(45, s.Y);
                foreach (int code in new[] { 46, 47, 48, 49, 140, 141 })
                    G(code, 0.0);
                G(142, 1.0); G(143, 1.0); G(70, 688); G(72, 1); G(73, 0); G(74, 5); G(7, ""); G(75, 16); G(147, 1.0); G(148, 0.0); G(149, 0.0);
                G(100, "AcDbLayout"); G(1, l.Name); G(70, 1); G(71, tab++); Pt(10, 0, 0); Pt(11, s.X, s.Y); Pt(12, new Point3D());
                Pt(14, new Point3D()); Pt(15, new Point3D(s.X, s.Y, 0)); G(146, 0.0); Pt(13, l.Ucs.Origin); Pt(16, new Point3D(l.Ucs.XAxis));
                Pt(17, new Point3D(l.Ucs.YAxis)); G(76, 1); G(330, H(_records[l]));
            }
            G(0, "ENDSEC");
        }
    }
}
