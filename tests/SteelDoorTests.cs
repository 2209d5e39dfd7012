using Newtonsoft.Json;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;
using WW.Cad.Model.Entities;
using Xunit;

namespace Telderel.CAD.Tests
{
    public class SteelDoorTests
    {
        /// <summary>
        /// Builds the model from JSON as the configurator sends it; the root's constructor supplies
        /// the sizes (1000 x 2125 doors, 2000 wide with two leaves of 978, a 1000 x 1000 hatch 750
        /// above the floor). Section A-A's leaf stands near sectionAA, the elevation and section
        /// B-B are centred on centre, and both show the leaves between leafEdges, hinged at hinges.
        /// </summary>
        [Theory]
        [InlineData(nameof(SteelDoorSingleSwing), "Links", "Dickfalz", 1250, 2750, new[] { 2250.0, 3250.0 }, new[] { 2250.0 })]
        [InlineData(nameof(SteelDoorSingleSwing), "Rechts", "Dickfalz", 3990, 2500, new[] { 2000.0, 3000.0 }, new[] { 3000.0 })]
        [InlineData(nameof(SteelDoorDoubleSwing), "Rechts", "Stumpf", 1250, 3250, new[] { 2272.0, 3250.0, 4228.0 }, new[] { 2272.0, 4228.0 })]
        [InlineData(nameof(SteelWallHatch), "Rechts", "Stumpf", 3990, 2500, new[] { 2000.0, 3000.0 }, new[] { 3000.0 })]
        public void DrawsFrameAndLeavesWhereTheLayoutPutsThem(string root, string hingeSide, string edge, double sectionAA, double centre, double[] leafEdges, double[] hinges)
        {
            string json = @"{""DrawingNumber"":""SD-0001"",""DrawingLanguage"":""en"",""Construction"":{""WallThickness"":240},
                ""Paneling"":{""PanelEdge"":""" + edge + @""",""HingeSide"":""" + hingeSide + @"""},""Specifications"":{""ProductName"":""T30-1""}}";
            SteelDoor door = (SteelDoor)JsonConvert.DeserializeObject(json, typeof(SteelDoor).Assembly.GetType("Telderel.CAD.Model." + root));
            bool hatch = door is SteelWallHatch;
            Drawing drawing = hatch ? new SteelWallHatchDrawing(door) : new SteelDoorDrawing(door);

            drawing.Create();

            DrawingSheet sheet = drawing.Sheets[0];
            Assert.Equal("T30-1", sheet.Titleblock.Attributes.Single(a => a.TagString == "PRODUCT").Text);
            Assert.Equal("SD-0001", sheet.Titleblock.Attributes.Single(a => a.TagString == "DRAWINGNUMBER").Text);

            List<DxfLwPolyline> plines = sheet.Model.Entities.OfType<DxfLwPolyline>().ToList();
            double width = door.DoorFrame.CoordinatingSizeWidth;
            double floor = hatch ? 750 : 0;
            double height = hatch ? 1000 : 2125;
            double sectionBB = floor - 1125;
            // Frame face in the elevation, 39 beyond the coordinating width.
            Assert.Contains(plines, p => p.Vertices.Min(v => v.X) == centre - width / 2 - 39 && p.Vertices.Max(v => v.X) == centre + width / 2 + 39);
            // The leaf in section A-A: 68 thick, from the frame's sill line up its height.
            double sill = floor + (hatch ? 5 : 0);
            Assert.Contains(plines, p => p.Vertices.Max(v => v.X) - p.Vertices.Min(v => v.X) == 68 && Math.Abs(p.Vertices.Min(v => v.X) - sectionAA) < 100
                && p.Vertices.Min(v => v.Y) == sill && p.Vertices.Max(v => v.Y) == sill + height);
            // The frame's head profile in section A-A reaches 39 above its head line.
            Assert.Contains(plines, p => Math.Abs(p.Vertices.Min(v => v.X) - sectionAA) < 150 && p.Vertices.Max(v => v.Y) == sill + height + 39);
            // Each leaf cut in section B-B.
            for (int i = 0; i + 1 < leafEdges.Length; i++)
            {
                Assert.Contains(plines, p => p.Vertices.All(v => Math.Abs(v.Y - sectionBB) < 60)
                    && p.Vertices.Min(v => v.X) == leafEdges[i] && p.Vertices.Max(v => v.X) == leafEdges[i + 1]);
            }
            // The elevation's opening lines meet halfway up each hinge edge.
            foreach (double hinge in hinges)
            {
                Assert.Contains(plines, p => p.Vertices.Any(v => v.X == hinge && v.Y == sill + height / 2));
            }
        }

        [Fact]
        public void AWoodStudWallsWrapAroundFrameLiesInTheWallBesideTheOpening()
        {
            SteelDoor door = DoorModels.Steel();
            (door.Construction.WallKind, door.Construction.FrameToWallDirection) = (WallKind.StänderwandHolz, FrameToWallDirection.Wandscheibe);
            door.DoorFrame.FrameKind = FrameKind.Umfassungszarge;

            DrawingSheet sheet = DoorModels.Create(new SteelDoorDrawing(door));

            // Section B-B: the 60 wide frame in the 120 wall stays left of 2250 and right of 3250,
            // where the 1000 wide leaf centred at 2750 stands.
            List<DxfLwPolyline> frames = sheet.Model.Entities.OfType<DxfLwPolyline>()
                .Where(p => p.Closed && p.Vertices.Min(v => v.Y) == -1100 && p.Vertices.Max(v => v.Y) == -1030).ToList();
            Assert.Equal(new[] { (2185.0, 2245.0), (3255.0, 3315.0) }, frames.Select(p => (p.Vertices.Min(v => v.X), p.Vertices.Max(v => v.X))).OrderBy(x => x));
        }

        [Fact]
        public void AVentsSlatsStartEightInsideItsTopEdgeAndStayInside()
        {
            List<Drafting.Command> commands = new List<Drafting.Command>();

            new SteelDoorPanelingVent().Draw(commands, Views.FrontElevation, new Drafting.XY(), new SteelDoorPaneling());

            // The default 500 x 420 vent spans y -210 to 210; its slats run across the full width.
            List<double> slats = commands.OfType<Drafting.Pline>().Where(p => p.Vertices.Count == 2 && p.Vertices[0].X == -250 && p.Vertices[1].X == 250).Select(p => p.Vertices[0].Y).ToList();
            Assert.Equal(-202, slats[0]);
            Assert.All(slats, y => Assert.InRange(y, -210, 210));
        }
    }
}
