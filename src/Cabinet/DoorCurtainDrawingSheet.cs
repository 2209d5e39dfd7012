/*
 * Supplies the paper size and title-block text for the door-curtain drawing, both derived from the
 * RollerDoor passed in. GetMedianame picks the sheet from the wall opening width, and
 * GetTitleblockAttributes rebuilds the attribute list from the door's names and its curtain
 * variant.
 */
using Telderel.CAD.Model;
using System;

namespace Telderel.CAD.Cabinet
{
    public class DoorCurtainDrawingSheet : DrawingSheet
    {
        #region Fields 

        private RollerDoor _rollerDoor;

        #endregion Fields 

        #region Constructors 

        public DoorCurtainDrawingSheet(RollerDoor rollerDoor)
        {
            _rollerDoor = rollerDoor;
        }

        #endregion Constructors 

        #region Properties 

        public RollerDoor RollerDoor
        {
            get { return _rollerDoor; }
        }

        #endregion Properties 

        #region Methods 

        internal override void GetMedianame()
        {
            // The 3000 limit is inclusive: an opening of 3000 gives A4 landscape and 3001 gives
            // A3. DoorCurtainDrawing places its table with the same test, so both must change
            // together.
            if (RollerDoor.Construction.WallOpeningWidth <= 3000)
            {
                Medianame = Media.A4L;
            }
            else
            {
                Medianame = Media.A3L;
            }
        }

        internal override void GetTitleblockAttributes()
        {
            var product = String.Empty;
            var material = String.Empty;

            // Both variants share the product text and differ only in material; an unlisted
            // variant leaves both as empty strings.
            switch (RollerDoor.DoorCurtain.DoorCurtainVariant)
            {
                case DoorCurtainVariant.Novorol55:
                    product = "Novorol";
                    material = "55";
                    break;

                case DoorCurtainVariant.Novorol77:
                    product = "Novorol";
                    material = "77";
                    break;
            }

            // The list is cleared first so that repeated calls replace the attributes rather than
            // append to them.
            TitleblockAttributes.Clear();
            TitleblockAttributes.Add(new Attribute { TagName = "PROJECTNAME", TextString = RollerDoor.ProjectName });
            TitleblockAttributes.Add(new Attribute { TagName = "DRAWINGNUMBER", TextString = RollerDoor.DrawingNumber });

            TitleblockAttributes.Add(new Attribute { TagName = "SHEETNUMBER", TextString = "1" });
            // This scale text is fixed and matches the Dimscale of 30 set in
            // DoorCurtainDrawing.GetCommands, so a change of scale needs both.
            TitleblockAttributes.Add(new Attribute { TagName = "SCALE", TextString = "1:30" });
            TitleblockAttributes.Add(new Attribute { TagName = "UNITS", TextString = "mm" });
            TitleblockAttributes.Add(new Attribute { TagName = "PRODUCT", TextString = product });
            TitleblockAttributes.Add(new Attribute { TagName = "MATERIAL", TextString = material });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE1", TextString = Telderel.CAD.Properties.Resources.DoorCurtainDrawingTitle1 });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE2", TextString = RollerDoor.Description });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE3", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "CHECKEDBY", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "CHECKEDDATE", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "OWNER", TextString = "AC" });
            // The date is written as a two-digit day, an abbreviated month name and a two-digit
            // year. With no format provider, the month name follows the current culture.
            TitleblockAttributes.Add(new Attribute { TagName = "DATE", TextString = DateTime.Today.ToString("dd-MMM-yy") });
        }

        #endregion Methods 
    }
}
