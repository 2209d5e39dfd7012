/*
 * Produces the door-curtain drawing for one RollerDoor. The constructor stores the door, takes its
 * drawing language, picks a template from the curtain variant, fills Commands and attaches a
 * single sheet that chooses paper and title block from the same door. GetCommands first sets
 * drafting flags on the door's construction, curtain and guide system according to the
 * installation. It then has each of those parts draw itself into three views at fixed origins,
 * followed by a legend and an optional table.
 */
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Model;

namespace Telderel.CAD.Cabinet
{
    public class DoorCurtainDrawing : Drawing
    {
        #region Fields 

        private RollerDoor _rollerDoor;

        #endregion Fields 

        #region Constructors 

        public DoorCurtainDrawing(RollerDoor rollerDoor)
        {
            // This must come before GetTemplate and GetCommands, because both read the door
            // through the RollerDoor property.
            _rollerDoor = rollerDoor;
            Language = rollerDoor.DrawingLanguage;
            GetTemplate();
            GetCommands();
            Sheets.Add(new DoorCurtainDrawingSheet(rollerDoor) { Name = "DoorCurtain" });
        }

        #endregion Constructors 

        #region Properties 

        public RollerDoor RollerDoor
        {
            get { return _rollerDoor; }
        }

        #endregion Properties 

        #region Methods 

        internal override void GetTemplate()
        {
            var doorCurtainVariant = RollerDoor.DoorCurtain.DoorCurtainVariant;

            // Both Novorol variants share one template; any other variant leaves Template as it
            // was.
            switch (doorCurtainVariant)
            {
                case DoorCurtainVariant.Novorol55:
                case DoorCurtainVariant.Novorol77:
                    Template = Telderel.CAD.Properties.Resources.ROL77TEMPLATE;
                    break;
            }
        }

        internal override void GetCommands()
        {
            Commands.Clear();
            Commands.Add(new Cecolor { ColorIndex = 256 });
            Commands.Add(new Clayer { LayerName = "0" });
            Commands.Add(new Celtype { LineTypeName = "ByLayer" });
            Commands.Add(new Dimscale { Scale = 30.0 });
            Commands.Add(new Dimtxt { Height = 2.5 });

            // The options are reset to None before the OR assignments below; otherwise flags from
            // an earlier call on the same door would accumulate. An installation that matches no
            // case keeps all three at None.
            RollerDoor.Construction.Options = Construction.DraftingOptions.None;
            RollerDoor.DoorCurtain.Options = RollerDoorCurtain.DraftingOptions.None;
            RollerDoor.GuideSystem.Options = RollerDoorGuideSystem.DraftingOptions.None;

            switch (RollerDoor.GuideSystem.Installation)
            {
                case DoorInstallation.HinterÖffnung:

                    RollerDoor.Construction.Options |= Construction.DraftingOptions.ContinousLinetype;

                    break;

                // Only this case sets Mirror, and it sets it on all three parts; the other cases
                // change only the Construction options.
                case DoorInstallation.vorÖffnung:

                    RollerDoor.Construction.Options |= Construction.DraftingOptions.Mirror;
                    RollerDoor.DoorCurtain.Options |= RollerDoorCurtain.DraftingOptions.Mirror;
                    RollerDoor.GuideSystem.Options |= RollerDoorGuideSystem.DraftingOptions.Mirror;

                    break;

                case DoorInstallation.InÖffnung:

                    RollerDoor.Construction.Options |= Construction.DraftingOptions.ContinousLinetype;
                    RollerDoor.Construction.Options |= Construction.DraftingOptions.HideProjection;

                    break;
            }

            #region View 1 (FrontElevation)

            // In each view, construction, curtain and guide system are drawn at one shared origin.
            // Construction receives null as its last argument, while the other two receive the
            // door.
            var xy1 = new Drafting.XY { X = 2550, Y = 0 };

            RollerDoor.Construction.Draw(Commands, Views.FrontElevation, xy1, null);
            RollerDoor.DoorCurtain.Draw(Commands, Views.FrontElevation, xy1, RollerDoor);
            RollerDoor.GuideSystem.Draw(Commands, Views.FrontElevation, xy1, RollerDoor);

            #endregion View 1 (FrontElevation) 

            #region View 2 (CrossSectionBB)

            var xy2 = new Drafting.XY { X = 2550, Y = -700 };

            RollerDoor.Construction.Draw(Commands, Views.CrossSectionBB, xy2, null);
            RollerDoor.DoorCurtain.Draw(Commands, Views.CrossSectionBB, xy2, RollerDoor);
            RollerDoor.GuideSystem.Draw(Commands, Views.CrossSectionBB, xy2, RollerDoor);

            #endregion View 2 (CrossSectionBB) 

            #region View 3 (CrossSectionAA)

            var xy3 = new Drafting.XY { X = 1150, Y = 0 };

            RollerDoor.Construction.Draw(Commands, Views.CrossSectionAA, xy3, null);
            RollerDoor.DoorCurtain.Draw(Commands, Views.CrossSectionAA, xy3, RollerDoor);
            RollerDoor.GuideSystem.Draw(Commands, Views.CrossSectionAA, xy3, RollerDoor);

            #endregion View 3 (CrossSectionAA) 

            #region View 4 (Legend)

            var xy4 = new Drafting.XY { X = 250, Y = -750 };

            // The legend is drawn regardless of HideSpecifications, which below suppresses only
            // the table.
            RollerDoor.Specifications.Draw(Commands, Views.Legend, xy4, RollerDoor);

            #endregion View 4 (Legend) 

            #region View 5 (Tabelle)

            // The table's X depends on the paper, chosen by the same opening width as
            // DoorCurtainDrawingSheet.GetMedianame. A4 landscape places it at 6300, and A3 landscape
            // places it at 8955, which is the right-hand edge area on the larger sheet.
            if (RollerDoor.HideSpecifications == false)
            {
                if (RollerDoor.Construction.WallOpeningWidth <= 3000)
                {
                    var xy6 = new Drafting.XY { X = 6300, Y = 2200 };

                    RollerDoor.Specifications.Draw(Commands, Views.Specification, xy6, RollerDoor);
                }
                else
                {
                    var xy6 = new Drafting.XY { X = 8955, Y = 2200 };

                    RollerDoor.Specifications.Draw(Commands, Views.Specification, xy6, RollerDoor);
                }
            }

            #endregion View 5 (Tabelle) 
        }

        #endregion Methods 
    }
}
