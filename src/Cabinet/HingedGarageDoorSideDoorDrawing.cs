/*
 * Lays out a hinged garage door together with a side door on one sheet. The hinged door's views,
 * origins, floor-height offset and optional legend are placed as in the sectional door
 * combination. The side door follows to the right, with a front elevation over section BB, and its
 * construction, frame and leaf share one origin per view. The title block comes from
 * HingedGarageDoorDrawingSheet, so it describes only the hinged door, and the language is taken
 * from that door as well.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Model;

namespace Telderel.CAD.Cabinet
{
    public class HingedGarageDoorSideDoorDrawing : Drawing
    {
        private HingedGarageDoor _hingedGarageDoor;
        private SideDoor _sideDoor;

        public HingedGarageDoorSideDoorDrawing(HingedGarageDoor hingedGarageDoor, SideDoor sideDoor)
        {
            _hingedGarageDoor = hingedGarageDoor;
            // Both fields must be set before GetCommands, which reaches them through the
            // properties.
            _sideDoor = sideDoor;

            Language = hingedGarageDoor.DrawingLanguage;

            GetTemplate();
            GetCommands();

            Sheets.Add(
                new HingedGarageDoorDrawingSheet(hingedGarageDoor) { Name = "HingedGarageDoorSideDoor", Medianame = Media.A3L }
            );
        }

        public HingedGarageDoor HingedGarageDoor { get { return _hingedGarageDoor; } }

        public SideDoor SideDoor { get { return _sideDoor; } }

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

            x = 1175.0;
            // Section AA and the front elevation are raised by HeightDifferenceFloors, while
            // section BB stays at y 1500.
            y = 2700.0 + HingedGarageDoor.HeightDifferenceFloors;

            HingedGarageDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, HingedGarageDoor);

            x = 2350.0;
            y = 1500.0;

            HingedGarageDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, HingedGarageDoor);

            x = 2350.0;
            y = 2700.0 + HingedGarageDoor.HeightDifferenceFloors;

            HingedGarageDoor.Construction.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);
            // The Combination paneling uses the unshifted y of 2700, while the elevation paneling
            // that follows uses the raised y.
            HingedGarageDoor.Paneling.Draw(Commands, Views.Combination, new XY { X = x, Y = 2700.0 }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);

            if (false == HingedGarageDoor.HideSpecifications)
            {
                HingedGarageDoor.Specifications.Draw(Commands, Views.Legend, new XY { X = 950.0, Y = 1500.0 }, HingedGarageDoor);
            }

            // Starting from the elevation's x of 2350, the side door is placed past the hinged
            // door's coordinating width plus a 1000 gap; a width of 2500 gives 2350 + 2500 + 1000
            // = 5850.
            x += HingedGarageDoor.DoorFrame.CoordinatingSizeWidth + 1000.0;
            y = 2700.0;

            SideDoor.Construction.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SideDoor);
            // In the elevation only the leaf gets the Combination flag; in section BB only the
            // construction gets it.
            SideDoor.DoorLeaf.Draw(Commands, Views.FrontElevation | Views.Combination, new XY { X = x, Y = y }, SideDoor);

            y = 1500.0;

            SideDoor.Construction.Draw(Commands, Views.CrossSectionBB | Views.Combination, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, SideDoor);
        }
    }
}
