/*
 * Builds a one-sheet drawing of one side door on Media.A4P. The constructor stores the door, takes
 * its language, loads a template and fills Commands, then adds a SideDoorDrawingSheet for the
 * title block. GetCommands queues the same system-variable settings as the other door drawings. It
 * then draws Construction, DoorFrame and DoorLeaf into section AA, section BB and the front
 * elevation at fixed origins. The x of the last two views depends on the frame's coordinating
 * width, and the legend is added unless HideSpecifications is set.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Model;
using System;

namespace Telderel.CAD.Cabinet
{
    public class SideDoorDrawing : Drawing
    {
        private SideDoor _sideDoor;

        public SideDoorDrawing(SideDoor sideDoor)
        {
            // Assigned before GetCommands, which reads the door through the SideDoor property.
            _sideDoor = sideDoor;

            Language = sideDoor.DrawingLanguage;

            GetTemplate();
            GetCommands();

            Sheets.Add(
                new SideDoorDrawingSheet(sideDoor) { Name = "SideDoor", Medianame = Media.A4P }
            );
        }

        internal override void GetTemplate()
        {
            Template = Properties.Resources.GNT45TEMPLATE;
        }

        public SideDoor SideDoor { get { return _sideDoor; } }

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

            // Section AA sits at the left of the sheet, at (1100, 2850).
            x = 1100.0;
            y = 2850.0;

            SideDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, SideDoor);

            // Wider frames shift section BB and the elevation left: a coordinating width over 1200
            // gives x 2175, while 1200 or less, for example 900, gives 2250.
            x = SideDoor.DoorFrame.CoordinatingSizeWidth > 1200.0 ? 2175.0 : 2250.0;
            y = 1850.0;

            SideDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, SideDoor);

            // The elevation shares x with section BB and sits 1000 above it, at y 2850.
            y = 2850.0;

            SideDoor.Construction.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SideDoor);
            SideDoor.DoorLeaf.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, SideDoor);

            if (false == SideDoor.HideSpecifications)
            {
                // The legend sits at (675, 1850), level with section BB.
                SideDoor.Specifications.Draw(Commands, Views.Legend, new XY { X = 675.0, Y = 1850.0 }, SideDoor);
            }
        }
    }

    /// <summary>
    /// Supplies title-block data for side door sheets; SideDoorHingedGarageDoorDrawing reuses it
    /// too, and there it shows only the side door.
    /// </summary>
    public class SideDoorDrawingSheet : DrawingSheet
    {
        private SideDoor _sideDoor;

        public SideDoorDrawingSheet(SideDoor sideDoor)
        {
            _sideDoor = sideDoor;
        }

        public SideDoor SideDoor { get { return _sideDoor; } }

        internal override void GetTitleblockAttributes()
        {
            TitleblockAttributes.Clear();

            TitleblockAttributes.Add(new Attribute { TagName = "PROJECTNAME", TextString = SideDoor.ProjectName });
            TitleblockAttributes.Add(new Attribute { TagName = "DRAWINGNUMBER", TextString = SideDoor.DrawingNumber });
            TitleblockAttributes.Add(new Attribute { TagName = "SHEETNUMBER", TextString = "1" });
            TitleblockAttributes.Add(new Attribute { TagName = "SCALE", TextString = "1:20" });
            TitleblockAttributes.Add(new Attribute { TagName = "UNITS", TextString = "mm" });
            // PRODUCT is read from Specifications even when HideSpecifications suppresses the
            // legend.
            TitleblockAttributes.Add(new Attribute { TagName = "PRODUCT", TextString = SideDoor.Specifications.ProductName });
            TitleblockAttributes.Add(new Attribute { TagName = "MATERIAL", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE1", TextString = Properties.Resources.SideDoorDrawingTitle1 });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE2", TextString = SideDoor.Description });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE3", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "CHECKEDBY", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "CHECKEDDATE", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "OWNER", TextString = "NS" });
            TitleblockAttributes.Add(new Attribute { TagName = "DATE", TextString = DateTime.Today.ToString("dd-MMM-yy") });
        }
    }
}
