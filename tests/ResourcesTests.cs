/*
 * Each test switches the language through a new Drawing and checks which resource strings later
 * code uses. The resource culture is static, so the class saves it on construction and puts it
 * back on Dispose.
 */
using System.Globalization;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;
using Telderel.CAD.Properties;
using Xunit;

namespace Telderel.CAD.Tests
{
    public class ResourcesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so the culture a
        /// test sets does not carry over into other tests.
        /// </summary>
        private readonly CultureInfo _culture = Resources.Culture;

        public void Dispose() => Resources.Culture = _culture;

        [Theory]
        [InlineData("en", "Steel tubular frame side door 45mm ISO door leaf")]
        [InlineData("nl", "Zijdeur met stalen buisframe, 45 mm ISO-deurblad")]
        [InlineData("de", "Nebentür mit Stahlrohrrahmen, 45 mm ISO-Türblatt")]
        [InlineData("", "Nebentür mit Stahlrohrrahmen, 45 mm ISO-Türblatt")]
        public void ModelTakesItsProductNameFromTheLastDrawingLanguage(string language, string productName)
        {
            // The Drawing is thrown away; only the side effect of setting Language matters. The
            // expected data shows an empty language giving the German name.
            new Drawing { Language = language };

            Assert.Equal(productName, new SideDoor().Specifications.ProductName);
        }

        [Fact]
        public void NotImplementedScriptWritesTheEnglishNote()
        {
            // German is set, yet the expected note text is English.
            new Drawing { Language = "de" };
            StringWriter sw = new StringWriter();
            new NotImplementedDrawing().ExportSCR(sw);
            string script = sw.ToString();

            Assert.Contains("_text 0.00,200.00 70.00 0.00,2400.00 This drawing is not implemented yet.", script);
            Assert.Contains("Please ask for a drawing of this product.", script);
        }
    }
}
