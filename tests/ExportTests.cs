/*
 * Exports the colour index drawing as PDF, SVG and bitmap, and checks each result in its own way:
 * the PDF as Latin-1 text, the SVG as XML and the bitmap pixel by pixel. It also checks that
 * PublishPDF rejects this drawing because it has no sheets.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SixLabors.ImageSharp.PixelFormats;
using Telderel.CAD.Cabinet;
using Xunit;

namespace Telderel.CAD.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Each test creates its own drawing, so no export state carries over between tests.
        /// </summary>
        private static ColorIndexDrawing Created()
        {
            ColorIndexDrawing drawing = new ColorIndexDrawing();
            drawing.Create();
            return drawing;
        }

        [Fact]
        public void ColorIndexPdfIsOneA4LandscapePage()
        {
            MemoryStream stream = new MemoryStream();
            Created().ExportPDF(stream);
            // Latin-1 maps every byte to one character, so the binary parts of the PDF cannot
            // break the text searches below.
            string pdf = Encoding.Latin1.GetString(stream.ToArray());

            Assert.StartsWith("%PDF-", pdf);
            // The \b keeps "/Type /Pages" from matching, so this counts page objects only.
            Assert.Single(Regex.Matches(pdf, @"/Type /Page\b"));
            // A4 rotated, 11.69 by 8.27 inches, in points.
            Assert.Contains("/MediaBox [0 0 841.68 595.44]", pdf);
            Assert.Contains("/Author (Telderel.CAD)", pdf);
            // "1 0 0 rg" sets a pure red fill colour in PDF, which the ACI 1 swatch needs.
            Assert.Contains("1 0 0 rg", pdf);
            Assert.EndsWith("%%EOF\n", pdf);
        }

        [Fact]
        public void ColorIndexSvgCarriesTheSwatchColours()
        {
            MemoryStream stream = new MemoryStream();
            Created().ExportSVG(stream);
            XElement svg = XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray())).Root;
            List<string> fills = svg.Descendants().Where(e => e.Name.LocalName == "polygon").Select(e => (string)e.Attribute("fill")).ToList();

            Assert.Equal("1122", (string)svg.Attribute("width"));
            Assert.Equal("793", (string)svg.Attribute("height"));
            // At least one polygon for each of the 255 swatches.
            Assert.True(fills.Count >= 255);
            // ACI 1, 2, 5, 7 (black on white), 9, 30, 19 and 250.
            Assert.Subset(fills.ToHashSet(), new HashSet<string> { "#FF0000", "#FFFF00", "#0000FF", "#000000", "#C0C0C0", "#FF7F00", "#4C2626", "#333333" });
        }

        [Fact]
        public void ColorIndexBitmapFitsTheSizeWithTheSwatchesFilled()
        {
            using SixLabors.ImageSharp.Image<Bgra32> image = Created().CreateBMP(400, 300);
            List<(int X, int Y)> grey = new List<(int, int)>();
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                    if (image[x, y].Equals(new Bgra32(192, 192, 192)))
                        grey.Add((x, y));

            // The image fits the 400 by 300 box and touches at least one side of it, so the aspect
            // ratio is kept.
            Assert.True(image.Width <= 400 && image.Height <= 300 && (image.Width == 400 || image.Height == 300));
            // The ACI 9 swatch is a filled square.
            int w = grey.Max(p => p.X) - grey.Min(p => p.X) + 1, h = grey.Max(p => p.Y) - grey.Min(p => p.Y) + 1;
            Assert.InRange(w, 20, 60);
            // The box must be square to within one pixel, to allow for rounding.
            Assert.InRange(h, w - 1, w + 1);
            // At least nine tenths of the box must be grey. For example, a 40 square needs 40 × 40
            // × 9 / 10 = 1440 pixels.
            Assert.True(grey.Count >= w * h * 9 / 10);
        }

        [Fact]
        public void PublishPdfNeedsSheets()
        {
            // ExportPDF succeeds on this drawing, but PublishPDF requires sheets, which this
            // drawing does not have.
            ApplicationException e = Assert.Throws<ApplicationException>(() => Created().PublishPDF(new MemoryStream()));
            Assert.Equal("Drawing with empty sheet collection!", e.Message);
        }
    }
}
