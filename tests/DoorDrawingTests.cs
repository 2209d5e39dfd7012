/*
 * Tests complete door drawings, built on the shipped template, by looking into the DXF model they
 * produce. Doors come from the DoorModels factories, which are imported statically. Each test may
 * change a few properties, then calls Create, which runs the drawing and returns its single sheet.
 * Elements are found by fixed x or y coordinates relative to where each elevation or section
 * starts, such as section labels found with TextsAt. The tests also check title block fields, the
 * paper layout that was chosen, and what is thrown when the template is missing.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;
using Telderel.CAD.Properties;
using WW.Cad.Model.Entities;
using Xunit;
using static Telderel.CAD.Tests.DoorModels;

namespace Telderel.CAD.Tests
{
    public class DoorDrawingTests
    {
        // The height labels the elevations write on the leaf sections, bottom to top.
        private static readonly string[] SideDoorSections = { "525/511", "525", "525", "525/428" };
        /// <summary>
        /// In the same bottom-to-top order as TextsAt returns them.
        /// </summary>
        private static readonly string[] GarageDoorSections = { "500/471", "500", "500", "500/466" };
        /// <summary>
        /// The sectional door's leaf labels its sections by name instead of by height.
        /// </summary>
        private static readonly string[] SectionalDoorSections = { "Bottom Section", "Lock Section", "Middle Section 1", "Top Section" };

        // Horizontal two-point polylines in the roller door's elevation at x 2550, as (from x, to x, y).
        private static IEnumerable<(double, double, double)> Bars(DrawingSheet sheet) =>
            sheet.Model.Entities.OfType<DxfLwPolyline>().Where(p => p.Vertices.Count == 2 && p.Vertices[0].Y == p.Vertices[1].Y && p.Vertices[0].Y > 0 && p.Vertices[0].X >= 2550)
                .Select(p => (p.Vertices[0].X, p.Vertices[1].X, p.Vertices[0].Y));

        [Fact]
        public void SideDoorDrawsItsLeafSectionsOnAnA4PortraitSheet()
        {
            // Create fails the test unless the drawing yields exactly one sheet.
            DrawingSheet sheet = Create(new SideDoorDrawing(Side()));

            // The elevation at x 2250 labels the leaf's four sections.
            Assert.Equal(SideDoorSections, TextsAt(sheet, 2250 + 93));
            // ProjectName and DrawingNumber come from the JSON header that DoorModels adds to
            // every model.
            Assert.Equal(("A4P", "Demo project", "D-1", "1:20"), (sheet.Layout.Name, Field(sheet, "PROJECTNAME"), Field(sheet, "DRAWINGNUMBER"), Field(sheet, "SCALE")));
        }

        /// <summary>
        /// On the 1000 wide frame the labels sit either 93 from the left edge or at 907, which is
        /// 93 in from the right. Reversing the opening direction moves them to the other side, just
        /// as reversing the hinge does. The last row uses a 1300 wide frame to check the shifted
        /// origin.
        /// </summary>
        [Theory]
        [InlineData(OpeningDirection.Auswärt, HingeSide.Links, 1000, 2250 + 93)]
        [InlineData(OpeningDirection.Auswärt, HingeSide.Rechts, 1000, 2250 + 907)]
        [InlineData(OpeningDirection.Einwärt, HingeSide.Links, 1000, 2250 + 907)]
        [InlineData(OpeningDirection.Einwärt, HingeSide.Rechts, 1300, 2175 + 93)]
        public void SideDoorLabelsItsSectionsOnTheHingeSideOfTheElevation(OpeningDirection direction, HingeSide hinge, double width, double x)
        {
            // Frames wider than 1200 move the elevation from 2250 to 2175.
            SideDoor door = Side();
            (door.DoorLeaf.OpeningDirection, door.DoorLeaf.HingeSide) = (direction, hinge);
            (door.DoorFrame.CoordinatingSizeWidth, door.DoorLeaf.CoordinatingSizeWidth) = (width, width);

            // Frame and leaf widths change together, so the frame stays as wide as the leaf.
            Assert.Equal(SideDoorSections, TextsAt(Create(new SideDoorDrawing(door)), x));
        }

        [Fact]
        public void HingedGarageDoorDrawsItsPanelSectionsOnAnA3LandscapeSheet()
        {
            HingedGarageDoor door = Garage();
            DrawingSheet sheet = Create(new HingedGarageDoorDrawing(door));

            // The garage door's elevation starts at 2850, and its labels sit 153 to the right of
            // that.
            Assert.Equal(GarageDoorSections, TextsAt(sheet, 2850 + 153));
            // TITLE2 carries the model's Description; PRODUCT is compared with whatever the model
            // reports.
            Assert.Equal(("A3L", door.Specifications.ProductName, "Hinged garage door"), (sheet.Layout.Name, Field(sheet, "PRODUCT"), Field(sheet, "TITLE2")));
        }

        /// <summary>
        /// The two x values add up to the 2400 frame width, so the active-leaf dimension starts at
        /// one edge of the frame or the other, depending on direction and hinge together.
        /// </summary>
        [Theory]
        [InlineData(OpeningDirection.Auswärt, HingeSide.Links, 34)]
        [InlineData(OpeningDirection.Auswärt, HingeSide.Rechts, 2366)]
        [InlineData(OpeningDirection.Einwärt, HingeSide.Links, 2366)]
        [InlineData(OpeningDirection.Einwärt, HingeSide.Rechts, 34)]
        public void HingedGarageDoorSectionBBMeasuresTheActiveLeafOnItsSide(OpeningDirection direction, HingeSide hinge, double x)
        {
            HingedGarageDoor door = Garage();
            (door.Paneling.OpeningDirection, door.Paneling.HingeSide) = (direction, hinge);
            DrawingSheet sheet = Create(new HingedGarageDoorDrawing(door));

            // Single requires exactly one dimension with this text. In DXF, "<>" in a dimension
            // text stands for the measured value.
            DxfDimension.Aligned active = sheet.Model.Entities.OfType<DxfDimension.Aligned>().Single(d => d.Text == Resources.ActiveDoor + " <>");
            Assert.Equal(2850 + x, active.ExtensionLine1StartPoint.X);
        }

        [Fact]
        public void DoorLeafDrawsTheSectionalDoorsSectionsOnAnA4LandscapeSheet()
        {
            // The sectional door model has no DoorLeaf entry in its JSON, so the leaf uses the
            // model's defaults.
            DrawingSheet sheet = Create(new DoorLeafDrawing(Sectional()));

            // The leaf sits in the 2500 opening at x 2700; each section is labelled 165 right of it.
            Assert.Equal(SectionalDoorSections, TextsAt(sheet, 2700 + 2500 + 165));
            // The JSON names neither the product nor the leaf variant, so both fields show values
            // the model supplies.
            Assert.Equal(("A4L", "Zalbera E", "iso 45"), (sheet.Layout.Name, Field(sheet, "PRODUCT"), Field(sheet, "MATERIAL")));
        }

        [Fact]
        public void DoorLeafSectionBBCutsTheSectionTheElevationMarksAboveAPassDoor()
        {
            // A pass door through the lower three sections and a window in the fourth: the section
            // mark stays in the third section, so B-B shows no window.
            SectionalDoor door = Sectional();
            (door.DoorLeaf.PassDoor, door.DoorLeaf.PassDoorSectionCount) = (true, 3);
            // Index 3 is the fourth section, directly above the three sections the pass door
            // takes.
            SectionalDoorDoorLeafSection top = door.DoorLeaf.Sections[3];
            (top.Opening, top.OpeningCount, top.OpeningDistance1) = (Opening.Variante1, 1, 1250);
            // The drawing is built and created directly here, instead of through
            // DoorModels.Create, so that its Commands can be read before any export.
            DoorLeafDrawing drawing = new DoorLeafDrawing(door);

            drawing.Create();

            // The names of all block inserts the drawing issued, which show which views contain
            // the window.
            List<string> blocks = drawing.Commands.OfType<Drafting.Insert>().Select(i => i.Name).ToList();
            // The window shows up as the VA block but not as the HS block.
            Assert.Contains("DE-ISO45-VA-VAR1", blocks);
            Assert.DoesNotContain("DE-ISO45-HS-VAR1", blocks);
        }

        [Fact]
        public void DoorMovementDrawsTheTrackToTheInstallationDepthOnSheet2()
        {
            // The door movement drawing puts this on sheet 2, as the SHEETNUMBER field checked
            // below shows.
            DrawingSheet sheet = Create(new DoorMovementDrawing(Sectional()));

            // Section C-C at x 1500: the track outline reaches 2745 deep at the 2240 installation height.
            Assert.Contains(sheet.Model.Entities.OfType<DxfLwPolyline>(), p => p.Closed && p.Vertices[0].X == 1500 && p.Vertices[2].X == 1500 + 2745 && p.Vertices[2].Y == 2240);
            // MATERIAL names the leaf variant, as it does on the leaf drawing.
            Assert.Equal(("A4L", "2", "iso 45"), (sheet.Layout.Name, Field(sheet, "SHEETNUMBER"), Field(sheet, "MATERIAL")));
        }

        /// <summary>
        /// In the opening, the outline moves left by the 240 wall thickness that DoorModels sets,
        /// and the 145 top profile moves it 5 more. For example, 1500 − 240 − 5 = 1255, while the
        /// 2745 depth stays the same.
        /// </summary>
        [Theory]
        [InlineData(DoorInstallation.HinterÖffnung, FrameCoverTopProfile._145, 1500)]
        [InlineData(DoorInstallation.InÖffnung, FrameCoverTopProfile.Ohne, 1500 - 240)]
        [InlineData(DoorInstallation.InÖffnung, FrameCoverTopProfile._145, 1500 - 240 - 5)]
        public void DoorMovementMovesTheLeafAndTrackIntoTheOpening(DoorInstallation installation, FrameCoverTopProfile profile, double x)
        {
            SectionalDoor door = Sectional();
            (door.TrackSystem.Installation, door.TrackSystem.FrameCoverTopProfile) = (installation, profile);
            DrawingSheet sheet = Create(new DoorMovementDrawing(door));

            Assert.Contains(sheet.Model.Entities.OfType<DxfLwPolyline>(), p => p.Closed && p.Vertices[0].X == x && p.Vertices[2].X == x + 2745);
        }

        [Theory]
        [InlineData(DoorleafVariant.Iso20, "iso 20")]
        [InlineData(DoorleafVariant.Iso70, "iso 70")]
        [InlineData(DoorleafVariant.Holz45, "Holz 45")]
        public void BothSectionalDoorSheetsNameTheLeafMaterial(DoorleafVariant variant, string material)
        {
            SectionalDoor door = Sectional();
            door.DoorLeaf.DoorleafVariant = variant;

            // Both drawings read the material from the same door model, so each variant must give
            // the same name on both.
            Assert.Equal(material, Field(Create(new DoorLeafDrawing(door)), "MATERIAL"));
            Assert.Equal(material, Field(Create(new DoorMovementDrawing(door)), "MATERIAL"));
        }

        [Fact]
        public void DoorCurtainDrawsEachSlatOnAnA4LandscapeSheet()
        {
            // The roller door has 25 slats and a 2000 high opening.
            DrawingSheet sheet = Create(new DoorCurtainDrawing(Roller()));

            // The elevation at x 2550 stacks 25 slats of 81 on the 21 high end slat seal, and
            // section A-A at x 1150 shows the 34 deep guide up to the 2000 high opening.
            Assert.Equal(Enumerable.Range(0, 25).Select(i => (2550.0, 2550.0 + 2500, 21.0 + 81 * i)), Bars(sheet).Where(b => b.Item3 < 2000));
            // This finds the vertical guide face at x 1184, whose second vertex reaches the top of
            // the opening.
            Assert.Contains(sheet.Model.Entities.OfType<DxfLwPolyline>(), p => p.Vertices.All(v => v.X == 1150 + 34) && p.Vertices[1].Y == 2000);
            Assert.Equal(("A4L", "Novorol", "77"), (sheet.Layout.Name, Field(sheet, "PRODUCT"), Field(sheet, "MATERIAL")));
        }

        /// <summary>
        /// Only installation in the opening shortens the slats, by 180 at each end: 2500 − 180 =
        /// 2320.
        /// </summary>
        [Theory]
        [InlineData(DoorInstallation.HinterÖffnung, 0, 2500)]
        [InlineData(DoorInstallation.vorÖffnung, 0, 2500)]
        [InlineData(DoorInstallation.InÖffnung, 180, 2320)]
        public void DoorCurtainSlatsRunBetweenTheGuides(DoorInstallation installation, double from, double to)
        {
            RollerDoor door = Roller();
            door.GuideSystem.Installation = installation;

            // All bars run the same span, so the first one is enough.
            Assert.Equal((2550 + from, 2550 + to), Bars(Create(new DoorCurtainDrawing(door))).Select(b => (b.Item1, b.Item2)).First());
        }

        /// <summary>
        /// A curtain or leaf wider than 3000, or a movement taller than 2750, moves the drawing
        /// from A4L to A3L, and the table shifts with the paper.
        /// </summary>
        [Theory]
        [InlineData("curtain", 3000, "A4L", 6300)]
        [InlineData("curtain", 3001, "A3L", 8955)]
        [InlineData("leaf", 3000, "A4L", 6350)]
        [InlineData("leaf", 3001, "A3L", 8955)]
        [InlineData("movement", 2750, "A4L", 6350)]
        [InlineData("movement", 2751, "A3L", 8955)]
        public void TheTableGoesOnThePaperTheOpeningPicks(string drawing, double size, string paper, double x)
        {
            // Wider curtains and leaves, or a taller movement, go on A3.
            DrawingSheet sheet = Create(drawing switch
            {
                "curtain" => new DoorCurtainDrawing(Roller(size)),
                "leaf" => new DoorLeafDrawing(Sectional(width: size)),
                _ => new DoorMovementDrawing(Sectional(height: size)),
            });

            Assert.Equal(paper, sheet.Layout.Name);
            // The smallest x among texts beyond 6000 gives the table's leftmost column. Texts are
            // placed as TextsAt places them, at the second alignment point when there is one.
            Assert.Equal(x, sheet.Model.Entities.OfType<DxfText>().Select(t => (t.AlignmentPoint2 ?? t.AlignmentPoint1).X).Where(tx => tx > 6000).Min());
        }

        [Fact]
        public void ADoorDrawingWithoutItsTemplateFailsAtTheSheetsTitleBlock()
        {
            // A template that is not found gives an empty model, which has no title block.
            SideDoorDrawing drawing = new SideDoorDrawing(Side()) { Template = "Missing.dxf" };

            // With the template missing, the model is empty and the sheet finds no title block, so
            // Create throws this message.
            Assert.Equal("Paperspace layout without titleblock!", Assert.Throws<ApplicationException>(drawing.Create).Message);
        }

        [Fact]
        public void HingedGarageDoorSectionalDoorDrawsBothDoorsOnAnA2Sheet()
        {
            // The combined drawing reads PRODUCT from the garage door.
            HingedGarageDoor garage = Garage();
            DrawingSheet sheet = Create(new HingedGarageDoorSectionalDoorDrawing(garage, Sectional()));

            // The sectional door starts 1500 right of the 2400 wide garage door at 2350.
            Assert.Equal(GarageDoorSections, TextsAt(sheet, 2350 + 153));
            // Worked: 2350 + 2400 + 1500 = 6250 is where the sectional door starts, and 2665 is
            // its 2500 width plus the same 165 label offset as on its own sheet.
            Assert.Equal(SectionalDoorSections, TextsAt(sheet, 2350 + 2400 + 1500 + 2665));
            Assert.Equal(("A2L", garage.Specifications.ProductName), (sheet.Layout.Name, Field(sheet, "PRODUCT")));
        }

        [Fact]
        public void HingedGarageDoorSideDoorDrawsBothDoorsOnAnA3Sheet()
        {
            DrawingSheet sheet = Create(new HingedGarageDoorSideDoorDrawing(Garage(), Side()));

            // The side door starts 1000 right of the garage door.
            Assert.Equal(GarageDoorSections, TextsAt(sheet, 2350 + 153));
            // Worked: 2350 + 2400 + 1000 + 93 = 5843, the side door's usual 93 offset from its own
            // start.
            Assert.Equal(SideDoorSections, TextsAt(sheet, 2350 + 2400 + 1000 + 93));
            Assert.Equal(("A3L", "Hinged garage door"), (sheet.Layout.Name, Field(sheet, "TITLE2")));
        }

        [Fact]
        public void SideDoorHingedGarageDoorLiftsTheSideDoorByTheFloorDifference()
        {
            SideDoor side = Side();
            side.HeightDifferenceFloors = 150;
            DrawingSheet sheet = Create(new SideDoorHingedGarageDoorDrawing(side, Garage()));

            // The garage door starts 1000 right of the side door; only the side door is lifted.
            Assert.Equal(SideDoorSections, TextsAt(sheet, 2250 + 93));
            // The order is reversed compared with the garage-first drawings: the side door sits at
            // 2250 and is 1000 wide, then comes a 1000 gap before the garage door.
            Assert.Equal(GarageDoorSections, TextsAt(sheet, 2250 + 1000 + 1000 + 153));
            // The side door's bottom label includes the 150 floor difference. The garage door's
            // label below has none, which proves that only the side door was lifted.
            Assert.Contains(sheet.Model.Entities.OfType<DxfText>(), t => t.Text == "525/511" && t.AlignmentPoint1.Y == 2850 + 150 + 27 + 72);
            Assert.Contains(sheet.Model.Entities.OfType<DxfText>(), t => t.Text == "500/471" && t.AlignmentPoint1.Y == 2850 + 24.5 + 87);
            Assert.Equal(("A3L", "Side door"), (sheet.Layout.Name, Field(sheet, "TITLE2")));
        }

        /// <summary>
        /// A3L holds a sectional door up to 2500 by 2500. Going over in either width or height
        /// moves both doors to A2L.
        /// </summary>
        [Theory]
        [InlineData(2500, 2500, "A3L")]
        [InlineData(2510, 2000, "A2L")]
        [InlineData(2000, 2510, "A2L")]
        public void SideDoorSectionalDoorDrawsBothDoorsOnThePaperTheSectionalDoorPicks(double width, double height, string paper)
        {
            DrawingSheet sheet = Create(new SideDoorSectionalDoorDrawing(Side(), Sectional(width, height)));

            Assert.Equal(SideDoorSections, TextsAt(sheet, 2250 + 93));
            // The sectional door's label depends on its width: side door start, side door width,
            // gap, opening width, then the 165 offset.
            Assert.Equal(SectionalDoorSections, TextsAt(sheet, 2250 + 1000 + 1500 + width + 165));
            Assert.Equal((paper, "Side door"), (sheet.Layout.Name, Field(sheet, "TITLE2")));
        }
    }
}
