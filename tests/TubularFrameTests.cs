/*
 * Builds exterior and interior tubular frame door drawings with English labels and checks where
 * their outlines land in model space and which sheet size is picked. Created chooses the drawing
 * class by door type and calls Create, so the sheets exist before any assertion reads them.
 * AssertRectangle then searches only the first sheet's model for a closed polyline with the given
 * extremes. The expected coordinates are traced from the elevation origin by adding joints and
 * profile widths.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;
using WW.Cad.Model.Entities;
using Xunit;

namespace Telderel.CAD.Tests
{
    public class TubularFrameTests
    {
        private static Drawing Created(TubularFrame door)
        {
            door.DrawingLanguage = "en";
            // Any door that is not an exterior door is cast to an interior one, so another
            // TubularFrame subtype would throw InvalidCastException here.
            Drawing drawing = door is TubularFrameExteriorDoor exterior ? new TubularFrameExteriorDoorDrawing(exterior) : new TubularFrameInteriorDoorDrawing((TubularFrameInteriorDoor)door);
            drawing.Create();
            return drawing;
        }

        // A closed model-space polyline spanning exactly these world corners.
        private static void AssertRectangle(Drawing drawing, double left, double bottom, double right, double top)
        {
            // Only vertex extremes are compared, with exact double equality: any closed polyline
            // spanning this box passes, while a corner off by any rounding fails.
            Assert.Contains(drawing.Sheets[0].Model.Entities.OfType<DxfLwPolyline>(), p => p.Closed &&
                p.Vertices.Min(v => v.X) == left && p.Vertices.Max(v => v.X) == right &&
                p.Vertices.Min(v => v.Y) == bottom && p.Vertices.Max(v => v.Y) == top);
        }

        [Fact]
        public void ExteriorDoorDrawsFrameLeafAndGlassWhereTheGridPutsThem()
        {
            Drawing drawing = Created(new TubularFrameExteriorDoor());

            // Elevation at (440 + 750, 860 + 2450) on A3P; the frame starts after the 10 joint and
            // the 48 widening. AluT0 leaf 53 inside the frame, 7 over the floor; leaf profile 72.
            AssertRectangle(drawing, 1190 + 10, 3310, 1190 + 58, 3310 + 2315);
            AssertRectangle(drawing, 1190 + 58, 3310, 1190 + 1058, 3310 + 2315);
            // The leaf insets the 58 to 1058 frame box by 53: 58 + 53 = 111, 1058 - 53 = 1005,
            // 2315 - 53 = 2262; the glass insets the leaf by 72: 111 + 72 = 183, 7 + 72 = 79, 2262
            // - 72 = 2190.
            AssertRectangle(drawing, 1190 + 111, 3310 + 7, 1190 + 1005, 3310 + 2262);
            AssertRectangle(drawing, 1190 + 183, 3310 + 79, 1190 + 933, 3310 + 2190);
            // Every sheet, not just the first, must carry a title block.
            Assert.All(drawing.Sheets, s => Assert.NotNull(s.Titleblock));
        }

        [Fact]
        public void InteriorDoorDrawsTheTransomOverTheDoor()
        {
            Drawing drawing = Created(new TubularFrameInteriorDoor(TubularFrameVariant.AluT30));

            // The transom sits over the 2315 door past the 5 coupling joint; its glass is one 50
            // frame profile in. The AluT30 leaf is 52 inside the frame, its profile 67.
            AssertRectangle(drawing, 1190 + 62, 3310 + 2320, 1190 + 1062, 3310 + 3225);
            // Transom glass: 62 + 50 = 112, 1062 - 50 = 1012, 2320 + 50 = 2370, 3225 - 50 = 3175,
            // where 2320 = 2315 + 5.
            AssertRectangle(drawing, 1190 + 112, 3310 + 2370, 1190 + 1012, 3310 + 3175);
            AssertRectangle(drawing, 1190 + 62, 3310, 1190 + 1062, 3310 + 2315);
            // Leaf 52 in: 62 + 52 = 114, 1062 - 52 = 1010, 2315 - 52 = 2263; its glass 67 further
            // in: 181, 74, 2196.
            AssertRectangle(drawing, 1190 + 114, 3310 + 7, 1190 + 1010, 3310 + 2263);
            AssertRectangle(drawing, 1190 + 181, 3310 + 74, 1190 + 943, 3310 + 2196);
            Assert.All(drawing.Sheets, s => Assert.NotNull(s.Titleblock));
        }

        /// <summary>
        /// A width of 3000 stays on A3 portrait; at 3001 the exterior door moves to A3 landscape
        /// while the interior door goes to A2 landscape.
        /// </summary>
        [Theory]
        [InlineData(false, 3000.0, Media.A3P)]
        [InlineData(false, 3001.0, Media.A3L)]
        [InlineData(true, 3001.0, Media.A2L)]
        public void WideOpeningTakesTheLargerSheet(bool interior, double wallOpeningWidth, Media media)
        {
            TubularFrame door = interior ? new TubularFrameInteriorDoor(TubularFrameVariant.AluT30) : new TubularFrameExteriorDoor();
            // Set before Created builds the drawing, since the sheet choice depends on it.
            door.Construction.WallOpeningWidth = wallOpeningWidth;

            Drawing drawing = Created(door);

            Assert.Equal(media, drawing.Sheets[0].Medianame);
            Assert.NotNull(drawing.Sheets[0].Titleblock);
        }
    }
}
