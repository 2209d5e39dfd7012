// Stand-in for the bounds, fit and export part of the outside CAD library, which no registry serves.
// Bounds, the fit transform and paper sizes, and plain renderers over the shared flattener
// (ExportFlatten.cs): PDF written by hand, SVG, and bitmaps plotted into an ImageSharp image.
using System.Text;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Color = SixLabors.ImageSharp.Color;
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
            Point3D toPoint1, Point3D toPoint2, Point3D toReferencePoint) =>
            GetScaleTransform(fromPoint1, fromPoint2, fromReferencePoint, toPoint1, toPoint2, toReferencePoint, out _);

        /// <summary>Scales box 1 uniformly to fit box 2 and moves reference point 1 onto reference point 2; an axis
        /// that runs the other way in box 2 (a y-flipped target) is mirrored.</summary>
        public static Matrix4D GetScaleTransform(Point3D fromPoint1, Point3D fromPoint2, Point3D fromReferencePoint,
            Point3D toPoint1, Point3D toPoint2, Point3D toReferencePoint, out double scaling)
        {
            double fx = fromPoint2.X - fromPoint1.X, fy = fromPoint2.Y - fromPoint1.Y, tx = toPoint2.X - toPoint1.X, ty = toPoint2.Y - toPoint1.Y;
            double sx = System.Math.Abs(tx / fx), sy = System.Math.Abs(ty / fy);
            // A box that is flat along an axis is fitted along the other; an empty one keeps its size.
            scaling = double.IsFinite(sx) ? (double.IsFinite(sy) ? System.Math.Min(sx, sy) : sx) : (double.IsFinite(sy) ? sy : 1);
            double mx = (fx < 0) != (tx < 0) ? -scaling : scaling, my = (fy < 0) != (ty < 0) ? -scaling : scaling;
            return new Matrix4D
            {
                M11 = mx, M22 = my, M33 = scaling, M44 = 1,
                M14 = toReferencePoint.X - mx * fromReferencePoint.X,
                M24 = toReferencePoint.Y - my * fromReferencePoint.Y,
                M34 = toReferencePoint.Z - scaling * fromReferencePoint.Z
            };
        }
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

        /// <summary>Extents of what model space draws.</summary>
        public void GetBounds(DxfModel model) => GetBounds(model, null);

        /// <summary>Extents of what the paper-space layout draws, viewport contents included.</summary>
        public void GetBounds(DxfModel model, DxfLayout layout) => Flattener.Draw(model, layout, null, Matrix4D.Identity, new BoundsCanvas(Bounds));
    }

    public static class PaperSizes
    {
        /// <summary>Paper sizes in hundredths of an inch.</summary>
        public static PaperSize GetPaperSize(PaperKind paperKind) => paperKind switch
        {
            PaperKind.A2 => new PaperSize("A2", 1654, 2339),
            PaperKind.A3 => new PaperSize("A3", 1169, 1654),
            PaperKind.A3Rotated => new PaperSize("A3 Rotated", 1654, 1169),
            PaperKind.A4 => new PaperSize("A4", 827, 1169),
            PaperKind.A4Rotated => new PaperSize("A4 Rotated", 1169, 827),
            _ => throw new ArgumentOutOfRangeException(nameof(paperKind))
        };
    }
}

namespace WW.Cad.IO
{
    using WW.Cad.Drawing;

    public class ImageRenderOptions
    {
        public static ImageRenderOptions Default { get; } = new ImageRenderOptions();
    }

    /// <summary>Bitmaps: the drawing fitted into the largest image within the size that keeps its proportions.
    /// Lines and fills are plotted; text is left out, as no font is at hand.</summary>
    public static class ImageExporter
    {
        /// <summary>
        /// Of the GraphicsConfig, only BackColor is read here, and renderOptions is ignored, so
        /// settings such as CorrectColorForBackgroundColor or NoOfArcLineSegmentsMinimum change
        /// nothing in this stub, whereas the library's exporter draws through them.
        /// </summary>
        public static Image<TPixel> CreateAutoSizedBitmap<TPixel>(DxfModel model, Matrix4D transform, GraphicsConfig graphicsConfig,
            ImageRenderOptions renderOptions, Size maxSize) where TPixel : unmanaged, IPixel<TPixel>
            => Render<TPixel>(model, null, null, transform, graphicsConfig.BackColor, maxSize);

