/*
 * Lays out a hinged garage door and a sectional door side by side on one sheet. The constructor
 * stores both models and takes the language from the hinged garage door. It loads a template,
 * builds Commands and reuses HingedGarageDoorDrawingSheet for the title block. GetCommands draws
 * the hinged door's section AA, section BB, front elevation and optional legend with its own
 * origins and a floor-height offset. It then places the sectional door's elevation and section BB
 * to the right, centring the leaf and tracks in the wall opening.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Model;

namespace Telderel.CAD.Cabinet
{
    public class HingedGarageDoorSectionalDoorDrawing : Drawing
    {
        private HingedGarageDoor _hingedGarageDoor;
        private SectionalDoor _sectionalDoor;

        public HingedGarageDoorSectionalDoorDrawing(HingedGarageDoor hingedGarageDoor, SectionalDoor sectionalDoor)
        {
            // Both fields are set before GetCommands, which reads them through the properties
            // below.
            _hingedGarageDoor = hingedGarageDoor;
            _sectionalDoor = sectionalDoor;

            Language = hingedGarageDoor.DrawingLanguage;

            GetTemplate();
            GetCommands();

            // Only the hinged garage door feeds this title block; nothing from the sectional door
            // appears in it.
            Sheets.Add(
                new HingedGarageDoorDrawingSheet(hingedGarageDoor) { Name = "HingedGarageDoorSectionalDoor", Medianame = Media.A2L }
            );
        }

        public HingedGarageDoor HingedGarageDoor { get { return _hingedGarageDoor; } }

        public SectionalDoor SectionalDoor { get { return _sectionalDoor; } }

        internal override void GetTemplate()
        {
            Template = Properties.Resources.DP700ISOTEMPLATE;
        }
        internal override void GetCommands()
        {
            double x = 0.0;
            double y = 0.0;
            // orderWidth and leafOffsetX are used only in the sectional door part at the end of
            // this method.
            double orderWidth = 0;
            double leafOffsetX = 0;

            Commands.Clear();

            Commands.Add
                (new Cecolor() { ColorIndex = 256 });
            // ColorIndex: 0: ByBlock / 256: ByLayer / other: ColorIndexes

            Commands.Add
                (new Clayer() { LayerName = "0" });

            Commands.Add
                (new Celtype() { LineTypeName = "ByLayer" });
            // global (sheet)

            Commands.Add
                (new Dimscale() { Scale = 20.0 });
            // global (sheet)

            Commands.Add
                (new Dimtxt() { Height = 2.5 });

            Commands.Add
                (new Dimasz() { ArrowSize = 2.0 });

            x = 1175.0;
            // Section AA and the front elevation are raised by HeightDifferenceFloors, while
            // section BB stays at 1500; for example, a difference of 150 puts them at y 2850.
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
            // The Combination paneling is drawn at the unshifted y of 2700, before the
            // FrontElevation paneling at the raised y; with a difference of 150 the two calls use
            // 2700 and 2850.
            HingedGarageDoor.Paneling.Draw(Commands, Views.Combination, new XY { X = x, Y = 2700.0 }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);

            if (false == HingedGarageDoor.HideSpecifications)
            {
                HingedGarageDoor.Specifications.Draw(Commands, Views.Legend, new XY { X = 950.0, Y = 1500.0 }, HingedGarageDoor);
            }

            // x still holds the elevation's 2350, so the sectional door starts past the hinged
            // door's coordinating width plus a 1500 gap; a width of 2500 gives x = 2350 + 2500 +
            // 1500 = 6350. y goes back to 2700 with no floor offset.
            x += HingedGarageDoor.DoorFrame.CoordinatingSizeWidth + 1500.0;
            y = 2700.0;

            // Construction is drawn at x itself, while the leaf and tracks are shifted by
            // leafOffsetX, which is derived from this construction's WallOpeningWidth.
            SectionalDoor.Construction.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SectionalDoor);
            double wallOpeningWidth = SectionalDoor.Construction.WallOpeningWidth;
            orderWidth = SectionalDoor.Specifications.OrderWidth;
            // leafOffsetX is half the difference between wall opening width and order width, which centres
            // the leaf and tracks in the opening. For example, 2500 and 2380 give leafOffsetX = 60.
            leafOffsetX = (wallOpeningWidth - orderWidth) / 2;
            SectionalDoor.DoorLeaf.Draw(Commands, Views.FrontElevation | Views.Combination, new XY { X = x + leafOffsetX, Y = y }, SectionalDoor);
            SectionalDoor.TrackSystem.Draw(Commands, Views.FrontElevation, new XY { X = x + leafOffsetX, Y = y }, SectionalDoor);

            // The sectional door's section BB sits below its elevation at the same x.
            y = 1500.0;

            SectionalDoor.Construction.Draw(Commands, Views.CrossSectionBB | Views.Combination, new XY { X = x, Y = y }, SectionalDoor);
            // Only with InÖffnung installation and a FrameCoverSideProfile other than Ohne are the
            // leaf and tracks lowered 5 units, to y 1495; the construction has already been drawn
            // at 1500 and does not move.
            if (CAD.Model.DoorInstallation.InÖffnung == SectionalDoor.TrackSystem.Installation)
            {
                y -= SectionalDoor.TrackSystem.FrameCoverSideProfile != CAD.Model.FrameCoverSideProfile.Ohne ? 5.0 : 0.0;
            }
            SectionalDoor.DoorLeaf.Draw(Commands, Views.CrossSectionBB, new XY { X = x + leafOffsetX, Y = y }, SectionalDoor);
            SectionalDoor.TrackSystem.Draw(Commands, Views.CrossSectionBB, new XY { X = x + leafOffsetX, Y = y }, SectionalDoor);
        }
    }
}
