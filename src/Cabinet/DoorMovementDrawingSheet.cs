/*
 * Chooses the paper size and title block values for a sheet that shows a sectional door. Landscape
 * A4 or A3 is picked from the door's wall opening height, and the base sheet then writes the
 * values into the title block insert of the matching layout. Drawing.Create calls GetMedianame
 * before LookupLayout and GetTitleblockAttributes, so the paper choice decides which layout and
 * title block the values land in.
 */
using Telderel.CAD.Model;
using SProperties = Telderel.CAD.Properties.Resources;

namespace Telderel.CAD.Cabinet
{
   /// <summary>
   /// Defines the door movement drawing sheet.
   /// </summary>
   public class DoorMovementDrawingSheet : DrawingSheet
   {
      //private fields
      private SectionalDoor _sectionalDoor;

      /// <summary>
      /// Constructs a new door movement drawing sheet object.
      /// </summary>
      public DoorMovementDrawingSheet(SectionalDoor sectionalDoor)
      {
         // The door is kept as given and read on each overridden call, so a null door fails only
         // when those calls dereference it.
         _sectionalDoor = sectionalDoor;
      }

      /// <summary>
      /// Gets the door movement drawing sheet's sectional door.
      /// </summary>
      public SectionalDoor SectionalDoor
      {
         get { return _sectionalDoor; }
      }

      /// <summary>
      /// Heights up to and including 2750 give A4 landscape, and anything larger gives A3
      /// landscape: 2750 yields A4L, 2751 yields A3L.
      /// </summary>
      internal override void GetMedianame()
      {
         if (SectionalDoor.Construction.WallOpeningHeight <= 2750)
         {
            Medianame=Media.A4L;
         }
         else
         {
            Medianame=Media.A3L;
         }
      }

      internal override void GetTitleblockAttributes()
      {
         string product=string.Empty;
         string material=string.Empty;

         // Product and material start empty, so a variant not listed here writes empty PRODUCT and
         // MATERIAL fields.
         switch (SectionalDoor.DoorLeaf.DoorleafVariant)
         {
            case DoorleafVariant.Iso20:
               product="Zalbera E";
               material="iso 20";
               break;

            case DoorleafVariant.Iso45:
               product="Zalbera E";
               material="iso 45";
               break;

            case DoorleafVariant.Iso70:
               product="Zalbera E";
               material="iso 70";
               break;

            case DoorleafVariant.Holz45:
               product="Zalbera E";
               material="Holz 45";
               break;
         }

         // Cleared first so that calling this again replaces the entries instead of adding each
         // tag twice.
         TitleblockAttributes.Clear();

         TitleblockAttributes.Add(new Attribute { TagName="PROJECTNAME", TextString=SectionalDoor.ProjectName });
         TitleblockAttributes.Add(new Attribute { TagName="DRAWINGNUMBER", TextString=SectionalDoor.DrawingNumber });
         // Sheet number, scale and units are fixed text, not derived from the door or the layout.
         TitleblockAttributes.Add(new Attribute { TagName="SHEETNUMBER", TextString="2" });
         TitleblockAttributes.Add(new Attribute { TagName="SCALE", TextString="1:30" });
         TitleblockAttributes.Add(new Attribute { TagName="UNITS", TextString="mm" });
         TitleblockAttributes.Add(new Attribute { TagName="PRODUCT", TextString=product });
         TitleblockAttributes.Add(new Attribute { TagName="MATERIAL", TextString=material });
         TitleblockAttributes.Add(new Attribute { TagName="TITLE1", TextString=SProperties.DoorMovementDrawingTitle1 });
         TitleblockAttributes.Add(new Attribute { TagName="TITLE2", TextString=SectionalDoor.Description });
         TitleblockAttributes.Add(new Attribute { TagName="TITLE3", TextString="" });
         TitleblockAttributes.Add(new Attribute { TagName="CHECKEDBY", TextString="" });
         TitleblockAttributes.Add(new Attribute { TagName="CHECKEDDATE", TextString="" });
         TitleblockAttributes.Add(new Attribute { TagName="OWNER", TextString="NS" });
         // The month abbreviation follows the thread's current culture, not the resource culture
         // set through Drawing.Language.
         TitleblockAttributes.Add(new Attribute { TagName="DATE", TextString=System.DateTime.Today.ToString("dd-MMM-yy") });
      }
   }
}
