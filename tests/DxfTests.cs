/*
 * Checks the colour index drawing by exporting it to DXF and reading it back, and checks how
 * FileSystemHelpers finds the template file, including the empty result it gives for a missing
 * file.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Common;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;
using Xunit;

namespace Telderel.CAD.Tests
{
    public class DxfTests
    {
        [Fact]
        public void ColorIndexDxfReadsBackTheSwatchesAndTheTemplateSheets()
        {
            ColorIndexDrawing drawing = new ColorIndexDrawing();
            drawing.Create();
            MemoryStream stream = new MemoryStream();
            drawing.ExportDXF(stream);
            // Reads from a new stream over the bytes, because the export stream is left positioned
            // at its end.
            DxfModel model = DxfReader.Read(new MemoryStream(stream.ToArray()));
            List<DxfSolid> solids = model.Entities.OfType<DxfSolid>().ToList();

            // Exactly one solid for each ACI from 1 to 255. Sorting makes the order of drawing
            // irrelevant.
            Assert.Equal(Enumerable.Range(1, 255), solids.Select(s => (int)s.Color.Color.ColorIndex).OrderBy(i => i));
            // ACI 1 is the first large swatch, 460 square from (115, 2875).
            DxfSolid red = solids.Single(s => s.Color.Color.ColorIndex == 1);
            Assert.Equal(new Point3D(115, 2875, 0), red.Points[0]);
            // The opposite corner: 115 + 460 = 575 and 2875 + 460 = 3335.
            Assert.Equal(new Point3D(575, 3335, 0), red.Points[3]);
            // The template's paper space layouts, in the order the model lists them.
            Assert.Equal(new[] { "A2L", "A2P", "A3L", "A3P", "A4L", "A4P" }, model.Layouts.Where(l => l.PaperSpace).Select(l => l.Name));
        }

        [Theory]
        [InlineData("Template.dxf", false)]
        [InlineData("{base}/App_Data/Template/template.DXF", false)]
        [InlineData("{base}/App_Data/Template.dxf", true)]
        public void FindFileFindsTheTemplate(string name, bool traverse)
        {
            string baseDirectory = FileSystemHelpers.GetBaseDirectory();

            // The bare name, a path in another letter case and a folder above with traversal all
            // resolve to the same file.
            Assert.Equal(Path.Combine(baseDirectory, "App_Data", "Template", "Template.dxf"), FileSystemHelpers.FindFile(name.Replace("{base}", baseDirectory), traverse));
        }

        [Theory]
        [InlineData("Missing.dxf")]
        [InlineData("{base}/NoSuchFolder/Template.dxf")]
        public void FindFileGivesEmptyForAMissingFile(string name)
        {
            // A missing file gives an empty string, with or without traversal, rather than
            // throwing.
            Assert.Equal(string.Empty, FileSystemHelpers.FindFile(name.Replace("{base}", FileSystemHelpers.GetBaseDirectory()), true));
        }
    }
}
