/*
 * Builds a one-sheet drawing of one hinged garage door. The constructor stores the door and takes
 * its drawing language. It then loads a template, fills Commands and adds one title-block sheet.
 * GetCommands first queues the current color, layer, linetype and dimension settings. It then has
 * the door's Construction, DoorFrame and Paneling draw into the same Commands list for section AA,
 * section BB and the front elevation, each at a fixed origin, plus an optional Specifications
 * legend. HingedGarageDoorDrawingSheet fills the title block from the same door.
 */
using Telderel.CAD.Drafting;
using System;

namespace Telderel.CAD.Cabinet
{
    public class HingedGarageDoorDrawing : Drawing
    {
        private Model.HingedGarageDoor _hingedGarageDoor;

        public HingedGarageDoorDrawing(Model.HingedGarageDoor hingedGarageDoor)
        {
            // Assigned before GetTemplate and GetCommands because GetCommands reaches the door
            // through the HingedGarageDoor property, which returns this field; if it were assigned
            // later, those calls would see null.
            _hingedGarageDoor = hingedGarageDoor;

            // The language comes from this door instance, like on the other door drawings.
            Language = hingedGarageDoor.DrawingLanguage;

            // The template and commands are built once here, in this order, before the sheet is
            // added.
            GetTemplate();
            GetCommands();

            // Adds one sheet named "HingedGarageDoor" on Media.A3L, whose title block is filled by
            // HingedGarageDoorDrawingSheet from the same door.
            Sheets.Add(
                new HingedGarageDoorDrawingSheet(hingedGarageDoor) { Name = "HingedGarageDoor", Medianame = Media.A3L }
            );
        }

        public Model.HingedGarageDoor HingedGarageDoor { get { return _hingedGarageDoor; } }

        internal override void GetTemplate()
        {
            Template = Properties.Resources.DP700TEMPLATE;
        }

        internal override void GetCommands()
        {
            double x = 0.0;
            double y = 0.0;

            // Clearing first means a repeated call rebuilds the list instead of appending a second
            // copy; everything below is appended in order.
            Commands.Clear();

            // The system-variable commands come before every Draw call in the list, so the color,
            // layer, linetype and dimension settings precede all part geometry.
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

            // Dimtxt 2.5 and Dimasz 2.0 are scaled by the Dimscale of 20, which matches the 1:20
            // in the title block; in AutoCAD terms, dimension text comes out 2.5 × 20 = 50 units
            // tall and arrows 40.
            Commands.Add
                (new Drafting.SystemVariables.Dimasz() { ArrowSize = 2.0 });

            // Each view has its own origin, and Construction, DoorFrame and Paneling receive the
            // same point so their geometry lines up within that view; section AA sits at (1500,
            // 2700), left of the front elevation at (2850, 2700).
            x = 1500.0;
            y = 2700.0;

            HingedGarageDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.DoorFrame.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.CrossSectionAA, new XY { X = x, Y = y }, HingedGarageDoor);

            // Section BB shares the elevation's x of 2850 and drops to y 1500, which places it
            // below the elevation.
            x = 2850.0;
            y = 1500.0;

            HingedGarageDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.DoorFrame.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.CrossSectionBB, new XY { X = x, Y = y }, HingedGarageDoor);

            x = 2850.0;
            y = 2700.0;

            HingedGarageDoor.Construction.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.DoorFrame.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);
            HingedGarageDoor.Paneling.Draw(Commands, Views.FrontElevation, new XY { X = x, Y = y }, HingedGarageDoor);

            // The legend is drawn only when HideSpecifications is false, at its own fixed origin
            // (950, 1500).
            if (false == HingedGarageDoor.HideSpecifications)
            {
                HingedGarageDoor.Specifications.Draw(Commands, Views.Legend, new XY { X = 950.0, Y = 1500.0 }, HingedGarageDoor);
            }
        }
    }

    /// <summary>
    /// Supplies title-block data for a hinged garage door sheet; the combined drawings that start
    /// from a hinged garage door reuse it, so their title blocks show only that door's data.
    /// </summary>
    public class HingedGarageDoorDrawingSheet : DrawingSheet
    {
        private Model.HingedGarageDoor _hingedGarageDoor;

        public HingedGarageDoorDrawingSheet(Model.HingedGarageDoor hingedGarageDoor)
        {
            _hingedGarageDoor = hingedGarageDoor;
        }

        public Model.HingedGarageDoor HingedGarageDoor { get { return _hingedGarageDoor; } }

        internal override void GetTitleblockAttributes()
        {
            // Cleared first so that a repeated call rebuilds the tags instead of duplicating them.
            TitleblockAttributes.Clear();

            TitleblockAttributes.Add(new Attribute { TagName = "PROJECTNAME", TextString = HingedGarageDoor.ProjectName });
            TitleblockAttributes.Add(new Attribute { TagName = "DRAWINGNUMBER", TextString = HingedGarageDoor.DrawingNumber });
            // Sheet number, scale and units are fixed strings; SCALE "1:20" matches the Dimscale
            // of 20 queued in the drawing commands.
            TitleblockAttributes.Add(new Attribute { TagName = "SHEETNUMBER", TextString = "1" });
            TitleblockAttributes.Add(new Attribute { TagName = "SCALE", TextString = "1:20" });
            TitleblockAttributes.Add(new Attribute { TagName = "UNITS", TextString = "mm" });
            TitleblockAttributes.Add(new Attribute { TagName = "PRODUCT", TextString = HingedGarageDoor.Specifications.ProductName });
            TitleblockAttributes.Add(new Attribute { TagName = "MATERIAL", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE1", TextString = Properties.Resources.HingedGarageDoorDrawingTitle1 });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE2", TextString = HingedGarageDoor.Description });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE3", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "CHECKEDBY", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "CHECKEDDATE", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "OWNER", TextString = "NS" });
            // Today's date formatted as a two-digit day, an abbreviated month name and a two-digit
            // year; the month abbreviation follows the current thread culture.
            TitleblockAttributes.Add(new Attribute { TagName = "DATE", TextString = DateTime.Today.ToString("dd-MMM-yy") });
        }
    }
}
