/*
 * Produces the steel wall hatch drawing from a steel door model. Template choice, settings, legend
 * and detail placement match the steel door drawing, but the frame and paneling are lifted by the
 * floor-to-opening height. SteelWallHatchDrawing stores the model and builds its command list in
 * the constructor. SteelWallHatchDrawingSheet fills an A3 landscape title block from the same
 * model. Sections and the front elevation are drawn only for a SingleSwing partitioning; any other
 * partitioning gets only the legend and the details.
 */
using System;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Cabinet
{
    public class SteelWallHatchDrawing : Drawing
    {
        #region Members

        private Model.SteelDoor _steelDoor;

        #endregion

        #region Constructor

        /// <summary>
        /// GetTemplate and GetCommands both read the SteelDoor property, so the model and language
        /// are set before them. The sheet is added last.
        /// </summary>
        public SteelWallHatchDrawing(Model.SteelDoor steelDoor)
        {
            _steelDoor = steelDoor;
            Language = SteelDoor.DrawingLanguage;
            GetTemplate();
            GetCommands();
            Sheets.Add(new SteelWallHatchDrawingSheet(steelDoor) {Name = "SteelWallHatch", Medianame = Media.A3L });
        }

        #endregion

        #region Properties

        public Model.SteelDoor SteelDoor
        {
            get
            {
                return _steelDoor;
            }
        }

        #endregion

        #region Methods

        #region GetTemplate

        internal override void GetTemplate()
        {
            // Same mapping as the steel door drawing: Dickfalz gives PREMIOTEMPLATE and Stumpf
            // gives PLANOTEMPLATE. Other edge values leave Template unchanged.
            switch (SteelDoor.Paneling.PanelEdge)
            {
                case Model.DoorPanelEdge.Dickfalz:
                    {
                        Template = Properties.Resources.PREMIOTEMPLATE;
                        break;
                    }
                case Model.DoorPanelEdge.Stumpf:
                    {
                        Template = Properties.Resources.PLANOTEMPLATE;
                        break;
                    }
            }
        }

        #endregion

        #region GetCommands

        internal override void GetCommands()
        {
            double x = 0f;

            // Clearing first keeps a second call from doubling the commands. The six settings
            // match the other drawings, including a dimension scale of 20 for the 1:20 title
            // block.
            Commands.Clear();
            Commands.Add(new Cecolor() { ColorIndex = 256 });
            Commands.Add(new Clayer() { LayerName = "0" });
            Commands.Add(new Celtype() { LineTypeName = "ByLayer" });
            Commands.Add(new Dimscale() { Scale = 20.00f });
            Commands.Add(new Dimtxt() { Height = 2.50f });
            Commands.Add(new Dimasz() { ArrowSize = 2.00f });

            // There is no DoubleSwing branch here. Those doors get no sections or elevation, only
            // the legend and details.
            if (SteelDoor.Paneling.Partitioning == Model.DoorPartitioning.SingleSwing)
            {
                switch (SteelDoor.Paneling.HingeSide)
                {
                    case Model.HingeSide.Links:
                        {
                            //Draw Crosssection AA
                            x = 1250.00f;
                            SteelDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);
                            // The frame and paneling are raised by FinishedFloorLevelToWallOpening
                            // while the construction in section AA stays at 0. An opening 900
                            // above the floor puts the frame and panel at y 900.
                            SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening }, SteelDoor);
                            SteelDoor.Paneling.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening }, SteelDoor);

                            //Draw Crosssection BB
                            x = 2250.00f + (SteelDoor.DoorFrame.CoordinatingSizeWidth * 0.50f);
                            // In section BB the construction shares the raised base as well,
                            // FinishedFloorLevelToWallOpening minus 1125. With 900, all three
                            // parts sit at -225.
                            SteelDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY() { X = 2250.00f + (SteelDoor.DoorFrame.CoordinatingSizeWidth * 0.50f), Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening - 1125.00f }, SteelDoor);
                            SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening - 1125.00f }, SteelDoor);
                            SteelDoor.Paneling.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening - 1125.00f }, SteelDoor);

                            //Draw Front Elevation
                            SteelDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);
                            // As in section AA, only the frame and paneling of the front elevation
                            // are lifted; the construction drawn just above stays at y 0.
                            SteelDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening }, SteelDoor);
                            SteelDoor.Paneling.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening }, SteelDoor);

                            break;
                        }
                    case Model.HingeSide.Rechts:
                        {
                            //Draw Crosssection AA
                            x = 2000.00f + SteelDoor.DoorFrame.CoordinatingSizeWidth + 750.00f + SteelDoor.Construction.WallThickness;
                            // With Rechts hinges, section AA goes right of the elevation at 2000 +
                            // width + 750 + wall thickness, for example 3990 for a width of 1000
                            // and a wall of 240. Frame and panel get the same lift as in the Links
                            // case.
                            SteelDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);
                            SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening }, SteelDoor);
                            SteelDoor.Paneling.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening }, SteelDoor);

                            //Draw Crosssection BB
                            x = 2000.00f + (SteelDoor.DoorFrame.CoordinatingSizeWidth * 0.50f);
                            // Section BB and the front elevation are centred at 2000 plus half the
                            // width, 250 left of the Links case. Section BB again sits 1125 below
                            // the lifted base.
                            SteelDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening - 1125.00f }, SteelDoor);
                            SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening - 1125.00f }, SteelDoor);
                            SteelDoor.Paneling.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening - 1125.00f }, SteelDoor);

                            //Draw Front Elevation
                            SteelDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);
                            SteelDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening }, SteelDoor);
                            SteelDoor.Paneling.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = SteelDoor.Construction.FinishedFloorLevelToWallOpening }, SteelDoor);

                            break;
                        }
                }
            }

            // The legend does not use the lift, so it stays at (200, -1320) whatever the
            // floor-to-opening height.
            if (SteelDoor.HideSpecifications == false)
            {
                SteelDoor.Specifications.Draw(Commands, Views.Legend, new XY() { X = 200.00f, Y = -1320.00f }, SteelDoor);
            }

            // Detail positions ignore FinishedFloorLevelToWallOpening. Detail A moves 150 left
            // only for DurchlaufendeWand with a wall of at least 210, so a 250 wall gives 6070.
            x = 6220.00f;
            if (SteelDoor.Construction.FrameToWallDirection == Model.FrameToWallDirection.DurchlaufendeWand)
            {
                x += (SteelDoor.Construction.WallThickness >= 210.00f) ? -150.00f: 0.00f;
            }

            SteelDoor.Construction.Draw(Commands, Views.DetailA, new XY() { X = x, Y = -1230.00f }, SteelDoor);
            SteelDoor.DoorFrame.Draw(Commands, Views.DetailA, new XY() { X = x, Y = -1230.00f }, SteelDoor);

            // Details B and C move 150 right for any wall of 210 or more, whatever the direction,
            // which puts them 300 from a shifted detail A. A 180 wall leaves all three at 6220.
            x = 6220.00f + ((SteelDoor.Construction.WallThickness >= 210.00f) ? 150.00f : 0.00f); ;
            
            SteelDoor.Construction.Draw(Commands, Views.DetailB, new XY() { X = x, Y = -90.00f }, SteelDoor);
            SteelDoor.DoorFrame.Draw(Commands, Views.DetailB, new XY() { X = x, Y = -90.00f }, SteelDoor);
            SteelDoor.Paneling.Draw(Commands, Views.DetailB, new XY() { X = x, Y = -90.00f }, SteelDoor);

            SteelDoor.Construction.Draw(Commands, Views.DetailC, new XY() { X = x, Y = 600.00f }, SteelDoor);
            SteelDoor.DoorFrame.Draw(Commands, Views.DetailC, new XY() { X = x, Y = 600.00f }, SteelDoor);
            SteelDoor.Paneling.Draw(Commands, Views.DetailC, new XY() { X = x, Y = 600.00f }, SteelDoor);
        }

        #endregion

        #endregion
    }

    public class SteelWallHatchDrawingSheet : DrawingSheet
    {
        #region Members

        private Model.SteelDoor _steelDoor;

        #endregion

        #region Constructor

        public SteelWallHatchDrawingSheet(Model.SteelDoor steelDoor)
        {
            _steelDoor = steelDoor;
        }

        #endregion

        #region Properties

        public Model.SteelDoor SteelDoor
        {
            get
            {
                return _steelDoor;
            }
        }

        #endregion

        #region Methods

        #region GetMedianame 

        internal override void GetMedianame()
        {
            // Fixed at A3L, the same Medianame the drawing sets when it adds this sheet.
            Medianame = Media.A3L;
        }

        #endregion

        #region GetTitleblockAttributes

        internal override void GetTitleblockAttributes()
        {
            // The title block is rebuilt from an empty list on each call. TITLE1 comes from the
            // wall hatch resource; every other tag and fixed value matches the steel door sheet.
            TitleblockAttributes.Clear();
            TitleblockAttributes.Add(new Attribute() { TagName = "PROJECTNAME", TextString = SteelDoor.ProjectName });
            TitleblockAttributes.Add(new Attribute() { TagName = "DRAWINGNUMBER", TextString = SteelDoor.DrawingNumber });
            TitleblockAttributes.Add(new Attribute() { TagName = "SHEETNUMBER", TextString = "1" });
            TitleblockAttributes.Add(new Attribute() { TagName = "SCALE", TextString = "1:20" });
            TitleblockAttributes.Add(new Attribute() { TagName = "UNITS", TextString = "mm" });
            TitleblockAttributes.Add(new Attribute() { TagName = "PRODUCT", TextString = SteelDoor.Specifications.ProductName });
            TitleblockAttributes.Add(new Attribute() { TagName = "MATERIAL", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE1", TextString = Properties.Resources.SteelWallHatchDrawingTitle1 });
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE2", TextString = SteelDoor.Description });
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE3", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "CHECKEDBY", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "CHECKEDDATE", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "OWNER", TextString = "NS" });
            // DateTime.Today with the format dd-MMM-yy uses the current culture, so the month
            // abbreviation changes with it.
            TitleblockAttributes.Add(new Attribute() { TagName = "DATE", TextString = DateTime.Today.ToString("dd-MMM-yy") });
        }

        #endregion

        #endregion
    }
}
