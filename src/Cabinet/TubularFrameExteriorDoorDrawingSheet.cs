/*
 * Supplies the page size and title block values for one sheet of a tubular frame exterior door
 * drawing, based on the sheet's Variant and the door it holds. For the assembly sheet,
 * GetMedianame applies the same width and column rule as the drawing's command builder; any other
 * variant gets A3 landscape. GetTitleblockAttributes rebuilds the attribute list from fixed
 * values, resources and door properties.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Properties;
using Telderel.CAD.Model;
using System;

namespace Telderel.CAD.Cabinet
{
    public class TubularFrameExteriorDoorDrawingSheet : DrawingSheet
    {
        #region Fields
        /// <summary>
        /// Door whose grid and construction data feed the page size and title block; it is set
        /// once, by the constructor.
        /// </summary>
        private TubularFrameExteriorDoor _tubularFrameExteriorDoor;
        #endregion

        #region Constructors
        public TubularFrameExteriorDoorDrawingSheet(TubularFrameExteriorDoor tubularFrameExteriorDoor)
        {
            _tubularFrameExteriorDoor = tubularFrameExteriorDoor;
        }
        #endregion

        #region Properties
        public TubularFrameExteriorDoor TubularFrameExteriorDoor
        {
            get { return _tubularFrameExteriorDoor; }
        }
        #endregion

        #region Methods
        internal override void GetMedianame()
        {
            // For example, one column with a 3200 opening exceeds 3000 and gives A3L, while two
            // columns with a 2000 opening stay within 2250 and give A3P.
            if (base.Variant == SheetVariant.Assembly)
            {
                double wallOpeningWidth = TubularFrameExteriorDoor.Construction.WallOpeningWidth;

                if (TubularFrameExteriorDoor.Grid.ColumnCount == 1)
                    Medianame = wallOpeningWidth <= 3000.0 ? Media.A3P : Media.A3L;
                else
                    Medianame = wallOpeningWidth <= 2250.0 ? Media.A3P : Media.A3L;
            }
            else
            {
                Medianame = Media.A3L;
            }
        }
        internal override void GetTitleblockAttributes()
        {
            string sheetCount = string.Empty;
            string drawingScale = string.Empty;
            string drawingName = string.Empty;

            // Sheet number, scale and title follow the variant. The "1/2" and "2/2" pair matches
            // the assembly and details sheets the drawing adds, and any other variant leaves all
            // three empty.
            switch (base.Variant)
            {
                case SheetVariant.Assembly:
                    sheetCount = "1/2";
                    drawingScale = "1:20";
                    drawingName = Properties.Resources.TubularFrameExteriorDoorDrawingTitle1;
                    break;
                case SheetVariant.Details:
                    sheetCount = "2/2";
                    drawingScale = "1:10";
                    drawingName = Properties.Resources.WallConnections;
                    break;
            }

            string material = string.Empty;
            // The material text comes from the frame variant; variants other than AluT0 and
            // AluEI30 leave it empty.
            switch (TubularFrameExteriorDoor.Grid.FrameVariant)
            {
                case TubularFrameVariant.AluT0:
                    material = "Alu-T0";
                    break;
                case TubularFrameVariant.AluEI30:
                    material = "Alu-EI30";
                    break;
            }
            
            #region Attributes
            // Cleared first so that repeated calls replace the attributes instead of adding
            // duplicates.
            TitleblockAttributes.Clear();

            TitleblockAttributes.Add(new Attribute() { TagName = "PROJECTNAME", TextString = TubularFrameExteriorDoor.ProjectName });
            TitleblockAttributes.Add(new Attribute() { TagName = "DRAWINGNUMBER", TextString = TubularFrameExteriorDoor.DrawingNumber });
            TitleblockAttributes.Add(new Attribute() { TagName = "SHEETNUMBER", TextString = sheetCount });
            TitleblockAttributes.Add(new Attribute() { TagName = "SCALE", TextString = drawingScale });
            TitleblockAttributes.Add(new Attribute() { TagName = "UNITS", TextString = "mm" });
            TitleblockAttributes.Add(new Attribute() { TagName = "PRODUCT", TextString = TubularFrameExteriorDoor.Specifications.ProductName });
            TitleblockAttributes.Add(new Attribute() { TagName = "MATERIAL", TextString = material });
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE1", TextString = drawingName});
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE2", TextString = TubularFrameExteriorDoor.Description });
            TitleblockAttributes.Add(new Attribute() { TagName = "TITLE3", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "CHECKEDBY", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "CHECKEDDATE", TextString = "" });
            TitleblockAttributes.Add(new Attribute() { TagName = "OWNER", TextString = "NS" });
            // The date is today's date in day-month-year form, and the abbreviated month name
            // follows the current culture.
            TitleblockAttributes.Add(new Attribute() { TagName = "DATE", TextString = DateTime.Today.ToString("dd-MMM-yy") });
            #endregion
        }
        #endregion
    }
}
