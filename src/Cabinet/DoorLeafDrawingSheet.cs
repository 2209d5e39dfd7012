/*
 * Supplies the paper size and title-block text for the door-leaf drawing from the SectionalDoor
 * passed in. GetMedianame chooses A4 or A3 landscape from the opening width, and
 * GetTitleblockAttributes rebuilds the attribute list from the door's names and leaf variant.
 */
using Telderel.CAD.Model;

namespace Telderel.CAD.Cabinet
{
    public class DoorLeafDrawingSheet : DrawingSheet
    {
        #region Fields 

        private SectionalDoor _sectionalDoor;

        #endregion Fields 

        #region Constructors 

        public DoorLeafDrawingSheet(SectionalDoor sectionalDoor)
        {
            _sectionalDoor = sectionalDoor;
        }

        #endregion Constructors 

        #region Properties 

        public SectionalDoor SectionalDoor
        {
            get { return _sectionalDoor; }
        }

        #endregion Properties 

        #region Methods 

        internal override void GetMedianame()
        {
            // The 3000 limit is inclusive, so 3000 gives A4 and 3001 gives A3. DoorLeafDrawing
            // uses the same test to place its table at x 6350 or 8955, so the two must change
            // together.
            if (SectionalDoor.Construction.WallOpeningWidth <= 3000)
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
            var product = string.Empty;
            var material = string.Empty;

            // All four variants share one product name and differ only in material; a variant not
            // listed leaves both attributes empty.
            switch (SectionalDoor.DoorLeaf.DoorleafVariant)
            {
                case DoorleafVariant.Iso20:
                    product = "Zalbera E";
                    material = "iso 20";
                    break;

                case DoorleafVariant.Iso45:
                    product = "Zalbera E";
                    material = "iso 45";
                    break;

                case DoorleafVariant.Iso70:
                    product = "Zalbera E";
                    material = "iso 70";
                    break;

                case DoorleafVariant.Holz45:
                    product = "Zalbera E";
                    material = "Holz 45";
                    break;
            }

            // The list is cleared first so that each call yields exactly this set of tags, in this
            // order, instead of appending to a previous set.
            TitleblockAttributes.Clear();
            TitleblockAttributes.Add(new Attribute { TagName = "PROJECTNAME", TextString = SectionalDoor.ProjectName });
            TitleblockAttributes.Add(new Attribute { TagName = "DRAWINGNUMBER", TextString = SectionalDoor.DrawingNumber });

            TitleblockAttributes.Add(new Attribute { TagName = "SHEETNUMBER", TextString = "1" });
            // This scale text is fixed and matches the Dimscale of 30 that DoorLeafDrawing sets.
            TitleblockAttributes.Add(new Attribute { TagName = "SCALE", TextString = "1:30" });
            TitleblockAttributes.Add(new Attribute { TagName = "UNITS", TextString = "mm" });
            TitleblockAttributes.Add(new Attribute { TagName = "PRODUCT", TextString = product });
            TitleblockAttributes.Add(new Attribute { TagName = "MATERIAL", TextString = material });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE1", TextString = Properties.Resources.DoorLeafDrawingTitle1 });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE2", TextString = SectionalDoor.Description });
            TitleblockAttributes.Add(new Attribute { TagName = "TITLE3", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "CHECKEDBY", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "CHECKEDDATE", TextString = "" });
            TitleblockAttributes.Add(new Attribute { TagName = "OWNER", TextString = "AC" });
            // Today's date is written as a two-digit day, an abbreviated month and a two-digit
            // year. The month name follows the current culture because no format provider is
            // given.
            TitleblockAttributes.Add(new Attribute { TagName = "DATE", TextString = System.DateTime.Today.ToString("dd-MMM-yy") });
        }

        #endregion Methods 
    }
}
