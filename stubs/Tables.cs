// Stand-in for the WW.Cad.Model.Tables part of the outside CAD library, which no registry serves.
// Written from the project's call sites: UCS, layers, line types, blocks and dimension styles, kept in
// collections keyed by name (case-insensitive).
using System.Collections.ObjectModel;
using WW.Cad.Model.Entities;
using WW.Math;

namespace WW.Cad.Model.Tables
{
    /// <summary>A table keyed by name, ignoring case, that keeps its insertion order.</summary>
    public class DxfNamedCollection<T> : KeyedCollection<string, T>
    {
        private readonly Func<T, string> _name;

        public DxfNamedCollection(Func<T, string> name) : base(StringComparer.OrdinalIgnoreCase)
        {
            _name = name;
        }

        protected override string GetKeyForItem(T item) => _name(item);
    }

    public class DxfUcs
    {
        public string Name { get; set; }
        public Point3D Origin { get; set; }
        public Vector3D XAxis { get; set; } = new Vector3D(1, 0, 0);
        public Vector3D YAxis { get; set; } = new Vector3D(0, 1, 0);
    }

    public class DxfLayer
    {
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public Color Color { get; set; } = Color.CreateFromColorIndex(7);
        public string LineTypeName { get; set; } = "Continuous";

        public DxfLayer(string name) { Name = name; }
    }

    public class DxfLayerCollection : DxfNamedCollection<DxfLayer>
    {
        public DxfLayerCollection() : base(l => l.Name) { }
    }

    public class DxfLineType
    {
        public string Name { get; set; }
        public string Description { get; set; } = string.Empty;

        /// <summary>Dash lengths: positive is a dash, negative a gap, 0 a dot.</summary>
        public double[] Elements { get; }

        public DxfLineType(string name, params double[] elements)
        {
            Name = name;
            Elements = elements ?? new double[0];
        }
    }

    public class DxfLineTypeCollection : DxfNamedCollection<DxfLineType>
    {
        public DxfLineTypeCollection() : base(l => l.Name) { }
    }

    public class DxfBlock
    {
        public string Name { get; set; }
        public Point3D BasePoint { get; set; }
        public DxfEntityCollection Entities { get; } = new DxfEntityCollection();

        public DxfBlock(string name) { Name = name; }
    }

    public class DxfBlockCollection : DxfNamedCollection<DxfBlock>
    {
        public DxfBlockCollection() : base(b => b.Name) { }
    }

    public class DxfDimensionStyle
    {
        public string Name { get; set; }
        public double TextHeight { get; set; } = 2.5;
        public double ScaleFactor { get; set; } = 1.0;
        public double ArrowSize { get; set; } = 2.5;
        public double TickSize { get; set; }
        public bool TextInsideExtensions { get; set; }
        public double DimensionLineExtension { get; set; }
        public double Rounding { get; set; }
        public ZeroHandling ZeroHandling { get; set; } = ZeroHandling.SuppressDecimalTrailingZeroes;
        public bool GenerateTolerances { get; set; }
        public short ToleranceDecimalPlaces { get; set; } = 2;
        public double ToleranceScaleFactor { get; set; } = 1.0;
        public double MinusTolerance { get; set; }
        public double PlusTolerance { get; set; }
        public DimensionTextVerticalAlignment TextVerticalAlignment { get; set; } = DimensionTextVerticalAlignment.Above;
        public bool TextOutsideHorizontal { get; set; } = true;
        public bool TextInsideHorizontal { get; set; } = true;

        public DxfDimensionStyle(string name) { Name = name; }
    }

    public class DxfDimensionStyleCollection : DxfNamedCollection<DxfDimensionStyle>
    {
        public DxfDimensionStyleCollection() : base(s => s.Name) { }
    }

    /// <summary>Dimension variables that override a style. A value never set reads as the style's
    /// own; <see cref="Values"/> holds only those that were set, by property name.</summary>
    public class DxfDimensionStyleOverrides
    {
        private readonly DxfDimensionStyle _style;

        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public DxfDimensionStyleOverrides(DxfDimensionStyle style) { _style = style; }

        private T Get<T>(string name, T styleValue) => Values.TryGetValue(name, out object v) ? (T)v : styleValue;

        public double TextHeight { get => Get(nameof(TextHeight), _style.TextHeight); set => Values[nameof(TextHeight)] = value; }
        public double ScaleFactor { get => Get(nameof(ScaleFactor), _style.ScaleFactor); set => Values[nameof(ScaleFactor)] = value; }
        public double ArrowSize { get => Get(nameof(ArrowSize), _style.ArrowSize); set => Values[nameof(ArrowSize)] = value; }
        public double TickSize { get => Get(nameof(TickSize), _style.TickSize); set => Values[nameof(TickSize)] = value; }
        public bool TextInsideExtensions { get => Get(nameof(TextInsideExtensions), _style.TextInsideExtensions); set => Values[nameof(TextInsideExtensions)] = value; }
        public double DimensionLineExtension { get => Get(nameof(DimensionLineExtension), _style.DimensionLineExtension); set => Values[nameof(DimensionLineExtension)] = value; }
        public double Rounding { get => Get(nameof(Rounding), _style.Rounding); set => Values[nameof(Rounding)] = value; }
        public ZeroHandling ZeroHandling { get => Get(nameof(ZeroHandling), _style.ZeroHandling); set => Values[nameof(ZeroHandling)] = value; }
        public bool GenerateTolerances { get => Get(nameof(GenerateTolerances), _style.GenerateTolerances); set => Values[nameof(GenerateTolerances)] = value; }
        public short ToleranceDecimalPlaces { get => Get(nameof(ToleranceDecimalPlaces), _style.ToleranceDecimalPlaces); set => Values[nameof(ToleranceDecimalPlaces)] = value; }
        public double ToleranceScaleFactor { get => Get(nameof(ToleranceScaleFactor), _style.ToleranceScaleFactor); set => Values[nameof(ToleranceScaleFactor)] = value; }
        public double MinusTolerance { get => Get(nameof(MinusTolerance), _style.MinusTolerance); set => Values[nameof(MinusTolerance)] = value; }
        public double PlusTolerance { get => Get(nameof(PlusTolerance), _style.PlusTolerance); set => Values[nameof(PlusTolerance)] = value; }
        public DimensionTextVerticalAlignment TextVerticalAlignment { get => Get(nameof(TextVerticalAlignment), _style.TextVerticalAlignment); set => Values[nameof(TextVerticalAlignment)] = value; }
        public bool TextOutsideHorizontal { get => Get(nameof(TextOutsideHorizontal), _style.TextOutsideHorizontal); set => Values[nameof(TextOutsideHorizontal)] = value; }
        public bool TextInsideHorizontal { get => Get(nameof(TextInsideHorizontal), _style.TextInsideHorizontal); set => Values[nameof(TextInsideHorizontal)] = value; }
    }
}
