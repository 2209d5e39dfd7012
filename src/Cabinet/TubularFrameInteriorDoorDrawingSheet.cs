/*
 * Picks the sheet media size and fills the titleblock attributes for a drawing sheet of a
 * tubular-frame interior door, reading everything from the door held since construction. Both
 * overrides branch on the inherited Variant, so it must be set before they run. GetMedianame
 * writes the inherited Medianame, and GetTitleblockAttributes rebuilds the inherited
 * TitleblockAttributes list. The door supplies the wall opening width, grid column count, frame
 * variant, project data, product name and description, and the sheet keeps no other state of its
 * own.
 */
using Telderel.CAD.Model;
using Telderel.CAD.Properties;
using System;

namespace Telderel.CAD.Cabinet
{
    public class TubularFrameInteriorDoorDrawingSheet : DrawingSheet
    {
        #region Private Fields

        private TubularFrameInteriorDoor _tubularFrameInteriorDoor;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Stores the door reference as given; both methods dereference it, so a null door surfaces
        /// as a NullReferenceException on the first call.
        /// </summary>
        public TubularFrameInteriorDoorDrawingSheet(TubularFrameInteriorDoor tubularFrameInteriorDoor) : base()
        {
            _tubularFrameInteriorDoor = tubularFrameInteriorDoor;
        }

        #endregion Public Constructors

        #region Public Properties

        public TubularFrameInteriorDoor TubularFrameInteriorDoor => _tubularFrameInteriorDoor;

        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// Sets Medianame from Variant and the door size; only Assembly reads the door, and every
        /// other variant gets A3L.
        /// </summary>
        internal override void GetMedianame()
        {
            switch (Variant)
            {
                case SheetVariant.Assembly:

                    var wallOpeningWidth = TubularFrameInteriorDoor.Construction.WallOpeningWidth;
                    // A single column allows a width up to 3000 before moving to the larger A2L;
                    // any other column count, zero included, uses 2250. Example: width 2500 gives
                    // A3P with one column and A2L with two.
                    if (TubularFrameInteriorDoor.Grid.ColumnCount == 1)
                    {
                        // The limit is inclusive, so a width of exactly 3000.0 still stays on A3P.
                        if (wallOpeningWidth <= 3000.0)
                            Medianame = Media.A3P;
                        else
                            Medianame = Media.A2L;
                    }
                    else
                    {
                        if (wallOpeningWidth <= 2250.0)
                            Medianame = Media.A3P;
                        else
                            Medianame = Media.A2L;
                    }

                    break;

                default:

                    Medianame = Media.A3L;
                    break;
            }
        }

        /// <summary>
        /// Recomputes all titleblock text from Variant and the door on each call.
        /// </summary>
        internal override void GetTitleblockAttributes()
        {
            #region Determine Sheet Number, Title and Scale

            var sheetNumber = string.Empty;
            var scale = string.Empty;
            var title = string.Empty;

            // Only Assembly and Details set values here; None and Shop keep sheet number, scale
            // and title as empty strings.
            switch (Variant)
            {
                case SheetVariant.Assembly:

                    sheetNumber = "1/2";
                    scale = "1:20";
                    title = Resources.TubularFrameInteriorDoorDrawingTitle1;
                    break;

                case SheetVariant.Details:
                    sheetNumber = "2/2";
                    scale = "1:10";
                    title = Resources.WallConnections;
                    break;
            }

            #endregion Determine Sheet Number, Title and Scale

            #region Determine Material Name

            var materialName = string.Empty;
            // Unbekannt, AluT0 and AluEI30 have no case, so MATERIAL is written empty for them.
            switch (TubularFrameInteriorDoor.Grid.FrameVariant)
            {
                case TubularFrameVariant.AluRS:
                    materialName = "Alu-RS";
                    break;

                case TubularFrameVariant.AluT30:
                    materialName = "Alu-T30";
                    break;

                case TubularFrameVariant.AluT90:
                    materialName = "Alu-T90";
                    break;

                case TubularFrameVariant.StlRS:
                    materialName = "Stl-RS";
                    break;

                case TubularFrameVariant.StlT30:
                    materialName = "Stl-T30";
                    break;
            }

            #endregion Determine Material Name

            #region Titleblock Attributes

            // Clearing first means repeated calls replace the fourteen entries rather than
            // appending duplicates.
            TitleblockAttributes.Clear();

            TitleblockAttributes.Add(new() { TagName = "PROJECTNAME", TextString = TubularFrameInteriorDoor.ProjectName });
            TitleblockAttributes.Add(new() { TagName = "DRAWINGNUMBER", TextString = TubularFrameInteriorDoor.DrawingNumber });
            TitleblockAttributes.Add(new() { TagName = "SHEETNUMBER", TextString = sheetNumber });
            TitleblockAttributes.Add(new() { TagName = "SCALE", TextString = scale });
            TitleblockAttributes.Add(new() { TagName = "UNITS", TextString = "mm" });
            TitleblockAttributes.Add(new() { TagName = "PRODUCT", TextString = TubularFrameInteriorDoor.Specifications.ProductName });
            TitleblockAttributes.Add(new() { TagName = "MATERIAL", TextString = materialName });
            TitleblockAttributes.Add(new() { TagName = "TITLE1", TextString = title });
            TitleblockAttributes.Add(new() { TagName = "TITLE2", TextString = TubularFrameInteriorDoor.Description });
            // TITLE3 and the two checker fields are always written empty, so these tags exist even
            // without values.
            TitleblockAttributes.Add(new() { TagName = "TITLE3", TextString = "" });
            TitleblockAttributes.Add(new() { TagName = "CHECKEDBY", TextString = "" });
            TitleblockAttributes.Add(new() { TagName = "CHECKEDDATE", TextString = "" });
            TitleblockAttributes.Add(new() { TagName = "OWNER", TextString = "AC" });
            // The dd-MMM-yy pattern takes its month abbreviation from the current culture.
            TitleblockAttributes.Add(new() { TagName = "DATE", TextString = DateTime.Today.ToString("dd-MMM-yy") });

            #endregion Titleblock Attributes
        }

        #endregion Internal Methods
    }
}
