// Stand-in for the dimension entities of the outside CAD library, which no registry serves.
// Written from the project's call sites: aligned, linear, diametric and ordinate dimensions with
// their points, style, overrides and text.
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public abstract class DxfDimension : DxfEntity
    {
        public DxfDimensionStyle DimensionStyle { get; }
        public DxfDimensionStyleOverrides DimensionStyleOverrides { get; }

        /// <summary>Text override; "&lt;&gt;" stands for the measured value, empty for the value alone.</summary>
        public string Text { get; set; } = string.Empty;

        protected DxfDimension(DxfDimensionStyle dimensionStyle)
        {
            DimensionStyle = dimensionStyle;
            DimensionStyleOverrides = new DxfDimensionStyleOverrides(dimensionStyle);
        }

        public class Aligned : DxfDimension
        {
            public Point3D DimensionLineLocation { get; set; }
            public Point3D ExtensionLine1StartPoint { get; set; }
            public Point3D ExtensionLine2StartPoint { get; set; }

            public Aligned(DxfDimensionStyle dimensionStyle) : base(dimensionStyle) { }

            public override void TransformMe(TransformConfig config, Matrix4D matrix)
            {
                DimensionLineLocation = matrix.Transform(DimensionLineLocation);
                ExtensionLine1StartPoint = matrix.Transform(ExtensionLine1StartPoint);
                ExtensionLine2StartPoint = matrix.Transform(ExtensionLine2StartPoint);
            }
        }

        /// <summary>A dimension measured along Rotation (radians, 0 = horizontal).</summary>
        public class Linear : Aligned
        {
            public double Rotation { get; set; }

            public Linear(DxfDimensionStyle dimensionStyle) : base(dimensionStyle) { }

            public override void TransformMe(TransformConfig config, Matrix4D matrix)
            {
                base.TransformMe(config, matrix);
                Rotation += matrix.GetRotation();
            }
        }

        public class Diametric : DxfDimension
        {
            public Point3D ArcLineIntersectionPoint1 { get; set; }
            public Point3D ArcLineIntersectionPoint2 { get; set; }
            public double LeaderLength { get; set; }

            public Diametric(DxfDimensionStyle dimensionStyle) : base(dimensionStyle) { }

            public override void TransformMe(TransformConfig config, Matrix4D matrix)
            {
                ArcLineIntersectionPoint1 = matrix.Transform(ArcLineIntersectionPoint1);
                ArcLineIntersectionPoint2 = matrix.Transform(ArcLineIntersectionPoint2);
                LeaderLength *= matrix.GetScale();
            }
        }

        public class Ordinate : DxfDimension
        {
            /// <summary>True for an X datum, false for a Y datum.</summary>
            public bool ShowX { get; set; }
            public Point3D UcsOrigin { get; set; }
            public Point3D FeaturePosition { get; set; }
            public Point3D LeaderEndPoint { get; set; }

            public Ordinate(DxfDimensionStyle dimensionStyle) : base(dimensionStyle) { }

            public override void TransformMe(TransformConfig config, Matrix4D matrix)
            {
                UcsOrigin = matrix.Transform(UcsOrigin);
                FeaturePosition = matrix.Transform(FeaturePosition);
                LeaderEndPoint = matrix.Transform(LeaderEndPoint);
            }
        }
    }
}
