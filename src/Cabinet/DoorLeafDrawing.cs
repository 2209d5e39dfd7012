/*
 * Produces the door-leaf drawing for one SectionalDoor. The constructor stores the door, takes its
 * language, picks a template from the leaf variant, fills Commands and adds one
 * DoorLeafDrawingSheet for that door. GetCommands resets drawing state, then has the construction,
 * door leaf and track system draw themselves into a front elevation and two cross sections. The
 * leaf parts are shifted relative to the construction by the opening geometry and the
 * installation. A legend follows, plus a table unless HideSpecifications is set; the table's
 * position uses the same 3000 width split the sheet uses to choose A4 or A3.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Model;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Cabinet
{
    public class DoorLeafDrawing : Drawing
    {
        #region Fields 

        private SectionalDoor _sectionalDoor;

        #endregion Fields 

        #region Constructors 

        public DoorLeafDrawing(SectionalDoor sectionalDoor)
        {
            _sectionalDoor = sectionalDoor;
            Language = sectionalDoor.DrawingLanguage;
            GetTemplate();
            GetCommands();
            Sheets.Add(new DoorLeafDrawingSheet(sectionalDoor) { Name = "DoorLeaf" });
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

            // Each leaf variant gets its own template; a variant outside these four leaves
            // Template unchanged.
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
            double y = 0;
            double orderWidth = 0;
            double leafOffsetX = 0;
            var c = SectionalDoor.Construction;
            var t = SectionalDoor.TrackSystem;

            Commands.Clear();
            Commands.Add(new Cecolor { ColorIndex = 256 });
            Commands.Add(new Clayer { LayerName = "0" });
            Commands.Add(new Celtype { LineTypeName = "ByLayer" });
            Commands.Add(new Dimscale { Scale = 30.0 });
            Commands.Add(new Dimtxt { Height = 2.5 });
            // This adds the layer switched off, so its contents stay hidden until the layer is
            // turned on.
            Commands.Add(new Layer { LayerName = "Ausfräsung", LayerOn = false });

            #region FrontElevation

            x = 2700;
            SectionalDoor.Construction.Draw(Commands, Views.FrontElevation, new Drafting.XY { X = x, Y = 0 }, SectionalDoor);
            var wallOpeningWidth = SectionalDoor.Construction.WallOpeningWidth;
            orderWidth = SectionalDoor.Specifications.OrderWidth;
            // This centres the leaf in the wall opening. An opening of 3000 with an order width of
            // 2800 gives an offset of 100, so the leaf and tracks start at x 2800. An order width
            // larger than the opening makes the offset negative.
            leafOffsetX = (wallOpeningWidth - orderWidth) / 2;

            SectionalDoor.DoorLeaf.Draw(Commands, Views.FrontElevation, new Drafting.XY { X = x + leafOffsetX, Y = 0 }, SectionalDoor);
            SectionalDoor.TrackSystem.Draw(Commands, Views.FrontElevation, new Drafting.XY { X = x + leafOffsetX, Y = 0 }, SectionalDoor);

            #endregion FrontElevation 

            #region CrossSectionBB

            // In-opening installation places section B-B lower, at -1000 instead of -800.
            if (t.Installation == DoorInstallation.InÖffnung)
            {
                y = -1000;
            }
            else
            {
                y = -800;
            }

            SectionalDoor.Construction.Draw(Commands, Views.CrossSectionBB, new Drafting.XY { X = x, Y = y }, SectionalDoor);

            if (t.Installation == DoorInstallation.InÖffnung)
            {
                // With a side frame-cover profile, the leaf and tracks sit a further 5 lower than
                // the construction, for example at -1005.
                y = y - (t.FrameCoverSideProfile == FrameCoverSideProfile.Ohne ? 0 : 5);
            }

            SectionalDoor.DoorLeaf.Draw(Commands, Views.CrossSectionBB, new Drafting.XY { X = x + leafOffsetX, Y = y }, SectionalDoor);
            SectionalDoor.TrackSystem.Draw(Commands, Views.CrossSectionBB, new Drafting.XY { X = x + leafOffsetX, Y = y }, SectionalDoor);

            #endregion CrossSectionBB 

            #region CrossSectionAA

            x = 1100;

            SectionalDoor.Construction.Draw(Commands, Views.CrossSectionAA, new Drafting.XY { X = x, Y = 0 }, SectionalDoor);

            if (t.Installation == DoorInstallation.InÖffnung)
            {
                // In-opening installation moves the leaf back by the wall thickness, and by
                // another 5 with a top cover profile. A wall of 240 with a profile gives 1100 -
                // 240 - 5 = 855.
                x = x - c.WallThickness;
                x = x - (t.FrameCoverTopProfile == FrameCoverTopProfile.Ohne ? 0 : 5);
            }

            SectionalDoor.DoorLeaf.Draw(Commands, Views.CrossSectionAA, new Drafting.XY { X = x, Y = 0 }, SectionalDoor);
            // The track system is drawn here with the DoorLeaf view, not CrossSectionAA, at the
            // same shifted x as the leaf.
            SectionalDoor.TrackSystem.Draw(Commands, Views.DoorLeaf, new Drafting.XY { X = x, Y = 0 }, SectionalDoor);

            #endregion CrossSectionAA 

            #region Legende

            // The legend is drawn even when HideSpecifications is set.
            SectionalDoor.Specifications.Draw(Commands, Views.DoorLeaf, new Drafting.XY { X = 400, Y = -825 }, SectionalDoor);

            #endregion Legende 

            #region Tabelle

            if (SectionalDoor.HideSpecifications == false)
            {
                if (SectionalDoor.Construction.WallOpeningWidth <= 3000)
                {
                    SectionalDoor.Specifications.Draw(Commands, Views.Specification, new Drafting.XY { X = 6350, Y = 2200 }, SectionalDoor);
                }
                else
                {
                    SectionalDoor.Specifications.Draw(Commands, Views.Specification, new Drafting.XY { X = 8955, Y = 2200 }, SectionalDoor);
                }
            }

            #endregion Tabelle 
        }

        #endregion Methods 
    }
}
