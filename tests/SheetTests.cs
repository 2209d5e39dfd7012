/*
 * Builds door drawings, creates their sheets and checks what the sheets export. It checks PDF page
 * sizes, title block fields for each layout and SVG text placement against the title block. It
 * also checks the errors raised when the side door template's A4P layout is changed. Each test
 * calls Create before reading Sheets or exporting.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Common;
using Telderel.CAD.Model;
using Telderel.CAD.Properties;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using Xunit;
using static Telderel.CAD.Tests.DoorModels;

namespace Telderel.CAD.Tests
{
    public class SheetTests
    {
        [Fact]
        public void PublishPdfGivesEachSheetAPageOfItsPaperSize()
        {
            TubularFrameInteriorDoorDrawing drawing = new TubularFrameInteriorDoorDrawing(Interior());
            drawing.Create();
            MemoryStream stream = new MemoryStream();
            // The PDF bytes are decoded as Latin1 so each byte maps to one character and the regex
            // can read every MediaBox array in page order. Width comes before height, so portrait
            // has the smaller width.
            drawing.PublishPDF(stream);

            // The assembly on A3 portrait and the details on A3 landscape, in points.
            Assert.Equal(new[] { "0 0 841.68 1190.88", "0 0 1190.88 841.68" },
                Regex.Matches(Encoding.Latin1.GetString(stream.ToArray()), @"/MediaBox \[(.*?)\]").Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void EachTubularSheetFillsTheTitleBlockOfItsOwnLayout()
        {
            TubularFrameInteriorDoor door = Interior();
            TubularFrameInteriorDoorDrawing drawing = new TubularFrameInteriorDoorDrawing(door);
            drawing.Create();

            // The tuples are compared in sheet order, so the sheets must come out as assembly
            // first, then details, each with its own layout, sheet number and scale.
            Assert.Equal(new[] { ("A3P", "1/2", "1:20"), ("A3L", "2/2", "1:10") }, drawing.Sheets.Select(s => (s.Layout.Name, Field(s, "SHEETNUMBER"), Field(s, "SCALE"))));
            // Product, drawing number and the second title line are the same on every sheet.
            Assert.All(drawing.Sheets, s => Assert.Equal((door.Specifications.ProductName, "D-1", "Interior door"), (Field(s, "PRODUCT"), Field(s, "DRAWINGNUMBER"), Field(s, "TITLE2"))));
        }

        /// <summary>
        /// The sheet's SVG shows its title block and, through the template's viewports, every text of
        /// its drawing (a text outside a viewport is left out), none of them on the title block.
        /// </summary>
        [Theory]
        [InlineData("steel", 0)]
        [InlineData("tubular", 0)]
        [InlineData("tubular", 1)]
        [InlineData("side", 0)]
        [InlineData("garage", 0)]
        [InlineData("garage+side", 0)]
        [InlineData("side+sectional", 0)]
        [InlineData("side+wide sectional", 0)]
        [InlineData("garage+sectional", 0)]
        [InlineData("wide leaf", 0)]
        [InlineData("movement", 0)]
        [InlineData("curtain", 0)]
        public void TheSheetShowsItsDrawingThroughTheViewportClearOfTheTitleBlock(string name, int index)
        {
            // Any name not listed, here "curtain", falls through to the roller door curtain
            // drawing.
            Drawing drawing = name switch
            {
                "steel" => new SteelDoorDrawing(Steel()),
                "tubular" => new TubularFrameInteriorDoorDrawing(Interior()),
                "side" => new SideDoorDrawing(Side()),
                "garage" => new HingedGarageDoorDrawing(Garage()),
                "garage+side" => new HingedGarageDoorSideDoorDrawing(Garage(), Side()),
                "side+sectional" => new SideDoorSectionalDoorDrawing(Side(), Sectional()),
                "side+wide sectional" => new SideDoorSectionalDoorDrawing(Side(), Sectional(4000)),
                "garage+sectional" => new HingedGarageDoorSectionalDoorDrawing(Garage(), Sectional()),
                "wide leaf" => new DoorLeafDrawing(Sectional(4000)),
                "movement" => new DoorMovementDrawing(Sectional()),
                _ => new DoorCurtainDrawing(Roller()),
            };
            // Index 1 is only used for "tubular", the one drawing here with a second sheet.
            drawing.Create();
            DrawingSheet sheet = drawing.Sheets[index];
            MemoryStream stream = new MemoryStream();
            sheet.ExportSVG(stream);
            // Explicit double conversion of a missing x, y or font-size attribute throws, so every
            // SVG text element must carry all three.
            List<(double X, double Y, double Size, string Text)> texts = XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray())).Root.Descendants()
                .Where(e => e.Name.LocalName == "text").Select(e => ((double)e.Attribute("x"), (double)e.Attribute("y"), (double)e.Attribute("font-size"), e.Value)).ToList();
            // The title block's "Title" label sits 1 mm right of and 2.5 mm below its top left corner.
            (double X, double Y, double Size, string) title = texts.Single(t => t.Text == "Title");
            // SVG y grows downward, so a text counts as on the title block if it lies right of 0.6
            // font sizes left of "Title" and below 1.4 font sizes above it. For example, with
            // Title at x 100, y 200, size 10, that means x > 94 and y > 186.
            bool onTitleBlock((double X, double Y, double, string) t) => t.X > title.X - title.Size * 0.6 && t.Y > title.Y - title.Size * 1.4;

            // The drawing number must be drawn inside that title block region.
            Assert.Contains(texts, t => t.Text == Field(sheet, "DRAWINGNUMBER") && onTitleBlock(t));
            // The tubular details lie right of x 12000, the assembly left of it.
            foreach (DxfText text in sheet.Model.Entities.OfType<DxfText>().Where(t => !string.IsNullOrWhiteSpace(t.Text) && !t.Text.Contains("%%")
                && (name != "tubular" || (t.AlignmentPoint2 ?? t.AlignmentPoint1).X > 12000 == (sheet.Variant == SheetVariant.Details))))
            {
                // Blank texts and texts holding "%%" codes are skipped. For tubular, only texts
                // whose alignment point (the second if set, else the first) lies on this sheet's
                // side of x 12000 are checked. Each remaining text must appear somewhere off the
                // title block.
                Assert.Contains(texts, t => t.Text == text.Text && !onTitleBlock(t));
            }
        }

        /// <summary>
        /// A template lacking the side door's A4P layout or its title block. Without the layout the
        /// search keeps the last layout, A4L, and fails at its title block; only a nameless last
        /// layout reports the layout as missing.
        /// </summary>
        [Theory]
        [InlineData("nameless", "Drawing template without A4P paperspace layout!")]
        [InlineData("removed", "Paperspace layout without titleblock!")]
        [InlineData("titleblock", "Paperspace layout without titleblock!")]
        public void ASideDoorTemplateWithoutItsA4PLayoutOrTitleBlockFails(string change, string message)
        {
            // Reads the side door template, changes its A4P layout, writes it to a temporary file
            // and expects Create on that file to fail with the given message.
            DxfModel model;
            using (FileStream file = File.OpenRead(FileSystemHelpers.FindFile(Resources.GNT45TEMPLATE, false)))
                model = DxfReader.Read(file);
            DxfLayout layout = model.Layouts["A4P"];
            if (change == "nameless")
                layout.Name = string.Empty;
            else if (change == "removed")
                model.Layouts.Remove(layout);
            else
                layout.Entities.RemoveAll(e => e is DxfInsert);
            // Each case writes its own file name, so the cases do not overwrite each other's
            // template.
            string path = Path.Combine(Path.GetTempPath(), "Telderel-A4P-" + change + ".dxf");
            using (FileStream file = File.Create(path))
                new DxfWriter(file, model, false).Write();
            SideDoorDrawing drawing = new SideDoorDrawing(Side()) { Template = path };

            // Both the exception type and the exact message text are checked.
            Assert.Equal(message, Assert.Throws<ApplicationException>(drawing.Create).Message);
        }
    }
}
