/*
 * Builds one drawing that shows a side door and a sectional door together, by turning both door
 * models into an ordered list of drafting commands. The constructor stores both models and sets
 * the language. It then loads a fixed template and fills Commands through GetCommands. GetCommands
 * draws the side door's sections and front elevation first, then places the sectional door to
 * their right, offset by the side door's frame width. Last, a single sheet is added whose media
 * size depends on the sectional door's wall opening.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Cabinet
{
    public class SideDoorSectionalDoorDrawing : Drawing
    {
        #region Members

        private Model.SideDoor _sideDoor;
        private Model.SectionalDoor _sectionalDoor;

        #endregion

        #region Constructor

        /// <summary>
        /// The fields must be assigned before GetTemplate and GetCommands run, because GetCommands
        /// reads both models through the properties. The language comes from the side door only.
        /// </summary>
        public SideDoorSectionalDoorDrawing(Model.SideDoor sideDoor, Model.SectionalDoor sectionalDoor)
        {
            _sideDoor = sideDoor;
            _sectionalDoor = sectionalDoor;
         
            Language = SideDoor.DrawingLanguage;
            GetTemplate();
            GetCommands();
            
            double finishedclearancewidth = sectionalDoor.Construction.WallOpeningWidth;
            double finishedclearanceheight = sectionalDoor.Construction.WallOpeningHeight;
            // A2L is the default, and A3L is chosen only when both wall-opening dimensions are at
            // most 2500. An opening of 2400 by 2500 gets A3L, while 2400 by 2600 stays on A2L.
            Media medianame = Media.A2L;
            if (finishedclearancewidth <= 2500.00f && finishedclearanceheight <= 2500.00f)
            {
                medianame = Media.A3L;
            }

            Sheets.Add(new SideDoorDrawingSheet(sideDoor) { Name = "SideDoorSectionalDoor", Medianame = medianame });
        }

        #endregion

        #region Properties

        public Model.SideDoor SideDoor
        {
            get
            {
                return _sideDoor;
            }
        }

        #endregion

        #region Methods

        #region GetTemplate

        internal override void GetTemplate()
        {
            Template = Properties.Resources.GNT45ISOTEMPLATE;
        }

        #endregion

        #region GetCommands

        public Model.SectionalDoor SectionalDoor
        {
            get
            {
                return _sectionalDoor;
            }
        }
        internal override void GetCommands()
        {
            double x = 0f;
            double y = 0f;
            double orderWidth = 0f;
            double leafOffsetX = 0f;

            // Commands is emptied first, so calling this again rebuilds the list instead of
            // appending a second copy.
            Commands.Clear();
            // These six settings fix the current colour index 256, layer 0, linetype ByLayer, a
            // dimension scale of 20, a text height of 2.5 and an arrow size of 2.0, before any
            // component draws.
            Commands.Add(new Cecolor() { ColorIndex = 256 });
            Commands.Add(new Clayer() { LayerName = "0" });
            Commands.Add(new Celtype() { LineTypeName = "ByLayer" });
            Commands.Add(new Dimscale() { Scale = 20.00f });
            Commands.Add(new Dimtxt() { Height = 2.50f });
            Commands.Add(new Dimasz() { ArrowSize = 2.00f });

            x = 1100.00f;
            // Section AA and the front elevation are raised by the side door's floor height
            // difference, while section BB stays at a fixed 1850.
            y = 2850.00f + SideDoor.HeightDifferenceFloors;
            SideDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = y }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = y }, SideDoor);

            // Section BB and the front elevation share this x. It moves 75 left only when the
            // coordinating width is over 1200, so a width of exactly 1200 still uses 2250.
            x = (SideDoor.DoorFrame.CoordinatingSizeWidth > 1200.00f) ? 2175.00f : 2250.00f;
            y = 1850.00f;
            SideDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = y }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = y }, SideDoor);

            y = 2850.00f + SideDoor.HeightDifferenceFloors;
            SideDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = y }, SideDoor);
            // The leaf's Combination view is anchored at the plain 2850, unlike the neighbouring
            // front-elevation calls, which add the floor height difference.
            SideDoor.DoorLeaf.Draw(Commands, Views.Combination, new XY() { X = x, Y = 2850.00f }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = y }, SideDoor);

            if (SideDoor.HideSpecifications == false)
            {
                SideDoor.Specifications.Draw(Commands, Views.Legend, new XY() { X = 675.00f, Y = 1850.00f }, SideDoor);
            }

            //Sectional Door
            x = x + SideDoor.DoorFrame.CoordinatingSizeWidth + 1500.00f;
            // x now lies 1500 past the side door's frame. A coordinating width of 1000 gives 2250
            // + 1000 + 1500 = 4750, and a width of 1300 gives 2175 + 1300 + 1500 = 4975.
            y = 2850.00f;
            SectionalDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = y }, SectionalDoor);
            double wallOpeningWidth = SectionalDoor.Construction.WallOpeningWidth;
            orderWidth = SectionalDoor.Specifications.OrderWidth;
            // This is half the difference between wall opening and order width, so the leaf and
            // track system are centred in the opening. For example, an opening of 3000 with an
            // order width of 2800 gives an offset of 100.
            leafOffsetX = (wallOpeningWidth - orderWidth) / 2.00f;
            // The leaf and track use the centred offset, while the construction keeps the
            // opening's own x. The leaf receives the FrontElevation and Combination flags in one
            // call.
            SectionalDoor.DoorLeaf.Draw(Commands, Views.FrontElevation | Views.Combination, new XY() { X = x + leafOffsetX, Y = y }, SectionalDoor);
            SectionalDoor.TrackSystem.Draw(Commands, Views.FrontElevation, new XY() { X = x + leafOffsetX, Y = y }, SectionalDoor);

            y = 1850.00f;
            SectionalDoor.Construction.Draw(Commands, Views.CrossSectionBB | Views.Combination, new XY() { X = x, Y = y }, SectionalDoor);

            // The construction in section BB has already been drawn at 1850. So only the leaf and
            // track drop to 1845, and only for an InÖffnung installation whose frame cover side
            // profile is not Ohne.
            if(SectionalDoor.TrackSystem.Installation == Model.DoorInstallation.InÖffnung)
            {
                y -= (SectionalDoor.TrackSystem.FrameCoverSideProfile != Model.FrameCoverSideProfile.Ohne) ? 5.00f : 0.00f;
            }
            SectionalDoor.DoorLeaf.Draw(Commands, Views.CrossSectionBB, new XY() { X = x + leafOffsetX, Y = y }, SectionalDoor);
            SectionalDoor.TrackSystem.Draw(Commands, Views.CrossSectionBB, new XY() { X = x + leafOffsetX, Y = y }, SectionalDoor);
        }

        #endregion

        #endregion
    }
}
