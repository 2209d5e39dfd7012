// Stand-in for the WW.Cad.Model part of the outside CAD library, which no registry serves.
// Written from the project's call sites: the drawing model with its header, tables and layouts.
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;

namespace WW.Cad.Model
{
    public enum DxfVersion
    {
        AutoCad2013
    }

    /// <summary>DIMZIN values.</summary>
    public enum ZeroHandling
    {
        SuppressZeroFeetAndInches = 0,
        ShowZeroFeetAndInches = 1,
        ShowZeroFeetSuppressZeroInches = 2,
        SuppressZeroFeetShowZeroInches = 3,
        SuppressDecimalLeadingZeroes = 4,
        SuppressDecimalTrailingZeroes = 8,
        SuppressDecimalLeadingAndTrailingZeroes = 12
    }

    /// <summary>PDMODE values.</summary>
    public enum PointDisplayMode
    {
        Dot = 0,
        None = 1,
        Plus = 2,
        Cross = 3,
        ShortLine = 4
    }

    /// <summary>DIMTAD values.</summary>
    public enum DimensionTextVerticalAlignment
    {
        Centered = 0,
        Above = 1,
        Outside = 2,
        Jis = 3,
        Below = 4
    }

    /// <summary>An ACI colour index: 0 is ByBlock, 256 is ByLayer.</summary>
    public struct Color
    {
        public short ColorIndex { get; }

        private Color(short index) { ColorIndex = index; }

        public static Color ByLayer => new Color(256);
        public static Color ByBlock => new Color(0);

        public static Color CreateFromColorIndex(short colorIndex) => new Color(colorIndex);

        public bool IsByLayer => ColorIndex == 256;
    }

    public class TransformConfig
    {
        public bool TreatAttributesAsPartOfInsert { get; set; }
    }

    public class DxfHeader
    {
        public Color CurrentEntityColor { get; set; } = Color.ByLayer;
        public DxfLayer CurrentLayer { get; set; }
        public DxfLineType CurrentEntityLineType { get; set; }
        public double CurrentEntityLinetypeScale { get; set; } = 1.0;
        public DxfDimensionStyleOverrides DimensionStyleOverrides { get; } = new DxfDimensionStyleOverrides(new DxfDimensionStyle("STANDARD"));
        public bool ShowModelSpace { get; set; } = true;
        public DxfUcs Ucs { get; set; } = new DxfUcs();
        public double LineTypeScale { get; set; } = 1.0;
        public PointDisplayMode PointDisplayMode { get; set; }
        public double PointDisplaySize { get; set; }
    }

    public class DxfModel
    {
        public DxfHeader Header { get; } = new DxfHeader();
        public DxfLayerCollection Layers { get; } = new DxfLayerCollection();
        public DxfLineTypeCollection LineTypes { get; } = new DxfLineTypeCollection();
        public DxfBlockCollection Blocks { get; } = new DxfBlockCollection();
        public DxfDimensionStyleCollection DimensionStyles { get; } = new DxfDimensionStyleCollection();
        public DxfLayoutCollection Layouts { get; } = new DxfLayoutCollection();
        public DxfLayout ModelLayout { get; set; }
        public DxfLayout ActiveLayout { get; set; }

        public DxfDimensionStyle CurrentDimensionStyle { get; set; }

        /// <summary>The model-space entities.</summary>
        public DxfEntityCollection Entities => ModelLayout.Entities;

        /// <summary>A model with layer 0, the ByLayer, ByBlock and Continuous line types, the STANDARD
        /// dimension style and the model layout.</summary>
        public DxfModel()
        {
            Layers.Add(new DxfLayer("0"));
            LineTypes.Add(new DxfLineType("ByLayer"));
            LineTypes.Add(new DxfLineType("ByBlock"));
            LineTypes.Add(new DxfLineType("Continuous"));
            DimensionStyles.Add(new DxfDimensionStyle("STANDARD"));
            ModelLayout = new DxfLayout { Name = "Model", PaperSpace = false };
            Layouts.Add(ModelLayout);
            Header.CurrentLayer = Layers["0"];
            Header.CurrentEntityLineType = LineTypes["ByLayer"];
            CurrentDimensionStyle = DimensionStyles["STANDARD"];
        }

        /// <summary>
        /// The version argument is ignored in this stub, so the model is the same as one from the
        /// parameterless constructor and keeps no record of the version, unlike the library, whose
        /// constructor stores the given version in the model's header.
        /// </summary>
        public DxfModel(DxfVersion version) : this()
        {
        }
    }
}