        /// <summary>
        /// Here graphicsConfig and renderOptions are ignored as well; only backColor fills the
        /// image, and the library's config settings have no effect.
        /// </summary>
        public static Image<TPixel> CreateAutoSizedBitmap<TPixel>(DxfModel model, DxfLayout layout, ICollection<DxfViewport> viewports,
            Matrix4D transform, GraphicsConfig graphicsConfig, ImageRenderOptions renderOptions, ArgbColor backColor, Size maxSize)
            where TPixel : unmanaged, IPixel<TPixel>
            => Render<TPixel>(model, layout, viewports, transform, backColor, maxSize);

        private static Image<TPixel> Render<TPixel>(DxfModel model, DxfLayout layout, ICollection<DxfViewport> viewports, Matrix4D transform,
            ArgbColor backColor, Size maxSize) where TPixel : unmanaged, IPixel<TPixel>
        {
            Bounds3D b = new Bounds3D();
            Flattener.Draw(model, layout, viewports, transform, new BoundsCanvas(b));
            // Pixel centres run from 0.5 to size - 0.5, y downward, the top left of the bounds at the first pixel.
            Matrix4D fit = WW.Cad.Base.DxfUtil.GetScaleTransform(b.Corner1, b.Corner2, new Point3D(b.Corner1.X, b.Corner2.Y, 0),
                new Point3D(0.5, maxSize.Height - 0.5, 0), new Point3D(maxSize.Width - 0.5, 0.5, 0), new Point3D(0.5, 0.5, 0), out double s);
            int w = System.Math.Min(maxSize.Width, (int)System.Math.Round((b.Corner2.X - b.Corner1.X) * s) + 1);
            int h = System.Math.Min(maxSize.Height, (int)System.Math.Round((b.Corner2.Y - b.Corner1.Y) * s) + 1);
            Image<TPixel> image = new Image<TPixel>(w, h, Color.FromRgb(backColor.R, backColor.G, backColor.B).ToPixel<TPixel>());
            Flattener.Draw(model, layout, viewports, fit * transform, new ImageCanvas<TPixel>(image));
            return image;
        }
    }

    internal sealed class ImageCanvas<TPixel> : Canvas where TPixel : unmanaged, IPixel<TPixel>
    {
        private readonly Image<TPixel> _image;

        public ImageCanvas(Image<TPixel> image) { _image = image; }

        private static TPixel Pixel(int rgb) => Color.FromRgb((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb).ToPixel<TPixel>();

        private void Plot(double x, double y, TPixel p)
        {
            if (x >= 0 && y >= 0 && x < _image.Width && y < _image.Height)
                _image[(int)x, (int)y] = p;
        }

        /// <summary>Each segment stepped one pixel at a time along its longer axis.</summary>
        public override void Stroke(List<Point3D> points, int rgb)
        {
            TPixel p = Pixel(rgb);
            for (int i = 0; i < points.Count; i++)
            {
                Point3D a = points[System.Math.Max(0, i - 1)], b = points[i];
                int n = (int)System.Math.Ceiling(System.Math.Max(System.Math.Abs(b.X - a.X), System.Math.Abs(b.Y - a.Y)));
                for (int k = 0; k <= n; k++)
                    Plot(a.X + (b.X - a.X) * k / System.Math.Max(n, 1), a.Y + (b.Y - a.Y) * k / System.Math.Max(n, 1), p);
            }
        }

        /// <summary>Scanlines through pixel centres, filled between pairs of edge crossings.</summary>
        public override void Fill(List<Point3D> polygon, int rgb)
        {
            TPixel p = Pixel(rgb);
            int y0 = System.Math.Max(0, (int)polygon.Min(q => q.Y)), y1 = System.Math.Min(_image.Height - 1, (int)polygon.Max(q => q.Y));
            for (int y = y0; y <= y1; y++)
            {
                double yc = y + 0.5;
                List<double> xs = new List<double>();
                for (int i = 0; i < polygon.Count; i++)
                {
                    Point3D a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                    if ((a.Y <= yc) != (b.Y <= yc))
                        xs.Add(a.X + (yc - a.Y) * (b.X - a.X) / (b.Y - a.Y));
                }
                xs.Sort();
                for (int i = 0; i + 1 < xs.Count; i += 2)
                    for (int x = (int)System.Math.Ceiling(xs[i] - 0.5); x + 0.5 <= xs[i + 1]; x++)
                        Plot(x, y, p);
            }
        }

        /// <summary>
        /// The empty body drops every text, so bitmaps from this stub show lines and fills only,
        /// while the library's bitmap export draws text entities.
        /// </summary>
        public override void Text(Point3D baseLeft, double height, double angle, string text, int rgb) { }
    }

