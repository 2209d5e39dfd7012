/*
 * Checks the outlines that door sections draw in their cross-section views. Each test builds a
 * door or a bare section, has it draw into a command list, and compares the Pline vertices it gets
 * back. Most checks reduce a polyline to its bounding box with Bounds, so the order of its
 * vertices does not matter. The last theory only needs every Draw call to finish, for every leaf
 * variant, motif and height on three door kinds.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Model;
using Telderel.CAD.Model.Parts;
using Xunit;

namespace Telderel.CAD.Tests
{
    public class CrossSectionTests
    {
        /// <summary>
        /// Reduces any vertex sequence to (min X, max X, min Y, max Y), so a face can be matched
        /// regardless of which end its vertices start from; an empty sequence would make Min throw.
        /// </summary>
        private static (double MinX, double MaxX, double MinY, double MaxY) Bounds(IEnumerable<Vertex> vertices) =>
            (vertices.Min(v => v.X), vertices.Max(v => v.X), vertices.Min(v => v.Y), vertices.Max(v => v.Y));

        [Fact]
        public void SideDoorSectionAACutsTheProfileAroundTheOpening()
        {
            SideDoor door = new SideDoor();
            door.DoorLeaf.DoorleafVariant = DoorleafVariant.Iso45;
            // The section at index 1 is the one cut here; the door's other sections keep their
            // defaults.
            SideDoorDoorLeafSection section = door.DoorLeaf.Sections[1];
            section.Height = 500;
            section.Opening = Opening.Variante1;
            List<Command> commands = new List<Command>();

            // Draw appends to the list it is given, so the command list starts empty and holds
            // only this section's output.
            section.Draw(commands, Views.CrossSectionAA, new XY(), door);

            // Variante1 on a 500 Sicke section: glass 236 high centred at 180.75, so the outside
            // (x = 0) and inside (x = 45) faces stop at 298.75 above it and 62.75 below it.
            List<Pline> faces = commands.OfType<Pline>().Where(p => p.Vertices.All(v => v.X >= 0 && v.X <= 45)).ToList();
            // Two faces above the glass and two below, each split at x 22.5, in the order upper
            // outside, upper inside, lower outside, lower inside. Worked: the glass spans 180.75 ±
            // 236 / 2, so it runs from 62.75 to 298.75.
            Assert.Equal(4, faces.Count);
            Assert.Equal((0, 22.5, 298.75, 500), Bounds(faces[0].Vertices));
            Assert.Equal((22.5, 45, 298.75, 500), Bounds(faces[1].Vertices));
            Assert.Equal((0, 22.5, 0, 62.75), Bounds(faces[2].Vertices));
            Assert.Equal((22.5, 45, 0, 62.75), Bounds(faces[3].Vertices));
        }

        [Fact]
        public void AnOpeningUpToTheSectionTopLeavesEachFaceBelowItAtItsOwnX()
        {
            // A hand-built section with straight faces at x 0 and x 45, so any cut in the output
            // comes from GetCommands alone.
            IsoCrossSection section = new IsoCrossSection { Height = 500 };
            section.Outside.AddRange(new[] { new Vertex { X = 0, Y = 500 }, new Vertex { X = 0, Y = 0 } });
            section.Inside.AddRange(new[] { new Vertex { X = 45, Y = 500 }, new Vertex { X = 45, Y = 0 } });

            // A 200 high opening centred at 450 runs from 350 past the top, so only the parts below 350 are drawn.
            List<Pline> faces = section.GetCommands(0, 0, 45, 450, 200).OfType<Pline>().ToList();

            // Worked: 450 − 200 / 2 = 350 and 450 + 100 = 550, which is past the 500 top. Nothing
            // above the opening is left, so each face keeps only its part from 350 down to 0, at
            // its own x.
            Assert.Equal(new[] { (0.0, 350.0), (0.0, 0.0) }, faces[0].Vertices.Select(v => (v.X, v.Y)));
            Assert.Equal(new[] { (45.0, 350.0), (45.0, 0.0) }, faces[1].Vertices.Select(v => (v.X, v.Y)));
        }

        [Theory]
        [InlineData(DoorPanelEdge.Dickfalz, FrameKind.Umfassungszarge, "DE-PRE-VS-UZG", -42, 39)]
        [InlineData(DoorPanelEdge.Stumpf, FrameKind.Gegenzarge, "DE-PLA-VS-GEZ", -26, 39)]
        [InlineData(DoorPanelEdge.Dickfalz, FrameKind.Eckzarge, "DE-PRE-VS-EZG", -42, 39)]
        public void HeadProfileSpansTheFrameWidthUpToTheJointLines(DoorPanelEdge rabbet, FrameKind kind, string key, double bottom, double top)
        {
            // ThroatWidth 150 is the value passed, negated, as the first GetCommands argument
            // below.
            SteelDoorFrame frame = new SteelDoorFrame { Rabbet = rabbet, FrameKind = kind, ThroatWidth = 150 };
            // The expected right edge of the profile depends only on the rabbet.
            double front = rabbet == DoorPanelEdge.Dickfalz ? 12.5 : 12.0;

            // The arguments DrawHeader passes for these frames.
            Pline outline = Assert.IsType<Pline>(Assert.Single(Constants.SteelCrossSections[key].GetCommands(-frame.ThroatWidth, 0, 1, 1, 0, 0)));

            // The outline must run from front minus the frame width up to front, so the profile
            // must agree with GetFrameWidth for each key. The Y limits come from the inline data.
            Assert.Equal((front - frame.GetFrameWidth(), front, bottom, top), Bounds(outline.Vertices));
        }

        [Theory]
        [InlineData(DoorleafVariant.Iso20)]
        [InlineData(DoorleafVariant.Iso45)]
        [InlineData(DoorleafVariant.Iso70)]
        public void EverySectionAATheDoorsDrawHasItsProfile(DoorleafVariant variant)
        {
            // One door of each kind, all with the same leaf variant. The garage door sets it on
            // Paneling rather than on DoorLeaf.
            SectionalDoor sectionalDoor = new SectionalDoor();
            sectionalDoor.DoorLeaf.DoorleafVariant = variant;
            SideDoor sideDoor = new SideDoor();
            sideDoor.DoorLeaf.DoorleafVariant = variant;
            HingedGarageDoor garageDoor = new HingedGarageDoor();
            garageDoor.Paneling.DoorleafVariant = variant;

            // Unbekannt is skipped, so every real motif is tried.
            foreach (SectionMotif motif in Enum.GetValues<SectionMotif>().Where(m => m != SectionMotif.Unbekannt))
            {
                // Iso20 has no embossed cassette: the sectional door builds no key for it.
                if (variant == DoorleafVariant.Iso20 && motif == SectionMotif.Kassettenprägung)
                {
                    continue;
                }
                // Each height is tried with every motif. The test fails only if a Draw call
                // throws, and it passes once all of them finish.
                foreach (int height in new[] { 325, 350, 375, 400, 425, 450, 500, 525 })
                {
                    SectionalDoorDoorLeafSection sectional = sectionalDoor.DoorLeaf.Sections[1];
                    sectional.SectionMotif = motif;
                    sectional.Height = height;
                    // Each Draw call gets its own new list, because only whether the call
                    // completes is checked.
                    sectional.Draw(new List<Command>(), Views.CrossSectionAA, new XY(), sectionalDoor);
                    SideDoorDoorLeafSection side = sideDoor.DoorLeaf.Sections[1];
                    side.SectionMotif = motif;
                    side.Height = height;
                    side.Draw(new List<Command>(), Views.CrossSectionAA, new XY(), sideDoor);
                    HingedGarageDoorPanelSection panel = garageDoor.Paneling.Sections[1];
                    panel.SectionMotif = motif;
                    panel.Height = height;
                    // A-A draws the profile for horizontal sections, B-B for vertical ones.
                    garageDoor.Paneling.HasVerticalSectionLayout = false;
                    panel.Draw(new List<Command>(), Views.CrossSectionAA, new XY(), garageDoor);
                    garageDoor.Paneling.HasVerticalSectionLayout = true;
                    // The B-B call passes three extra arguments that the A-A calls do not.
                    panel.Draw(new List<Command>(), Views.CrossSectionBB, new XY(), garageDoor, 1163, false, false);
                }
            }
        }
    }
}
