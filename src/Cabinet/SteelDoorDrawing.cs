/*
 * Turns a steel door model into drafting commands for an A3 landscape sheet at 1:20.
 * SteelDoorDrawing picks a template from the panel edge. Its GetCommands lays out section AA,
 * section BB, the front elevation, an optional legend and details A, B and C, with positions
 * chosen by partitioning, hinge side and wall thickness. SteelDoorDrawingSheet gives the sheet's
 * media size and fills its title block from the same model. Both classes read the model only
 * through their SteelDoor property, so the field has to be set before anything else runs.
 */
using System;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Cabinet
{
    public class SteelDoorDrawing : Drawing
    {
        #region Members

        private Model.SteelDoor _steelDoor;

        #endregion

        #region Constructor

        /// <summary>
        /// GetTemplate and GetCommands both read SteelDoor, so they are called only after the field
        /// and Language are set. Calling them earlier would give them a null model.
        /// </summary>
        public SteelDoorDrawing(Model.SteelDoor steelDoor)
        {
            _steelDoor = steelDoor;
            Language = steelDoor.DrawingLanguage;
            GetTemplate();
            GetCommands();
            Sheets.Add(new SteelDoorDrawingSheet(steelDoor) { Name = "SteelDoor", Medianame = Media.A3L });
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
            // The template follows the panel edge: Dickfalz selects PREMIOTEMPLATE and Stumpf
            // selects PLANOTEMPLATE. With any other value, this method leaves Template as it was.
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

            // Starting from an empty list means a repeated call replaces the commands instead of
            // doubling them. The dimension scale of 20 set below matches the 1:20 entry in the
            // title block.
            Commands.Clear();
            Commands.Add(new Cecolor() { ColorIndex = 256 });
            Commands.Add(new Clayer() { LayerName = "0" });
            Commands.Add(new Celtype() { LineTypeName = "ByLayer" });
            Commands.Add(new Dimscale() { Scale = 20.00f });
            Commands.Add(new Dimtxt() { Height = 2.50f });
            Commands.Add(new Dimasz() { ArrowSize = 2.00f });

            // The layout depends on partitioning, and for a single swing also on hinge side.
            // DoubleSwing reuses the Links coordinates without looking at the hinge side.
            switch (SteelDoor.Paneling.Partitioning)
            {
                case Model.DoorPartitioning.SingleSwing:
                    {
                        switch (SteelDoor.Paneling.HingeSide)
                        {
                            // With Links hinges, section AA sits at x 1250. Section BB and the
                            // front elevation are centred at 2250 plus half the coordinating
                            // width, for example 2750 for a width of 1000. Section BB also sits
                            // 1125 below the other views.
                            case Model.HingeSide.Links:
                                {
                                    //Draw Crosssection AA
                                    x = 1250.00f;
                                    SteelDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);
                                    SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);
                                    SteelDoor.Paneling.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);

                                    //Draw Crosssection BB
                                    x = 2250.00f + (SteelDoor.DoorFrame.CoordinatingSizeWidth * 0.50f);
                                    SteelDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY() { X = 2250.00f + (SteelDoor.DoorFrame.CoordinatingSizeWidth * 0.50f), Y = -1125.00f }, SteelDoor);
                                    SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = -1125.00f }, SteelDoor);
                                    SteelDoor.Paneling.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = -1125.00f }, SteelDoor);

                                    //Draw Front Elevation
                                    SteelDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);
                                    SteelDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);
                                    SteelDoor.Paneling.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);

                                    break;
                                }
                            // With Rechts hinges, section AA moves to the right of the elevation,
                            // past the frame width and the wall thickness. A width of 1000 and a
                            // wall of 240 give 2000 + 1000 + 750 + 240 = 3990.
                            case Model.HingeSide.Rechts:
                                {
                                    //Draw Crosssection AA
                                    x = 2000.00f + SteelDoor.DoorFrame.CoordinatingSizeWidth + 750.00f + SteelDoor.Construction.WallThickness;
                                    SteelDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);
                                    SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);
                                    SteelDoor.Paneling.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);

                                    //Draw Crosssection BB
                                    x = 2000.00f + (SteelDoor.DoorFrame.CoordinatingSizeWidth * 0.50f);
                                    // Here section BB and the front elevation are centred at 2000
                                    // plus half the width, 250 left of the Links position, so a
                                    // width of 1000 gives 2500.
                                    SteelDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = -1125.00f }, SteelDoor);
                                    SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = -1125.00f }, SteelDoor);
                                    SteelDoor.Paneling.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = -1125.00f }, SteelDoor);

                                    //Draw Front Elevation
                                    SteelDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);
                                    SteelDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);
                                    SteelDoor.Paneling.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);

                                    break;
                                }
                        }

                        // A hinge side other than Links or Rechts falls through both cases, so no
                        // section or elevation is drawn for it.
                        break;
                    }
                case Model.DoorPartitioning.DoubleSwing:
                    {
                        //Draw Crosssection AA
                        x = 1250.00f;
                        SteelDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);
                        SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);
                        SteelDoor.Paneling.Draw(Commands, Views.CrossSectionAA, new XY() { X = x, Y = 0.00f }, SteelDoor);

                        //Draw Crosssection BB
                        x = 2250.00f + (SteelDoor.DoorFrame.CoordinatingSizeWidth * 0.50f);
                        SteelDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = -1125.00f }, SteelDoor);
                        SteelDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = -1125.00f }, SteelDoor);
                        SteelDoor.Paneling.Draw(Commands, Views.CrossSectionBB, new XY() { X = x, Y = -1125.00f }, SteelDoor);

                        //Draw Front Elevation
                        SteelDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);
                        SteelDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);
                        SteelDoor.Paneling.Draw(Commands, Views.FrontElevation, new XY() { X = x, Y = 0.00f }, SteelDoor);

                        break;
                    }
            }

            // The legend goes at (200, -1320) in every layout unless the model hides
            // specifications.
            if (SteelDoor.HideSpecifications == false)
            {
                SteelDoor.Specifications.Draw(Commands, Views.Legend, new XY() { X = 200.00f, Y = -1320.00f }, SteelDoor);
            }

            // Detail A starts at 6220. It moves 150 left only when the frame-to-wall direction is
            // DurchlaufendeWand and the wall is at least 210 thick, so a 240 wall gives 6070, and
            // a 200 wall or any other direction keeps 6220.
            x = 6220.00f;
            if (SteelDoor.Construction.FrameToWallDirection == Model.FrameToWallDirection.DurchlaufendeWand)
            {
                x += (SteelDoor.Construction.WallThickness >= 210.00f) ? -150.00f : 0.00f;
            }

            // Detail A draws only the construction and the frame. Paneling is not drawn in this
            // view.
            SteelDoor.Construction.Draw(Commands, Views.DetailA, new XY() { X = x, Y = -1230.00f }, SteelDoor);
            SteelDoor.DoorFrame.Draw(Commands, Views.DetailA, new XY() { X = x, Y = -1230.00f }, SteelDoor);

            // Details B and C move 150 right for any wall of 210 or more, whatever the direction.
            // A 240 DurchlaufendeWand wall therefore puts detail A at 6070 and details B and C at
            // 6370, 300 apart.
            x = 6220.00f + ((SteelDoor.Construction.WallThickness >= 210.00f) ? 150.00f : 0.00f); ;

            SteelDoor.Construction.Draw(Commands, Views.DetailB, new XY() { X = x, Y = -90.00f }, SteelDoor);
            SteelDoor.DoorFrame.Draw(Commands, Views.DetailB, new XY() { X = x, Y = -90.00f }, SteelDoor);
            SteelDoor.Paneling.Draw(Commands, Views.DetailB, new XY() { X = x, Y = -90.00f }, SteelDoor);

            // Detail C shares detail B's x and sits 690 above it, at 600 against -90.
            SteelDoor.Construction.Draw(Commands, Views.DetailC, new XY() { X = x, Y = 600.00f }, SteelDoor);
            SteelDoor.DoorFrame.Draw(Commands, Views.DetailC, new XY() { X = x, Y = 600.00f }, SteelDoor);
            SteelDoor.Paneling.Draw(Commands, Views.DetailC, new XY() { X = x, Y = 600.00f }, SteelDoor);
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Holds its own reference to the steel door model; the title block below is filled from it.
    /// </summary>
    public class SteelDoorDrawingSheet : DrawingSheet
    {
        #region Members

        private Model.SteelDoor _steelDoor;

        #endregion

        #region Constructor

        public SteelDoorDrawingSheet(Model.SteelDoor steelDoor)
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

        /// <summary>
        /// Always A3L, the same value the drawing's constructor sets in the sheet's initializer.
        /// </summary>
        internal override void GetMedianame()
        {
            Medianame = Media.A3L;
        }

        #endregion

        #region GetTitleblockAttributes

        internal override void GetTitleblockAttributes()
        {
            // The list is cleared first, so repeated calls replace the attributes instead of
            // appending. Project name, drawing number, product name and description come from the
            // model. Sheet 1, scale 1:20 and units mm are fixed, and MATERIAL, TITLE3 and both
            // checked fields are left blank.
            TitleblockAttributes.Clear();
            TitleblockAttributes.Add(new Attribute() { TagName = "PROJECTNAME", TextString = SteelDoor.ProjectName });
            TitleblockAttributes.Add(new Attribute() { TagName = "DRAWINGNUMBER", TextString = SteelDoor.DrawingNumber });
            TitleblockAttributes.Add(new Attribute() { TagName = "SHEETNUMBER", TextString = "1" });
            TitleblockAttributes.Add(new Attribute() { TagName = "SCALE", TextString = "1:20" });
            TitleblockAttributes.Add(new Attribute() { TagName = "UNITS", TextString = "mm" });
            TitleblockAttributes.Add(new Attribute() { TagName = "PRODUCT", TextString = SteelDoor.Specifications.ProductName });
            TitleblockAttributes.Add(new Attribute() { TagName = "MATERIAL", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE1", TextString = Properties.Resources.SteelDoorDrawingTitle1 });
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE2", TextString = SteelDoor.Description });
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE3", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "CHECKEDBY", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "CHECKEDDATE", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "OWNER", TextString = "NS" });
            // Today's local date is formatted with the current culture, so the month abbreviation
            // follows that culture's month names.
            TitleblockAttributes.Add(new Attribute() { TagName = "DATE", TextString = DateTime.Today.ToString("dd-MMM-yy") });
        }

        #endregion

        #endregion
    }
}