    public class PdfPageConfiguration
    {
        internal DxfModel Model { get; }
        internal Matrix4D Transform { get; }
        internal PaperSize PaperSize { get; }

        /// <summary>
        /// graphicsConfig is discarded by this stub, so none of its settings reach the PDF, unlike
        /// the library, which draws the page with them.
        /// </summary>
        public PdfPageConfiguration(DxfModel model, GraphicsConfig graphicsConfig, Matrix4D transform, PaperSize paperSize)
        {
            Model = model;
            Transform = transform;
            PaperSize = paperSize;
        }

        /// <summary>The paper-space layout to draw; null for model space.</summary>
        public DxfLayout Layout { get; set; }
    }

    /// <summary>Writes a PDF by hand: one page per DrawPage in PDF points (the transform's units), lines,
    /// fills and Helvetica text; EndDocument writes the objects, cross-reference table and trailer.</summary>
    public class PdfExporter
    {
        private readonly Stream _stream;
        private readonly List<(string Box, string Content)> _pages = new List<(string, string)>();

        public PdfExporter(Stream stream) { _stream = stream; }

        public bool AutoCloseStream { get; set; }
        public string Author { get; set; }

        public void DrawPage(PdfPageConfiguration pageConfiguration)
        {
            PdfCanvas canvas = new PdfCanvas();
            Flattener.Draw(pageConfiguration.Model, pageConfiguration.Layout, null, pageConfiguration.Transform, canvas);
            PaperSize size = pageConfiguration.PaperSize;
            _pages.Add(($"[0 0 {Canvas.F(size.Width * 0.72)} {Canvas.F(size.Height * 0.72)}]", canvas.Content.ToString()));
        }

        public void EndDocument()
        {
            // Objects: 1 catalog, 2 page tree, 3 font, 4 info, then each page followed by its content stream.
            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                $"<< /Type /Pages /Count {_pages.Count} /Kids [{string.Concat(_pages.Select((p, i) => $"{5 + 2 * i} 0 R "))}] >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                $"<< /Author ({PdfCanvas.Escape(Author ?? string.Empty)}) /Producer (WW stand-in) >>"
            };
            for (int i = 0; i < _pages.Count; i++)
            {
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox {_pages[i].Box} /Resources << /Font << /F1 3 0 R >> >> /Contents {6 + 2 * i} 0 R >>");
                objects.Add($"<< /Length {Encoding.Latin1.GetByteCount(_pages[i].Content)} >>\nstream\n{_pages[i].Content}\nendstream");
            }
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append($"{o:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R /Info 4 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            byte[] bytes = Encoding.Latin1.GetBytes(pdf.ToString());
            _stream.Write(bytes, 0, bytes.Length);
            _stream.Flush();
            if (AutoCloseStream)
                _stream.Close();
        }
    }

    internal sealed class PdfCanvas : Canvas
    {
        public StringBuilder Content { get; } = new StringBuilder("1 J 1 j 0.5 w\n");

        internal static string Escape(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");

        private static string Rgb(int rgb) => $"{F((rgb >> 16 & 255) / 255.0)} {F((rgb >> 8 & 255) / 255.0)} {F((rgb & 255) / 255.0)}";

        private static string Path(List<Point3D> points) => string.Concat(points.Select((p, i) => $"{F(p.X)} {F(p.Y)} {(i == 0 ? "m" : "l")} "));

        public override void Stroke(List<Point3D> points, int rgb) => Content.Append($"{Rgb(rgb)} RG {Path(points)}S\n");

        public override void Fill(List<Point3D> polygon, int rgb) => Content.Append($"{Rgb(rgb)} rg {Path(polygon)}h f\n");

        public override void Text(Point3D p, double height, double angle, string text, int rgb)
        {
            double c = System.Math.Cos(angle) * height, s = System.Math.Sin(angle) * height;
            Content.Append($"BT {Rgb(rgb)} rg /F1 1 Tf {F(c)} {F(s)} {F(-s)} {F(c)} {F(p.X)} {F(p.Y)} Tm ({Escape(text)}) Tj ET\n");
        }
    }

