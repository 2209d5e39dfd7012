using Telderel.CAD;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;
using Xunit;

namespace Telderel.CAD.Tests
{
    public class ScriptAndLicenseTests
    {
        [Fact]
        public void ColorIndexScriptSetsEachColourBeforeItsSwatch()
        {
            StringWriter sw = new StringWriter();
            new ColorIndexDrawing().ExportSCR(sw);
            string[] lines = sw.ToString().Split(Environment.NewLine);

            int first = Array.IndexOf(lines, "_cecolor 1");
            Assert.True(first > 0);
            Assert.Equal("_cecolor 256", lines[0]);
            Assert.Equal("_solid 115.00,2875.00 115.00,3335.00 575.00,2875.00 575.00,3335.00", lines[first + 1]);
            Assert.Contains("_cecolor 255", lines);
        }

        [Fact]
        public void EachTextEndsWithAnEmptyLineBeforeTheNextCommand()
        {
            TubularFrameInteriorDoor door = new TubularFrameInteriorDoor { DrawingLanguage = "en" };
            TubularFrameInteriorDoorDrawing drawing = new TubularFrameInteriorDoorDrawing(door);
            drawing.Create();
            StringWriter sw = new StringWriter();
            drawing.ExportSCR(sw);
            string[] lines = sw.ToString().Split(Environment.NewLine);
            StringWriter note = new StringWriter();
            new NotImplementedDrawing().ExportSCR(note);

            Assert.Contains(lines, l => l.StartsWith("_text _justify _MC "));
            Assert.All(Enumerable.Range(0, lines.Length - 1).Where(i => lines[i].StartsWith("_text ")), i => Assert.Equal("", lines[i + 1]));
            Assert.EndsWith("Please ask for a drawing of this product." + Environment.NewLine + Environment.NewLine, note.ToString());
        }

        [Fact]
        public void LicenseKeyIsPassedOnOnlyWhenItChanges()
        {
            // The first empty key is no change, so it does not reach the library's check.
            License.LicenseString = string.Empty;
            Assert.ThrowsAny<Exception>(() => License.LicenseString = "NOT-A-KEY");
            // The same key again is not passed on, so the refusal is not repeated.
            License.LicenseString = "NOT-A-KEY";
            Assert.ThrowsAny<Exception>(() => License.LicenseString = "OTHER-KEY");
        }
    }
}
