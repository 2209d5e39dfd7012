/*
 * Produces the door-movement drawing for one SectionalDoor, using the same constructor sequence as
 * the door-leaf drawing. The constructor stores the door, takes its language, picks a template by
 * leaf variant, fills Commands and adds one DoorMovementDrawingSheet. GetCommands draws a single
 * cross section C-C plus a DoorLeaf view of the track system. It then adds a legend and a table
 * whose position depends on the opening height.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Model;

namespace Telderel.CAD.Cabinet
{
    public class DoorMovementDrawing : Drawing
    {
        #region Fields 

        private SectionalDoor _sectionalDoor;

        #endregion Fields 

        #region Constructors 

        public DoorMovementDrawing(SectionalDoor sectionalDoor)
        {
            _sectionalDoor = sectionalDoor;
            // This reads through the SectionalDoor property, so the field must be assigned on the
            // line above; with the two lines reversed, this would dereference null.
            Language = SectionalDoor.DrawingLanguage;
            GetTemplate();
            GetCommands();

            Sheets.Add(new DoorMovementDrawingSheet(sectionalDoor) { Name = "DoorMovement" });
        }

        #endregion Constructors 

        #region Properties 

        public SectionalDoor SectionalDoor
        {
            get { return _sectionalDoor; }
        }

        #endregion Properties 

        #region Methods 

        internal override void GetTemplate()
        {
            var doorleafVariant = SectionalDoor.DoorLeaf.DoorleafVariant;

            // This uses the same mapping as DoorLeafDrawing.GetTemplate; a variant outside these
            // four leaves Template unchanged.
            switch (doorleafVariant)
            {
                case DoorleafVariant.Iso20:
                    Template = Properties.Resources.ISO20TEMPLATE;
                    break;

                case DoorleafVariant.Iso45:
                    Template = Properties.Resources.ISO45TEMPLATE;
                    break;

                case DoorleafVariant.Iso70:
                    Template = Properties.Resources.ISO70TEMPLATE;
                    break;

                case DoorleafVariant.Holz45:
                    Template = Properties.Resources.HOLZ45TEMPLATE;
                    break;
            }
        }

        internal override void GetCommands()
        {
            double x = 0;
            var c = SectionalDoor.Construction;
            var t = SectionalDoor.TrackSystem;

            Commands.Clear();
            Commands.Add(new Cecolor { ColorIndex = 256 });
            Commands.Add(new Clayer { LayerName = "0" });
            Commands.Add(new Celtype { LineTypeName = "ByLayer" });
            Commands.Add(new Dimscale { Scale = 30.0 });
            Commands.Add(new Dimtxt { Height = 2.5 });
            Commands.Add(new Layer { LayerName = "Ausfräsung", LayerOn = false });

            #region CrossSectionCC

            x = 1500;

            SectionalDoor.Construction.Draw(Commands, Views.CrossSectionCC, new Drafting.XY { X = x, Y = 0 }, SectionalDoor);

            if (t.Installation == DoorInstallation.InÖffnung)
            {
                // As in section A-A of the door-leaf drawing, in-opening installation moves the
                // leaf and tracks left by the wall thickness, plus 5 with a top cover profile. A
                // wall of 240 with a profile gives 1500 - 245 = 1255.
                x = x - c.WallThickness;
                x = x - (t.FrameCoverTopProfile == FrameCoverTopProfile.Ohne ? 0 : 5);
            }

            SectionalDoor.DoorLeaf.Draw(Commands, Views.CrossSectionCC, new Drafting.XY { X = x, Y = 0 }, SectionalDoor);
            SectionalDoor.TrackSystem.Draw(Commands, Views.CrossSectionCC, new Drafting.XY { X = x, Y = 0 }, SectionalDoor);

            #endregion CrossSectionCC 

            #region DoorLeaf

            // This draws the track system a second time, in the DoorLeaf view, at the x already
            // shifted above.
            SectionalDoor.TrackSystem.Draw(Commands, Views.DoorLeaf, new Drafting.XY { X = x, Y = 0 }, SectionalDoor);

            #endregion DoorLeaf 

            #region Legende / Tabelle

            SectionalDoor.Specifications.Draw(Commands, Views.DoorMovement, new Drafting.XY { X = 400, Y = -825 }, SectionalDoor);

            // Unlike the door-leaf drawing, the table position is chosen from the opening height,
            // with an inclusive limit of 2750. The table is drawn whether or not
            // HideSpecifications is set.
            if (SectionalDoor.Construction.WallOpeningHeight <= 2750)
            {
                SectionalDoor.Specifications.Draw(Commands, Views.Table, new Drafting.XY { X = 6350, Y = -600 }, SectionalDoor);
            }
            else
            {
                SectionalDoor.Specifications.Draw(Commands, Views.Table, new Drafting.XY { X = 8955, Y = -600 }, SectionalDoor);
            }

            #endregion Legende / Tabelle 
        }

        #endregion Methods 
    }
}