    /// <summary>Writes an SVG document of the given pixel size; text as text elements.</summary>
    public class SvgExporter
    {
        private readonly Stream _stream;
        private readonly System.Drawing.Size _size;

        public SvgExporter(Stream stream, System.Drawing.Size size)
        {
            _stream = stream;
            _size = size;
        }

        /// <summary>Wraps each block insert's elements in a g element.</summary>
        public bool ExportBlockInsertsAsSvgGroups { get; set; }

        /// <summary>
        /// Only BackColor is read from config here, for the background rectangle, and the stroke
        /// width is fixed; the library applies the rest of the GraphicsConfig when drawing.
        /// </summary>
        public void Draw(DxfModel model, GraphicsConfig config, Matrix4D modelToSvgTransform) =>
            Write(model, null, null, config, modelToSvgTransform, 1);

        /// <summary>Draws a paper-space layout; scale turns paper units into pixels for the line weight, which is
        /// the default 0.25 paper units.</summary>
        public void Draw(DxfModel model, DxfLayout layout, ICollection<DxfViewport> viewports, GraphicsConfig config, Matrix4D paperToSvgTransform, double scale) =>
            Write(model, layout, viewports, config, paperToSvgTransform, 0.25 * scale);

        private void Write(DxfModel model, DxfLayout layout, ICollection<DxfViewport> viewports, GraphicsConfig config, Matrix4D transform, double lineWidth)
        {
            SvgCanvas canvas = new SvgCanvas(ExportBlockInsertsAsSvgGroups);
            ArgbColor back = config.BackColor;
            canvas.Svg.Append($"<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{_size.Width}\" height=\"{_size.Height}\" ")
                .Append($"viewBox=\"0 0 {_size.Width} {_size.Height}\">\n<rect width=\"100%\" height=\"100%\" fill=\"#{back.R:X2}{back.G:X2}{back.B:X2}\"/>\n")
                .Append($"<g stroke-width=\"{Canvas.F(lineWidth)}\" stroke-linecap=\"round\" stroke-linejoin=\"round\" font-family=\"Helvetica, Arial, sans-serif\">\n");
            Flattener.Draw(model, layout, viewports, transform, canvas);
            byte[] bytes = Encoding.UTF8.GetBytes(canvas.Svg.Append("</g>\n</svg>\n").ToString());
            _stream.Write(bytes, 0, bytes.Length);
            _stream.Flush();
        }
    }

    internal sealed class SvgCanvas : Canvas
    {
        private readonly bool _groups;

        public SvgCanvas(bool groups) { _groups = groups; }

        public StringBuilder Svg { get; } = new StringBuilder();

        private static string Points(List<Point3D> points) => string.Join(" ", points.Select(p => $"{F(p.X)},{F(p.Y)}"));

        public override void Stroke(List<Point3D> points, int rgb) =>
            Svg.Append($"<polyline points=\"{Points(points)}\" fill=\"none\" stroke=\"#{rgb:X6}\"/>\n");

        public override void Fill(List<Point3D> polygon, int rgb) => Svg.Append($"<polygon points=\"{Points(polygon)}\" fill=\"#{rgb:X6}\"/>\n");

        public override void Text(Point3D p, double height, double angle, string text, int rgb) =>
            Svg.Append($"<text x=\"{F(p.X)}\" y=\"{F(p.Y)}\" font-size=\"{F(height)}\" fill=\"#{rgb:X6}\" transform=\"rotate({F(angle * 180 / System.Math.PI)} {F(p.X)} {F(p.Y)})\">")
                .Append(System.Security.SecurityElement.Escape(text)).Append("</text>\n");

        public override void Group(bool open)
        {
            if (_groups)
                Svg.Append(open ? "<g>\n" : "</g>\n");
        }
    }
}
