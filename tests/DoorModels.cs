/*
 * Builds door models from JSON with Newtonsoft, in the same form the configurator sends, and gives
 * helpers for reading what a drawing produced. Tests get a model from a factory, change what they
 * need, wrap it in a drawing, then call Create and inspect the single sheet with Field and
 * TextsAt. Each factory's fragment is merged with shared project fields, so every drawing gets the
 * same project name, drawing number and English texts.
 */
using Newtonsoft.Json;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;
using WW.Cad.Model.Entities;
using Xunit;

namespace Telderel.CAD.Tests
{
    /// <summary>
    /// The door models a configurator sends (../shared/inputs.md), read as the server reads them, all
    /// in English, and what a test looks at after Create().
    /// </summary>
    static class DoorModels
    {
        /// <summary>
        /// The fragment is inserted after the three header pairs, so it has to start with a
        /// property pair and bring no braces of its own. A duplicate of a header key would be read
        /// a second time.
        /// </summary>
        private static T Read<T>(string json) =>
            JsonConvert.DeserializeObject<T>("{\"ProjectName\":\"Demo project\",\"DrawingNumber\":\"D-1\",\"DrawingLanguage\":\"en\"," + json + "}");

        public static SideDoor Side() => Read<SideDoor>(@"""Description"":""Side door"",
            ""Construction"":{""WallOpeningWidth"":1090,""WallOpeningHeight"":2145,""WallThickness"":240,""FloorThickness"":180},
            ""DoorFrame"":{""CoordinatingSizeWidth"":1000,""CoordinatingSizeHeight"":2100,""FrameKind"":""Blockzarge"",""Installation"":""InÖffnung""},
            ""DoorLeaf"":{""CoordinatingSizeWidth"":1000,""CoordinatingSizeHeight"":2100,""OpeningDirection"":""Auswärt"",""HingeSide"":""Links"",""DoorleafVariant"":""Iso45"",""SectionCount"":4}");

        public static HingedGarageDoor Garage() => Read<HingedGarageDoor>(@"""Description"":""Hinged garage door"",
            ""Construction"":{""WallOpeningWidth"":2450,""WallOpeningHeight"":2125,""WallThickness"":240,""FloorThickness"":180},
            ""DoorFrame"":{""CoordinatingSizeWidth"":2400,""CoordinatingSizeHeight"":2100,""FrameKind"":""Blockzarge"",""Installation"":""InÖffnung""},
            ""Paneling"":{""OpeningDirection"":""Auswärt"",""HingeSide"":""Rechts"",""DoorleafVariant"":""Iso45"",""SectionCount"":4}");

        /// <summary>
        /// Each size fills both the wall opening and the order fields, so the opening and the
        /// ordered door always match. The doubles are joined into the JSON as text.
        /// </summary>
        public static SectionalDoor Sectional(double width = 2500, double height = 2125) => Read<SectionalDoor>(@"""Description"":""Sectional door"",
            ""Construction"":{""WallOpeningWidth"":" + width + @",""WallOpeningHeight"":" + height + @",""WallThickness"":240,""FloorThickness"":180},
            ""TrackSystem"":{""Installation"":""HinterÖffnung"",""SpringTechnology"":""Zugfeder"",""DoorLeafOperation"":""Novoport"",""InstallationDepth"":2745},
            ""Specifications"":{""OrderWidth"":" + width + @",""OrderHeight"":" + height + "}");

        /// <summary>
        /// Only the width can be changed; the opening height stays at 2000 and the slat count at
        /// 25.
        /// </summary>
        public static RollerDoor Roller(double width = 2500) => Read<RollerDoor>(@"""Description"":""Roller door"",
            ""Construction"":{""WallOpeningWidth"":" + width + @",""WallOpeningHeight"":2000,""WallThickness"":240,""FloorThickness"":180},
            ""DoorCurtain"":{""DoorCurtainVariant"":""Novorol77"",""SlatCount"":25},""GuideSystem"":{""Installation"":""HinterÖffnung""}");

        /// <summary>
        /// Reads the concrete single-swing type, then returns it as the base SteelDoor.
        /// </summary>
        public static SteelDoor Steel() => Read<SteelDoorSingleSwing>(@"""Description"":""Steel door"",""Paneling"":{""PanelEdge"":""Dickfalz""}");

        // The constructor builds a 1072 wide AluRS door with a transom.
        public static TubularFrameInteriorDoor Interior() => Read<TubularFrameInteriorDoor>(@"""Description"":""Interior door""");

        /// <summary>
        /// Creates the drawing on the shipped template and returns its one sheet.
        /// </summary>
        public static DrawingSheet Create(Drawing drawing)
        {
            // Create fills Sheets. Assert.Single fails the test if the drawing produced no sheet
            // or more than one.
            drawing.Create();
            return Assert.Single(drawing.Sheets);
        }

        /// <summary>
        /// Throws unless the title block has exactly one attribute with this tag.
        /// </summary>
        public static string Field(DrawingSheet sheet, string tag) => sheet.Titleblock.Attributes.Single(a => a.TagString == tag).Text;

        /// <summary>
        /// The texts of model space whose insertion point has this x, from the bottom up.
        /// </summary>
        public static string[] TextsAt(DrawingSheet sheet, double x) =>
            sheet.Model.Entities.OfType<DxfText>().Select(t => (t.AlignmentPoint2 ?? t.AlignmentPoint1, t.Text))
                .Where(t => t.Item1.X == x).OrderBy(t => t.Item1.Y).Select(t => t.Text).ToArray();
    }
}
