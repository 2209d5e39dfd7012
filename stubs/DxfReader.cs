// Stand-in for the DXF reader of the outside CAD library, which no registry serves.
// Reads an ASCII DXF such as DxfWriter writes back into a model: header, layers, line types,
// dimension styles, blocks, model- and paper-space entities and the paper-space layouts.
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.IO
{
    public static class DxfReader
    {
        public static DxfModel Read(Stream stream)
        {
            var model = new DxfModel();
            // Entities of the model and paper space blocks, by block name; the names of the block records, by handle.
            var spaces = new Dictionary<string, DxfEntityCollection>(StringComparer.OrdinalIgnoreCase) { ["*Model_Space"] = model.Entities };
            var records = new Dictionary<string, string>();
            var layouts = new List<DxfRecord>();
            DxfRecord header = null;
            DxfEntityCollection target = null;
            DxfInsert insert = null;
            DxfEntityCollection Space(string name) => spaces.TryGetValue(name, out var s) ? s : spaces[name] = new DxfEntityCollection();

            foreach (DxfRecord r in Records(stream))
            {
                switch (r.Type)
                {
                    case "SECTION":
                        header = r.Pairs.Find(p => p.Key == 2).Value == "HEADER" ? r : header;
                        break;
                    case "LAYER":
                        DxfLayer layer = Dxf.Layer(model, r.S(2));
                        layer.Enabled = r.I(62, 7) >= 0;
                        layer.Color = Color.CreateFromColorIndex((short)System.Math.Abs(r.I(62, 7)));
                        layer.LineTypeName = r.S(6, "Continuous");
                        break;
                    case "LTYPE":
                        if (!model.LineTypes.Contains(r.S(2)))
                            model.LineTypes.Add(new DxfLineType(r.S(2), r.Pairs.Where(p => p.Key == 49).Select(p => Dxf.Num(p.Value)).ToArray()));
                        model.LineTypes[r.S(2)].Description = r.S(3);
                        break;
                    case "DIMSTYLE":
                        if (!model.DimensionStyles.Contains(r.S(2)))
                            model.DimensionStyles.Add(new DxfDimensionStyle(r.S(2)));
                        foreach (var v in Dxf.DimVars.Where(v => r.Has(v.Code)))
                            Dxf.Set(model.DimensionStyles[r.S(2)], v.Property, r.S(v.Code));
                        break;
                    case "BLOCK_RECORD":
                        records[r.S(5)] = r.S(2);
                        if (!r.S(2).StartsWith("*"))
                            Block(model, r.S(2));
                        break;
                    case "LAYOUT":
                        layouts.Add(r);
                        break;
                    case "BLOCK":
                        if (r.S(2).StartsWith("*"))
                            target = Space(r.S(2));
                        else
                        {
                            DxfBlock block = Block(model, r.S(2));
                            block.BasePoint = r.P(10);
                            target = block.Entities;
                        }
                        break;
                    default:
                        DxfEntity e = Entity(r, model);
                        if (e is DxfAttribute a && insert != null)
                            insert.Attributes.Add(a);
                        else
                        {
                            insert = e as DxfInsert;
                            if (e != null)
                                (target ?? Space(r.I(67) == 1 ? "*Paper_Space" : "*Model_Space")).Add(e);
                        }
                        target = r.Type == "ENDBLK" ? null : target;
                        break;
                }
            }

            foreach (DxfRecord r in layouts.OrderBy(l => l.I(71)))
            {
                if (r.S(1) == model.ModelLayout.Name)
                    continue;
                var layout = new DxfLayout
                {
                    Name = r.S(1),
                    PaperSpace = true,
                    PlotPaperSize = new Vector2D(r.D(44), r.D(45)),
                    Ucs = new DxfUcs { Origin = r.P(13), XAxis = r.V(16), YAxis = r.V(17) }
                };
                string space = records.TryGetValue(r.S(330), out string name) ? name : "";
                layout.Entities.AddRange(Space(space));
                model.Layouts.Add(layout);
                if (space.Equals("*Paper_Space", StringComparison.OrdinalIgnoreCase))
                    model.ActiveLayout = layout;
            }

            // The header goes last: its current layer, line type and dimension style name table entries.
            var vars = new Dictionary<string, DxfRecord>();
            DxfRecord current = new DxfRecord();
            foreach (var p in header?.Pairs ?? current.Pairs)
            {
                if (p.Key == 9)
                    vars[p.Value] = current = new DxfRecord();
                else
                    current.Pairs.Add(p);
            }
            foreach (var v in Dxf.HeaderVars.Where(v => v.Set != null && vars.ContainsKey(v.Name)))
                v.Set(model, vars[v.Name]);
            foreach (var v in Dxf.DimVars.Where(v => vars.ContainsKey(v.Name)))
                Dxf.Set(model.Header.DimensionStyleOverrides, v.Property, vars[v.Name].S(v.Code));
            if (model.Header.ShowModelSpace || model.ActiveLayout == null)
                model.ActiveLayout = model.ModelLayout;
            return model;
        }

        private static List<DxfRecord> Records(Stream stream)
        {
            var list = new List<DxfRecord>();
            var reader = new StreamReader(stream, System.Text.Encoding.Latin1);
            for (string code = reader.ReadLine(); code != null; code = reader.ReadLine())
            {
                string value = reader.ReadLine() ?? "";
                int c = int.Parse(code.Trim());
                if (c == 0)
                    list.Add(new DxfRecord { Type = value.Trim() });
                else if (list.Count > 0)
                    list[^1].Pairs.Add(new KeyValuePair<int, string>(c, value));
            }
            return list;
        }

        private static double Rad(double degrees) => degrees * System.Math.PI / 180;

        private static DxfBlock Block(DxfModel m, string name)
        {
            if (!m.Blocks.Contains(name))
                m.Blocks.Add(new DxfBlock(name));
            return m.Blocks[name];
        }

        private static DxfEntity Entity(DxfRecord r, DxfModel m)
        {
            DxfEntity e;
            switch (r.Type)
            {
                case "LINE":
                    e = new DxfLine { Start = r.P(10), End = r.P(11) };
                    break;
                case "CIRCLE":
                    e = new DxfCircle { Center = r.P(10), Radius = r.D(40) };
                    break;
                case "POINT":
                    e = new DxfPoint { Position = r.P(10) };
                    break;
                case "SOLID":
                    var solid = new DxfSolid();
                    solid.Points.AddRange(new[] { r.P(10), r.P(11), r.P(12), r.P(13) });
                    e = solid;
                    break;
                case "TEXT":
                case "ATTDEF":
                case "ATTRIB":
                    DxfText t = r.Type == "TEXT" ? new DxfText() : r.Type == "ATTDEF" ? new DxfAttributeDefinition { Tag = r.S(2), Prompt = r.S(3) } : new DxfAttribute { TagString = r.S(2) };
                    t.AlignmentPoint1 = r.P(10);
                    t.AlignmentPoint2 = r.Has(11) ? r.P(11) : null;
                    t.Height = r.D(40);
                    t.Text = r.S(1);
                    t.Rotation = Rad(r.D(50));
                    t.HorizontalAlignment = (TextHorizontalAlignment)r.I(72);
                    t.VerticalAlignment = (TextVerticalAlignment)r.I(r.Type == "TEXT" ? 73 : 74);
                    e = t;
                    break;
                case "MTEXT":
                    e = new DxfMText
                    {
                        InsertionPoint = r.P(10), Height = r.D(40), ReferenceRectangleWidth = r.D(41), ReferenceRectangleHeight = r.D(46), Rotation = Rad(r.D(50)),
                        Text = Dxf.Unescape(string.Concat(r.Pairs.Where(p => p.Key == 3 || p.Key == 1).Select(p => p.Value)))
                    };
                    break;
                case "LWPOLYLINE":
                    var pl = new DxfLwPolyline { Closed = (r.I(70) & 1) != 0 };
                    foreach (var p in r.Pairs.Where(p => p.Key == 10 || p.Key == 20 || p.Key == 42))
                    {
                        if (p.Key == 10)
                            pl.Vertices.Add(new DxfLwPolyline.Vertex { X = Dxf.Num(p.Value) });
                        else if (p.Key == 20)
                            pl.Vertices[^1].Y = Dxf.Num(p.Value);
                        else
                            pl.Vertices[^1].Bulge = Dxf.Num(p.Value);
                    }
                    e = pl;
                    break;
                case "HATCH":
                    // This stub reads every boundary path as a polyline, whatever its type flags
                    // say. The library also reads edge-defined paths made of lines, arcs and
                    // ellipses.
                    e = Hatch(r);
                    break;
                case "INSERT":
                    e = new DxfInsert { Block = Block(m, r.S(2)), InsertionPoint = r.P(10), ScaleFactor = new Vector3D(r.D(41, 1), r.D(42, 1), r.D(43, 1)), Rotation = Rad(r.D(50)) };
                    break;
                case "VIEWPORT" when r.I(69) != 1:
                    e = new DxfViewport { Center = r.P(10), Width = r.D(40), Height = r.D(41), ViewCenter = r.P(12), ViewHeight = r.D(45) };
                    break;
                case "DIMENSION":
                    e = Dimension(r, m);
                    break;
                // Any other entity type, such as arcs, ellipses, splines and old-style POLYLINE
                // entities, gives null here and is left out of the model. The library reads these
                // into their own entity classes.
                default:
                    return null;
            }
            e.Layer = Dxf.Layer(m, r.S(8, "0"));
            e.Color = EntityColor.CreateFrom(Color.CreateFromColorIndex((short)r.I(62, 256)));
            e.LineType = m.LineTypes.Contains(r.S(6, "ByLayer")) ? m.LineTypes[r.S(6, "ByLayer")] : null;
            e.LineTypeScale = r.D(48, 1);
            return e;
        }

        private static DxfHatch Hatch(DxfRecord r)
        {
            var h = new DxfHatch { Pattern = new DxfPattern { Name = r.S(2) } };
            DxfHatch.BoundaryPath.Polyline pl = null;
            DxfPattern.Line line = null;
            foreach (var p in r.Pairs)
            {
                switch (p.Key)
                {
                    case 92:
                        h.BoundaryPaths.Add(new DxfHatch.BoundaryPath { Type = (BoundaryPathType)(int)Dxf.Num(p.Value), PolylineData = pl = new DxfHatch.BoundaryPath.Polyline() });
                        break;
                    case 73 when pl != null:
                        pl.Closed = Dxf.Num(p.Value) != 0;
                        break;
                    case 10 when pl != null:
                        pl.Vertices.Add(new DxfHatch.BoundaryPath.Polyline.Vertex { X = Dxf.Num(p.Value) });
                        break;
                    case 20 when pl != null:
                        pl.Vertices[^1].Y = Dxf.Num(p.Value);
                        break;
                    case 42 when pl != null:
                        pl.Vertices[^1].Bulge = Dxf.Num(p.Value);
                        break;
                    case 75:
                        pl = null;
                        break;
                    case 53:
                        h.Pattern.Lines.Add(line = new DxfPattern.Line { Angle = Rad(Dxf.Num(p.Value)) });
                        break;
                    case 43:
                        line.BasePoint = new Vector2D(Dxf.Num(p.Value), 0);
                        break;
                    case 44:
                        line.BasePoint = new Vector2D(line.BasePoint.X, Dxf.Num(p.Value));
                        break;
                    case 45:
                        line.Offset = new Vector2D(Dxf.Num(p.Value), 0);
                        break;
                    case 46:
                        line.Offset = new Vector2D(line.Offset.X, Dxf.Num(p.Value));
                        break;
                }
            }
            return h;
        }

        private static DxfDimension Dimension(DxfRecord r, DxfModel m)
        {
            DxfDimensionStyle style = m.DimensionStyles.Contains(r.S(3)) ? m.DimensionStyles[r.S(3)] : m.CurrentDimensionStyle;
            int type = r.I(70);
            // Only linear, diametric and ordinate types get their own class in this stub; angular
            // and radial dimensions fall through to Aligned. The library has separate classes for
            // those types.
            DxfDimension d = (type & 7) switch
            {
                0 => new DxfDimension.Linear(style) { Rotation = Rad(r.D(50)) },
                3 => new DxfDimension.Diametric(style) { ArcLineIntersectionPoint1 = r.P(15), ArcLineIntersectionPoint2 = r.P(10), LeaderLength = r.D(40) },
                6 => new DxfDimension.Ordinate(style) { ShowX = (type & 64) != 0, UcsOrigin = r.P(10), FeaturePosition = r.P(13), LeaderEndPoint = r.P(14) },
                _ => new DxfDimension.Aligned(style)
            };
            if (d is DxfDimension.Aligned a)
            {
                a.DimensionLineLocation = r.P(10);
                a.ExtensionLine1StartPoint = r.P(13);
                a.ExtensionLine2StartPoint = r.P(14);
            }
            d.Text = r.S(1);
            // Overrides: the ACAD DSTYLE extended data, (variable code, value) pairs between { and }.
            int i = r.Pairs.FindIndex(p => p.Key == 1000 && p.Value == "DSTYLE");
            for (int j = i + 2; i >= 0 && j + 1 < r.Pairs.Count && r.Pairs[j].Key == 1070; j += 2)
            {
                var v = Array.Find(Dxf.DimVars, x => x.Code == (int)Dxf.Num(r.Pairs[j].Value));
                if (v.Property != null)
                    Dxf.Set(d.DimensionStyleOverrides, v.Property, r.Pairs[j + 1].Value);
            }
            return d;
        }
    }
}
