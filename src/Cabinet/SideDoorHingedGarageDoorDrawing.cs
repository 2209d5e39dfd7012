/*
 * Lays out a side door with a hinged garage door to its right on one Media.A3L sheet. The side
 * door supplies the language and, through SideDoorDrawingSheet, the title block. It gets section
 * AA, section BB, the front elevation and an optional legend, with a floor-height offset on the
 * upper views. The hinged garage door gets a front elevation above a section BB, placed past the
 * side door's coordinating width.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Model;

namespace Telderel.CAD.Cabinet
{
    public class SideDoorHingedGarageDoorDrawing : Drawing
    {
        private SideDoor _sideDoor;
        private HingedGarageDoor _hingedGarageDoor;

        public SideDoorHingedGarageDoorDrawing(SideDoor sideDoor, HingedGarageDoor hingedGarageDoor)
        {
            // Both fields are set before GetCommands, which reads them through the properties.
            _sideDoor = sideDoor;
            _hingedGarageDoor = hingedGarageDoor;

            Language = sideDoor.DrawingLanguage;

            GetTemplate();
            GetCommands();

            Sheets.Add(
                new SideDoorDrawingSheet(sideDoor) { Name = "SideDoorHingedGarageDoor", Medianame = Media.A3L }
            );
        }

        public SideDoor SideDoor { get { return _sideDoor; } }

        public HingedGarageDoor HingedGarageDoor { get { return _hingedGarageDoor; } }

        internal override void GetTemplate()
        {
            Template = Properties.Resources.GNT45DP700TEMPLATE;
        }

        internal override void GetCommands()
        {
            double x = 0.0;
            double y = 0.0;

            Commands.Clear();

            Commands.Add
                (new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
            // ColorIndex: 0: ByBlock / 256: ByLayer / other: ColorIndexes

            Commands.Add
                (new Drafting.SystemVariables.Clayer() { LayerName = "0" });

            Commands.Add
                (new Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
            // global (sheet)

            Commands.Add
                (new Drafting.SystemVariables.Dimscale() { Scale = 20.0 });
            // global (sheet)

            Commands.Add
                (new Drafting.SystemVariables.Dimtxt() { Height = 2.5 });

            Commands.Add
                (new Drafting.SystemVariables.Dimasz() { ArrowSize = 2.0 });

            x = 1100.0;
            // Section AA and the elevation are raised by the side door's HeightDifferenceFloors;
            // for example, a difference of 100 gives y 2950.
            y = 2850.0 + SideDoor.HeightDifferenceFloors;

            SideDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, SideDoor);

            // Same width rule as in SideDoorDrawing: a coordinating width over 1200 gives 2175,
            // otherwise 2250.
            x = SideDoor.DoorFrame.CoordinatingSizeWidth > 1200.0 ? 2175.0 : 2250.0;
            // Section BB sits at 1650 here, 200 lower than in the single side door drawing, while
            // the legend below keeps y 1850.
            y = 1650.0;

            SideDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, SideDoor);

            y = 2850.0 + SideDoor.HeightDifferenceFloors;

            SideDoor.Construction.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SideDoor);
            // The Combination leaf is drawn at the unshifted 2850, and the elevation leaf that
            // follows at the raised y.
            SideDoor.DoorLeaf.Draw(Commands, Views.Combination, new XY { X = x, Y = 2850.0 }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SideDoor);

            if (false == SideDoor.HideSpecifications)
            {
                SideDoor.Specifications.Draw(Commands, Views.Legend, new XY { X = 675.0, Y = 1850.0 }, SideDoor);
            }

            // x is 2175 or 2250 here, so for example a width of 900 gives 2250 + 900 + 1000 = 4150
            // for the hinged garage door; its views take no floor-height offset.
            x += SideDoor.DoorFrame.CoordinatingSizeWidth + 1000.0;
            y = 2850.0;

            HingedGarageDoor.Construction.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.FrontElevation | Views.Combination, new XY { X = x, Y = y }, HingedGarageDoor);
            // The hinged door's section BB lines up with the side door's section BB at y 1650.
            y = 1650.0;
            HingedGarageDoor.Construction.Draw(Commands, Views.CrossSectionBB | Views.Combination, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, HingedGarageDoor);
        }
    }
}
