// Stand-in for the bounds, fit and export part of the outside CAD library, which no registry serves.
// PLACEHOLDER: compiles only; the issue "PDF, paginated PDF, SVG and bitmap exports" gives these their work.
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Drawing;
using WW.Drawing.Printing;
using WW.Math;

namespace WW.Cad.Base
{
    public static class DxfUtil
    {
        public static Matrix4D GetScaleTransform(Point3D fromPoint1, Point3D fromPoint2, Point3D fromReferencePoint,
            Point3D toPoint1, Point3D toPoint2, Point3D toReferencePoint) => throw new NotImplementedException();

        public static Matrix4D GetScaleTransform(Point3D fromPoint1, Point3D fromPoint2, Point3D fromReferencePoint,
            Point3D toPoint1, Point3D toPoint2, Point3D toReferencePoint, out double scaling) => throw new NotImplementedException();
    }
}

namespace WW.Cad.Drawing
{
    public class GraphicsConfig
    {
        public bool Plot { get; set; }
        public ArgbColor BackColor { get; set; }
        public bool CorrectColorForBackgroundColor { get; set; }
        public short NoOfArcLineSegmentsMinimum { get; set; }
        public bool TryDrawingTextAsText { get; set; }
    }

    public class BoundsCalculator
    {
        public Bounds3D Bounds { get; } = new Bounds3D();
        public void GetBounds(DxfModel model) => throw new NotImplementedException();
        public void GetBounds(DxfModel model, DxfLayout layout) => throw new NotImplementedException();
    }

    public static class PaperSizes
    {
        public static PaperSize GetPaperSize(PaperKind paperKind) => throw new NotImplementedException();
    }
}

namespace WW.Cad.IO
{
    using WW.Cad.Drawing;

    public class ImageRenderOptions
    {
        public static ImageRenderOptions Default { get; } = new ImageRenderOptions();
    }

    public static class ImageExporter
    {
        public static SixLabors.ImageSharp.Image<TPixel> CreateAutoSizedBitmap<TPixel>(DxfModel model, Matrix4D transform, GraphicsConfig graphicsConfig,
            ImageRenderOptions renderOptions, SixLabors.ImageSharp.Size maxSize) where TPixel : unmanaged, SixLabors.ImageSharp.PixelFormats.IPixel<TPixel>
            => throw new NotImplementedException();

        public static SixLabors.ImageSharp.Image<TPixel> CreateAutoSizedBitmap<TPixel>(DxfModel model, DxfLayout layout, ICollection<DxfViewport> viewports,
            Matrix4D transform, GraphicsConfig graphicsConfig, ImageRenderOptions renderOptions, ArgbColor backColor, SixLabors.ImageSharp.Size maxSize)
            where TPixel : unmanaged, SixLabors.ImageSharp.PixelFormats.IPixel<TPixel>
            => throw new NotImplementedException();
    }

    public class PdfPageConfiguration
    {
        public PdfPageConfiguration(DxfModel model, GraphicsConfig graphicsConfig, Matrix4D transform, PaperSize paperSize) { }
        public DxfLayout Layout { get; set; }
    }

    public class PdfExporter
    {
        public PdfExporter(Stream stream) { }
        public bool AutoCloseStream { get; set; }
        public string Author { get; set; }
        public void DrawPage(PdfPageConfiguration pageConfiguration) => throw new NotImplementedException();
        public void EndDocument() => throw new NotImplementedException();
    }

    public class SvgExporter
    {
        public SvgExporter(Stream stream, System.Drawing.Size size) { }
        public bool ExportBlockInsertsAsSvgGroups { get; set; }
        public void Draw(DxfModel model, GraphicsConfig config, Matrix4D modelToSvgTransform) => throw new NotImplementedException();
        public void Draw(DxfModel model, DxfLayout layout, ICollection<DxfViewport> viewports, GraphicsConfig config, Matrix4D paperToSvgTransform, double scale)
            => throw new NotImplementedException();
    }
}
