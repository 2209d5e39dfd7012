// Stand-in for the WW.Cad.Model.Entities part of the outside CAD library, which no registry serves.
// Written from the project's call sites: the entity types the project creates, each with the
// properties it sets and a TransformMe that moves, scales, rotates or mirrors it in place.
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    /// <summary>An entity's colour: ByLayer, ByBlock or an ACI index.</summary>
    public struct EntityColor
    {
        public Color Color { get; }

        private EntityColor(Color color) { Color = color; }

        public static EntityColor CreateFrom(Color color) => new EntityColor(color);

        public static EntityColor ByLayer => new EntityColor(Color.ByLayer);
    }

    public abstract class DxfEntity
    {
        public EntityColor Color { get; set; } = EntityColor.ByLayer;
        public DxfLayer Layer { get; set; }
        public DxfLineType LineType { get; set; }
        public double LineTypeScale { get; set; } = 1.0;

        public abstract void TransformMe(TransformConfig config, Matrix4D matrix);
    }

    public class DxfEntityCollection : List<DxfEntity>
    {
    }

    public class DxfLine : DxfEntity
    {
        public Point3D Start { get; set; }
        public Point3D End { get; set; }

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            Start = matrix.Transform(Start);
            End = matrix.Transform(End);
        }
    }

    public class DxfCircle : DxfEntity
    {
        public Point3D Center { get; set; }
        public double Radius { get; set; }

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            Center = matrix.Transform(Center);
            Radius *= matrix.GetScale();
        }
    }

    public class DxfPoint : DxfEntity
    {
        public Point3D Position { get; set; }

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            Position = matrix.Transform(Position);
        }
    }

    /// <summary>A filled triangle or quadrilateral; the third and fourth points go crosswise.</summary>
    public class DxfSolid : DxfEntity
    {
        public List<Point3D> Points { get; } = new List<Point3D>();

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            for (int i = 0; i < Points.Count; i++)
                Points[i] = matrix.Transform(Points[i]);
        }
    }

    public enum TextHorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Aligned = 3,
        Middle = 4,
        Fit = 5
    }

    public enum TextVerticalAlignment
    {
        Baseline = 0,
        Bottom = 1,
        Middle = 2,
        Top = 3
    }

    public class DxfText : DxfEntity
    {
        public Point3D AlignmentPoint1 { get; set; }

        /// <summary>The alignment point of justified text; null for left/baseline text.</summary>
        public Point3D? AlignmentPoint2 { get; set; }

        public double Height { get; set; } = 2.5;
        public string Text { get; set; } = string.Empty;

        /// <summary>Radians.</summary>
        public double Rotation { get; set; }

        public TextHorizontalAlignment HorizontalAlignment { get; set; }
        public TextVerticalAlignment VerticalAlignment { get; set; }

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            AlignmentPoint1 = matrix.Transform(AlignmentPoint1);
            if (AlignmentPoint2.HasValue)
                AlignmentPoint2 = matrix.Transform(AlignmentPoint2.Value);
            Height *= matrix.GetScale();
            Rotation += matrix.GetRotation();
        }
    }

    public class DxfAttributeDefinition : DxfText
    {
        public string Tag { get; set; } = string.Empty;
        public string Prompt { get; set; } = string.Empty;
    }

    public class DxfAttribute : DxfText
    {
        public string TagString { get; set; } = string.Empty;

        public DxfAttribute()
        {
        }

        /// <summary>An attribute with the tag, default text, place and look of the definition.</summary>
        public DxfAttribute(DxfAttributeDefinition definition)
        {
            TagString = definition.Tag;
            Text = definition.Text;
            AlignmentPoint1 = definition.AlignmentPoint1;
            AlignmentPoint2 = definition.AlignmentPoint2;
            Height = definition.Height;
            Rotation = definition.Rotation;
            HorizontalAlignment = definition.HorizontalAlignment;
            VerticalAlignment = definition.VerticalAlignment;
            Color = definition.Color;
            Layer = definition.Layer;
            LineType = definition.LineType;
        }
    }

    public class DxfMText : DxfEntity
    {
        public Point3D InsertionPoint { get; set; }
        public double ReferenceRectangleWidth { get; set; }
        public double ReferenceRectangleHeight { get; set; }
        public double Height { get; set; } = 2.5;
        public string Text { get; set; } = string.Empty;

        /// <summary>Radians.</summary>
        public double Rotation { get; set; }

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            double scale = matrix.GetScale();
            InsertionPoint = matrix.Transform(InsertionPoint);
            ReferenceRectangleWidth *= scale;
            ReferenceRectangleHeight *= scale;
            Height *= scale;
            Rotation += matrix.GetRotation();
        }
    }

    public class DxfLwPolyline : DxfEntity
    {
        public class Vertex
        {
            public double X { get; set; }
            public double Y { get; set; }

            /// <summary>tan(included angle / 4) of the segment leaving this vertex.</summary>
            public double Bulge { get; set; }
        }

        public class VertexCollection : List<Vertex>
        {
        }

        public bool Closed { get; set; }
        public VertexCollection Vertices { get; } = new VertexCollection();

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            bool mirror = matrix.IsMirroring();
            foreach (Vertex v in Vertices)
            {
                Point3D p = matrix.Transform(new Point3D(v.X, v.Y, 0));
                v.X = p.X;
                v.Y = p.Y;
                if (mirror)
                    v.Bulge = -v.Bulge;
            }
        }
    }

    [Flags]
    public enum BoundaryPathType
    {
        Default = 0,
        External = 1,
        Polyline = 2,
        Derived = 4,
        Textbox = 8,
        Outermost = 16
    }

    public class DxfPattern
    {
        public class Line
        {
            /// <summary>Radians.</summary>
            public double Angle { get; set; }
            public Vector2D BasePoint { get; set; }
            public Vector2D Offset { get; set; }
        }

        public string Name { get; set; } = string.Empty;
        public List<Line> Lines { get; } = new List<Line>();
    }

    public class DxfHatch : DxfEntity
    {
        public class BoundaryPath
        {
            public class Polyline
            {
                public class Vertex
                {
                    public double X { get; set; }
                    public double Y { get; set; }
                    public double Bulge { get; set; }
                }

                public bool Closed { get; set; }
                public List<Vertex> Vertices { get; } = new List<Vertex>();
            }

            public BoundaryPathType Type { get; set; }
            public Polyline PolylineData { get; set; }
        }

        public DxfPattern Pattern { get; set; }
        public List<BoundaryPath> BoundaryPaths { get; } = new List<BoundaryPath>();

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            bool mirror = matrix.IsMirroring();
            foreach (BoundaryPath path in BoundaryPaths)
            {
                if (path.PolylineData == null)
                    continue;
                foreach (BoundaryPath.Polyline.Vertex v in path.PolylineData.Vertices)
                {
                    Point3D p = matrix.Transform(new Point3D(v.X, v.Y, 0));
                    v.X = p.X;
                    v.Y = p.Y;
                    if (mirror)
                        v.Bulge = -v.Bulge;
                }
            }
            if (Pattern == null)
                return;
            foreach (DxfPattern.Line line in Pattern.Lines)
            {
                Point3D b = matrix.Transform(new Point3D(line.BasePoint.X, line.BasePoint.Y, 0));
                Vector3D o = matrix.Transform(new Vector3D(line.Offset.X, line.Offset.Y, 0));
                line.Angle += matrix.GetRotation();
                line.BasePoint = new Vector2D(b.X, b.Y);
                line.Offset = new Vector2D(o.X, o.Y);
            }
        }
    }

    public class DxfInsert : DxfEntity
    {
        /// <summary>An insert made without a block refers to an empty, unnamed block.</summary>
        public DxfBlock Block { get; set; } = new DxfBlock(string.Empty);
        public Point3D InsertionPoint { get; set; }
        public Vector3D ScaleFactor { get; set; } = new Vector3D(1, 1, 1);

        /// <summary>Radians.</summary>
        public double Rotation { get; set; }

        public IList<DxfAttribute> Attributes { get; } = new List<DxfAttribute>();

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            double scale = matrix.GetScale();
            InsertionPoint = matrix.Transform(InsertionPoint);
            ScaleFactor = ScaleFactor * scale;
            Rotation += matrix.GetRotation();
            if (config != null && config.TreatAttributesAsPartOfInsert)
            {
                foreach (DxfAttribute attribute in Attributes)
                    attribute.TransformMe(config, matrix);
            }
        }
    }

    /// <summary>A paper-space window onto model space: the paper rectangle (Center, Width, Height)
    /// shows the model around ViewCenter, ViewHeight model units high.</summary>
    public class DxfViewport : DxfEntity
    {
        public Point3D Center { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point3D ViewCenter { get; set; }
        public double ViewHeight { get; set; }

        public override void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            double scale = matrix.GetScale();
            Center = matrix.Transform(Center);
            Width *= scale;
            Height *= scale;
        }
    }
}
