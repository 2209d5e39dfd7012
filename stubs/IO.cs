// Stand-in for the DXF/DWG reading and writing of the outside CAD library, which no registry serves.
// This file holds what DxfWriter.cs and DxfReader.cs share (header and dimension variables, group
// records) and the DWG writer stand-in.
using System.Globalization;
using System.Text.RegularExpressions;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.IO
{
    /// <summary>STAND-IN, NOT DWG: writing the binary DWG format is out of reach, so this writes the
    /// model as the ASCII DXF that <see cref="DxfWriter"/> writes, whatever the file is called.</summary>
    public class DwgWriter
    {
        private readonly Stream _stream;
        private readonly DxfModel _model;

        public DwgWriter(Stream stream, DxfModel model) { _stream = stream; _model = model; }
        public bool AutoCloseStream { get; set; }
        public void Write() => new DxfWriter(_stream, _model, false) { AutoCloseStream = AutoCloseStream }.Write();
    }

    /// <summary>One DXF object: its type (group 0) and the group code/value pairs up to the next group 0.</summary>
    internal class DxfRecord
    {
        public string Type;
        public List<KeyValuePair<int, string>> Pairs = new List<KeyValuePair<int, string>>();

        public bool Has(int code) => Pairs.Exists(p => p.Key == code);

        /// <summary>The last value of the code (later subclasses repeat some codes), unescaped.</summary>
        public string S(int code, string missing = "")
        {
            int i = Pairs.FindLastIndex(p => p.Key == code);
            return i < 0 ? missing : Dxf.Unescape(Pairs[i].Value);
        }

        public double D(int code, double missing = 0) => Has(code) ? Dxf.Num(S(code)) : missing;
        public int I(int code, int missing = 0) => (int)D(code, missing);
        public Point3D P(int code) => new Point3D(D(code), D(code + 10), D(code + 20));
        public Vector3D V(int code) => new Vector3D(D(code), D(code + 10), D(code + 20));
    }

    internal static class Dxf
    {
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static double Num(string s) => double.Parse(s, NumberStyles.Float, Inv);

        /// <summary>R2000 files are in the code page ($DWGCODEPAGE ANSI_1252, read and written as Latin-1,
        /// which it matches in these ranges); other characters become \U+XXXX.</summary>
        public static string Escape(string s) => Regex.Replace(s ?? "", @"[^\x20-\x7E\xA0-\xFF]", m => $"\\U+{(int)m.Value[0]:X4}");

        public static string Unescape(string s) => Regex.Replace(s, @"\\U\+([0-9A-Fa-f]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());

        public static string Format(object v) => v switch
        {
            double d => d.ToString("0.##########", Inv),
            bool b => b ? "1" : "0",
            Enum e => Convert.ToInt32(e).ToString(Inv),
            string s => Escape(s),
            _ => Convert.ToString(v, Inv)
        };

        /// <summary>Dimension variables: header name, group code and the property of the style and the overrides.</summary>
        public static readonly (string Name, int Code, string Property)[] DimVars =
        {
            ("$DIMSCALE", 40, "ScaleFactor"), ("$DIMASZ", 41, "ArrowSize"), ("$DIMRND", 45, "Rounding"),
            ("$DIMDLE", 46, "DimensionLineExtension"), ("$DIMTP", 47, "PlusTolerance"), ("$DIMTM", 48, "MinusTolerance"),
            ("$DIMTXT", 140, "TextHeight"), ("$DIMTSZ", 142, "TickSize"), ("$DIMTFAC", 146, "ToleranceScaleFactor"),
            ("$DIMTOL", 71, "GenerateTolerances"), ("$DIMTIH", 73, "TextInsideHorizontal"), ("$DIMTOH", 74, "TextOutsideHorizontal"),
            ("$DIMTAD", 77, "TextVerticalAlignment"), ("$DIMZIN", 78, "ZeroHandling"), ("$DIMTIX", 174, "TextInsideExtensions"),
            ("$DIMTDEC", 272, "ToleranceDecimalPlaces")
        };

        public static object Get(object target, string property) => target.GetType().GetProperty(property)?.GetValue(target);

        public static void Set(object target, string property, string value)
        {
            var pi = target.GetType().GetProperty(property);
            if (pi == null || !pi.CanWrite)
                return;
            Type t = pi.PropertyType;
            pi.SetValue(target, t == typeof(bool) ? Num(value) != 0 : t.IsEnum ? Enum.ToObject(t, (int)Num(value)) : Convert.ChangeType(Num(value), t, Inv));
        }

        public static DxfLayer Layer(DxfModel m, string name)
        {
            if (!m.Layers.Contains(name))
                m.Layers.Add(new DxfLayer(name));
            return m.Layers[name];
        }

        /// <summary>Header variables besides $HANDSEED and the dimension variables: name, group code,
        /// value to write, and how a read value sets the model (null: write only).</summary>
        public static readonly (string Name, int Code, Func<DxfModel, object> Get, Action<DxfModel, DxfRecord> Set)[] HeaderVars =
        {
            ("$ACADVER", 1, m => "AC1015", null),
            ("$DWGCODEPAGE", 3, m => "ANSI_1252", null),
            ("$INSUNITS", 70, m => 4, null),
            ("$MEASUREMENT", 70, m => 1, null),
            ("$CLAYER", 8, m => m.Header.CurrentLayer?.Name ?? "0", (m, r) => m.Header.CurrentLayer = Layer(m, r.S(8))),
            ("$CECOLOR", 62, m => m.Header.CurrentEntityColor.ColorIndex, (m, r) => m.Header.CurrentEntityColor = Color.CreateFromColorIndex((short)r.I(62))),
            ("$CELTYPE", 6, m => m.Header.CurrentEntityLineType?.Name ?? "ByLayer", (m, r) => { if (m.LineTypes.Contains(r.S(6))) m.Header.CurrentEntityLineType = m.LineTypes[r.S(6)]; }),
            ("$CELTSCALE", 40, m => m.Header.CurrentEntityLinetypeScale, (m, r) => m.Header.CurrentEntityLinetypeScale = r.D(40)),
            ("$LTSCALE", 40, m => m.Header.LineTypeScale, (m, r) => m.Header.LineTypeScale = r.D(40)),
            ("$PDMODE", 70, m => m.Header.PointDisplayMode, (m, r) => m.Header.PointDisplayMode = (PointDisplayMode)r.I(70)),
            ("$PDSIZE", 40, m => m.Header.PointDisplaySize, (m, r) => m.Header.PointDisplaySize = r.D(40)),
            ("$TILEMODE", 70, m => m.Header.ShowModelSpace, (m, r) => m.Header.ShowModelSpace = r.I(70) != 0),
            ("$DIMSTYLE", 2, m => m.CurrentDimensionStyle.Name, (m, r) => { if (m.DimensionStyles.Contains(r.S(2))) m.CurrentDimensionStyle = m.DimensionStyles[r.S(2)]; }),
            ("$UCSORG", 10, m => m.Header.Ucs.Origin, (m, r) => m.Header.Ucs.Origin = r.P(10)),
            ("$UCSXDIR", 10, m => m.Header.Ucs.XAxis, (m, r) => m.Header.Ucs.XAxis = r.V(10)),
            ("$UCSYDIR", 10, m => m.Header.Ucs.YAxis, (m, r) => m.Header.Ucs.YAxis = r.V(10))
        };
    }
}
