/*
 * Builds a CAD model from a template file, or from a blank model, and runs the queued commands
 * against it. It then fills title block attribute texts and exports the result as DWG, DXF, PDF,
 * SVG, a bitmap or a command script. During Create, Drawing hands its model to every DrawingSheet
 * in Sheets. Each sheet picks its paper-space layout from its media name, finds the title block
 * insert in that layout and overwrites matching attribute texts. Subclasses supply media names and
 * title block values by overriding the Get methods that Create calls. All exports read the model,
 * so Create must run first.
 */
using Telderel.CAD.Drafting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Drawing;
using WW.Drawing.Printing;
using WW.Math;
using SProperties = Telderel.CAD.Properties.Resources;

namespace Telderel.CAD.Cabinet
{
   /// <summary>
   /// Defines a drawing object.
   /// </summary>
   public class Drawing
   {
      //private fields
      private DxfModel _model;
      /// <summary>
      /// Stays empty until the Language setter matches a supported code.
      /// </summary>
      private string _language="";
      /// <summary>
      /// A bare file name that FileSystemHelpers.FindFile resolves in Create; when it is not found,
      /// Create starts from a blank model.
      /// </summary>
      private string _template="Template.dxf";
      /// <summary>
      /// Run in list order against the model in Create, and written out as prompt lines by
      /// ExportSCR.
      /// </summary>
      private List<Command> _commands=new List<Command>();
      /// <summary>
      /// Defaults to A3 landscape, which is also the fallback branch of every media switch below.
      /// </summary>
      private Media _medianame=Media.A3L;
      private DxfLayout _layout=new DxfLayout();
      /// <summary>
      /// Replaced by LookupTitleblock when a matching insert is found; otherwise UpdateTitleblock
      /// works on whatever insert this field already holds.
      /// </summary>
      private DxfInsert _titleblock=new DxfInsert();
      private AttributeCollection _titleblockAttributes=new AttributeCollection();
      /// <summary>
      /// Keyed by sheet name, ignoring case; see DrawingSheetCollection.
      /// </summary>
      private DrawingSheetCollection _sheets=new DrawingSheetCollection();

      /// <summary>
      /// Gets or sets the language for resources.
      /// </summary>
      public string Language
      {
         get { return _language; }
         set
         {
            // A value is accepted when it is a substring of a listed code. Every match is applied
            // in turn, so the last one wins: "nl" matches "nl" and then "nl-NL", leaving nl-NL.
            // "fr" matches nothing and leaves both the field and the resource culture unchanged.
            string[] list= { "en", "en-US", "nl", "nl-NL", "de", "de-DE" };
            foreach (string language in list)
            {
               if (language.Contains(value))
               {
                  _language=language;

                  // The resource culture is static, so it changes which strings SProperties
                  // returns for all later lookups, including the title block block names and sheet
                  // titles.
                  SProperties.Culture=new CultureInfo(_language, false);
               }
            }
         }
      }

      /// <summary>
      /// Gets or sets the template file name.
      /// </summary>
      public string Template
      {
         get { return _template; }
         set { _template=value; }
      }

      /// <summary>
      /// Gets or sets the medianame.
      /// </summary>
      public Media Medianame
      {
         get { return _medianame; }
         set { _medianame=value; }
      }

      /// <summary>
      /// Gets the titleblock attribute(s) collection.
      /// </summary>
      public AttributeCollection TitleblockAttributes
      {
         get { return _titleblockAttributes; }
      }

      /// <summary>
      /// Gets the drawings commands.
      /// </summary>
      internal List<Command> Commands
      {
         get { return _commands; }
      }

      /// <summary>
      /// Gets or sets the sheet(s) collection.
      /// </summary>
      public DrawingSheetCollection Sheets
      {
         get { return _sheets; }
         // Sheets added after Create have no model, layout or title block until Create runs again.
         set { _sheets=value; }
      }

      internal virtual void GetCommands()
      {
      }

      internal virtual void GetTemplate()
      {
      }

      /// <summary>
      /// Called by Create before the title block lookup; an override sets Medianame, which
      /// otherwise stays A3L.
      /// </summary>
      internal virtual void GetMedianame()
      {
      }

      /// <summary>
      /// Called by Create right after GetMedianame; an override fills TitleblockAttributes, which
      /// UpdateTitleblock matches by tag.
      /// </summary>
      internal virtual void GetTitleblockAttributes()
      {
      }

      /// <summary>
      /// Creates a drawing.
      /// </summary>
      public virtual void Create()
      {
         string template=Telderel.CAD.Common.FileSystemHelpers.FindFile(Template, false);

         // An empty result from FindFile means no template, and the model then starts blank in
         // AutoCAD 2013 format.
         if (template==string.Empty)
         {
            _model=new DxfModel(DxfVersion.AutoCad2013);
         }
         else
         {
            // ReadWrite sharing lets the template be read while another process holds it open for
            // writing; the stream is disposed once the model is loaded.
            using (Stream stream=new FileStream(template, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
               _model=DxfReader.Read(stream);
            }
         }

         // Commands run before any title block work, so entities they add, title block inserts
         // included, can be found by the lookups below.
         foreach (Command command in Commands)
         {
            command.Execute(_model);
         }

         // The media name must be set before LookupTitleblock, because it chooses the block name
         // that is searched for.
         GetMedianame();
         GetTitleblockAttributes();

         // Only model-space entities are searched here; if none matches, UpdateTitleblock fills
         // the insert that _titleblock already holds.
         LookupTitleblock();
         UpdateTitleblock();

         foreach (DrawingSheet sheet in Sheets)
         {
            // The per-sheet order matters. The media name picks the layout, and the title block is
            // searched only inside that layout, so GetMedianame, LookupLayout and LookupTitleblock
            // must run in this order before UpdateTitleblock.
            sheet.Model=_model;

            sheet.GetMedianame();
            sheet.LookupLayout();
            sheet.GetTitleblockAttributes();

            sheet.LookupTitleblock();
            sheet.UpdateTitleblock();
         }
      }

      /// <summary>
      /// Create a drawing's BMP image.
      /// </summary>
      public virtual SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Bgra32> CreateBMP(int width, int height)
      {
         // Renders the whole model with an identity transform, auto-sized into width by height
         // pixels; colour correction adjusts entity colours against the white background.
         GraphicsConfig config=new GraphicsConfig();

         config.Plot=true;
         config.BackColor=ArgbColors.White;
         config.CorrectColorForBackgroundColor=true;

         return ImageExporter.CreateAutoSizedBitmap<SixLabors.ImageSharp.PixelFormats.Bgra32>(_model, Matrix4D.Identity, config, ImageRenderOptions.Default, new SixLabors.ImageSharp.Size(width, height));
      }

      /// <summary>
      /// Export as DWG.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual void ExportDWG(Stream stream)
      {
         // This changes the model's own header, so the setting stays in place for later exports.
         _model.Header.ShowModelSpace=true;

         DwgWriter writer=new DwgWriter(stream, _model);

         // The writer closes the caller's stream after Write, so the stream cannot be reused
         // afterwards.
         writer.AutoCloseStream=true;
         writer.Write();
      }

      /// <summary>
      /// Export as DXF.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual void ExportDXF(Stream stream)
      {
         _model.Header.ShowModelSpace=true;

         DxfWriter writer=new DxfWriter(stream, _model, false);

         // As with DWG, the caller's stream is closed when writing finishes.
         writer.AutoCloseStream=true;
         writer.Write();
      }

      /// <summary>
      /// Export a paginated pdf.
      /// </summary>
      public virtual void PublishPDF(Stream stream)
      {
         // An empty sheet list is rejected before anything is written to the stream.
         if (Sheets.Count==0)
         {
            throw new ApplicationException("Drawing with empty sheet collection!");
         }

         // These layers are hidden on the whole model, not per page, and are not re-enabled here,
         // so later exports of the same model also omit them.
         _model.Layers["Construction"].Enabled=false;
         _model.Layers["Viewports"].Enabled=false;

         PdfExporter exporter=new PdfExporter(stream);

         exporter.AutoCloseStream=true;
         exporter.Author="Telderel.CAD";

         // Each sheet becomes one page, in collection order, of a single PDF document that is
         // ended after the loop.
         foreach (DrawingSheet sheet in Sheets)
         {
            BoundsCalculator calculator=new BoundsCalculator();

            // Bounds cover only the sheet's paper-space layout, so each page is fitted to its own
            // layout.
            calculator.GetBounds(sheet.Model, sheet.Layout);

            Bounds3D bounds=calculator.Bounds;

            PaperSize paperSize;

            // Landscape cases use rotated paper kinds. A2L is built directly as 2340 by 1650, and
            // any other value falls back to A3 landscape.
            switch (sheet.Medianame)
            {
               case Media.A2L:
                  paperSize=new PaperSize("A2L", 2340, 1650);
                  break;
               case Media.A2P:
                  paperSize=PaperSizes.GetPaperSize(PaperKind.A2);
                  break;
               case Media.A3L:
                  paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
                  break;
               case Media.A3P:
                  paperSize=PaperSizes.GetPaperSize(PaperKind.A3);
                  break;
               case Media.A4L:
                  paperSize=PaperSizes.GetPaperSize(PaperKind.A4Rotated);
                  break;
               case Media.A4P:
                  paperSize=PaperSizes.GetPaperSize(PaperKind.A4);
                  break;
               default:
                  paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
                  break;
            }

            // Paper sizes are treated as hundredths of an inch. Dividing by 100 gives inches and
            // the later *72 gives PDF points, so 2340 becomes 23.4 inches and 1684.8 points.
            float width =(float)(paperSize.Width)/100;
            float height=(float)(paperSize.Height)/100;
            float margin =0;

            // The source point at the bounds' horizontal centre and Corner2.Y is paired with
            // (width/2, height) in points. This centres the drawing left to right against the
            // page's top edge; with margin 0 the target rectangle is the full page.
            Matrix4D transform=DxfUtil.GetScaleTransform(bounds.Corner1, bounds.Corner2,
                  new Point3D(bounds.Center.X, bounds.Corner2.Y, 0),
                  new Point3D(new Vector3D(margin, margin, 0)*72),
                  new Point3D(new Vector3D(width-margin, height-margin, 0)*72),
                  new Point3D(new Vector3D(width/2, height-margin, 0)*72));

            GraphicsConfig config=new GraphicsConfig();

            config.Plot=true;
            config.BackColor=ArgbColors.White;
            config.CorrectColorForBackgroundColor=true;

            PdfPageConfiguration page=new PdfPageConfiguration(sheet.Model, config, transform, paperSize);

            // The page draws the sheet's paper-space layout rather than model space.
            page.Layout=sheet.Layout;

            exporter.DrawPage(page);
         }

         // EndDocument completes the PDF; because AutoCloseStream is set, the caller's stream is
         // closed too.
         exporter.EndDocument();
      }

      /// <summary>
      /// Export as PDF.
      /// </summary>
      public virtual void ExportPDF(Stream stream)
      {
         // Unlike PublishPDF, the bounds span the whole model and the page has no layout, so one
         // page of model space is produced. The Construction and Viewports layers keep whatever
         // state they already have.
         BoundsCalculator calculator=new BoundsCalculator();

         calculator.GetBounds(_model);

         Bounds3D bounds=calculator.Bounds;

         PaperSize paperSize;

         // Same media-to-paper mapping as in PublishPDF, with A3 landscape as the fallback.
         switch (_medianame)
         {
            case Media.A2L:
               paperSize=new PaperSize("A2L", 2340, 1650);
               break;
            case Media.A2P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A2);
               break;
            case Media.A3L:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
               break;
            case Media.A3P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3);
               break;
            case Media.A4L:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A4Rotated);
               break;
            case Media.A4P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A4);
               break;
            default:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
               break;
         }

         float width =(float)(paperSize.Width)/100;
         float height=(float)(paperSize.Height)/100;
         float margin=0;

         Matrix4D transform=DxfUtil.GetScaleTransform(bounds.Corner1, bounds.Corner2,
               new Point3D(bounds.Center.X, bounds.Corner2.Y, 0),
               new Point3D(new Vector3D(margin, margin, 0)*72),
               new Point3D(new Vector3D(width-margin, height-margin, 0)*72),
               new Point3D(new Vector3D(width/2, height-margin, 0)*72));

         GraphicsConfig config=new GraphicsConfig();

         config.Plot=true;
         config.BackColor=ArgbColors.White;
         config.CorrectColorForBackgroundColor=true;

         PdfPageConfiguration page=new PdfPageConfiguration(_model, config, transform, paperSize);

         page.Layout=null;

         PdfExporter exporter=new PdfExporter(stream);

         exporter.AutoCloseStream=true;

         exporter.DrawPage(page);

         // Author is set after DrawPage but before EndDocument, which writes out the finished
         // document.
         exporter.Author="Telderel.CAD";
         exporter.EndDocument();
      }

      /// <summary>
      /// Export as SVG.
      /// </summary>
      public virtual void ExportSVG(Stream stream)
      {
         BoundsCalculator calculator=new BoundsCalculator();

         calculator.GetBounds(_model);

         Bounds3D bounds=calculator.Bounds;

         PaperSize paperSize;

         switch (_medianame)
         {
            case Media.A2L:
               paperSize=new PaperSize("A2L", 2340, 1650);
               break;
            case Media.A2P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A2);
               break;
            case Media.A3L:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
               break;
            case Media.A3P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3);
               break;
            case Media.A4L:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A4Rotated);
               break;
            case Media.A4P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A4);
               break;
            default:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
               break;
         }

         // SVG coordinates are in pixels at 96 per inch. A paper width of 1654 hundredths gives
         // 1587.84, which the size cast below truncates to 1587.
         float dpi=96;

         float width =(float)(paperSize.Width)/100*dpi;
         float height=(float)(paperSize.Height)/100*dpi;
         float margin=0;

         // Target Y runs from height down to margin because SVG's Y axis points down. The anchor
         // (width/2, margin) therefore places the drawing's Corner2.Y edge at the top of the
         // image, centred horizontally.
         Matrix4D transform=DxfUtil.GetScaleTransform(bounds.Corner1, bounds.Corner2,
               new Point3D(bounds.Center.X, bounds.Corner2.Y, 0),
               new Point3D(margin, height-margin, 0),
               new Point3D(width-margin, margin, 0),
               new Point3D(width/2, margin, 0));

         GraphicsConfig config=new GraphicsConfig();

         config.Plot=true;
         config.BackColor=ArgbColors.White;
         config.CorrectColorForBackgroundColor=true;
         // Arcs get at least 15 line segments, and text is drawn as SVG text when possible.
         config.NoOfArcLineSegmentsMinimum=15;
         config.TryDrawingTextAsText=true;

         SvgExporter exporter=new SvgExporter(stream, new System.Drawing.Size((int)width, (int)height));

         // Block inserts become SVG groups here, whereas the sheet export sets this to false.
         exporter.ExportBlockInsertsAsSvgGroups=true;

         exporter.Draw(_model, config, transform);
      }

      /// <summary>
      /// Export as AutoCAD commands.
      /// </summary>
      public virtual void ExportSCR(StringWriter sw)
      {
         // Prompts are written one per line, in the same order in which Create executes the
         // commands.
         foreach (Command command in Commands)
         {
            sw.WriteLine(command.Prompt);
         }
      }

      #region private methods

      private void LookupLayout(DxfModel model)
      {
         string layout=string.Empty;

         switch (_medianame)
         {
            case Media.A2L:
               layout="A2L";
               break;
            case Media.A2P:
               layout="A2P";
               break;
            case Media.A3L:
               layout="A3L";
               break;
            case Media.A3P:
               layout="A3P";
               break;
            case Media.A4L:
               layout="A4L";
               break;
            case Media.A4P:
               layout="A4P";
               break;
            default:
               layout="A3L";
               break;
         }

         for (int i=0; i<model.Layouts.Count; i++)
         {
            _layout=model.Layouts[i];

            if (_layout.PaperSpace && _layout.Name==layout)
            {
               model.ActiveLayout=_layout;
               break;
            }
         }

         if (string.IsNullOrEmpty(_layout.Name))
         {
            throw new ApplicationException("Drawing template without "+layout+" paperspace layout!");
         }
      }

      private void LookupTitleblock()
      {
         // Block names are read through SProperties, so they follow its current culture; any
         // unlisted media value falls back to the A3 landscape name.
         string titleblock=string.Empty;

         switch (Medianame)
         {
            case Media.A2L:
               titleblock=SProperties.A2LTITLEBLOCK;
               break;

            case Media.A2P:
               titleblock=SProperties.A2PTITLEBLOCK;
               break;

            case Media.A3L:
               titleblock=SProperties.A3LTITLEBLOCK;
               break;

            case Media.A3P:
               titleblock=SProperties.A3PTITLEBLOCK;
               break;

            case Media.A4L:
               titleblock=SProperties.A4LTITLEBLOCK;
               break;

            case Media.A4P:
               titleblock=SProperties.A4PTITLEBLOCK;
               break;

            default:
               titleblock=SProperties.A3LTITLEBLOCK;
               break;
         }

         // Model-space entities are searched in order, and the first insert whose block name
         // matches, ignoring case, is taken.
         for (int i=0; i<_model.Entities.Count; i++)
         {
            DxfInsert insert=_model.Entities[i] as DxfInsert;

            if (insert!=null && string.Compare(insert.Block.Name, titleblock, true)==0)
            {
               _titleblock=insert;
               return;
            }
         }
      }

      private void UpdateTitleblock()
      {
         // Only attributes whose tag appears in TitleblockAttributes are overwritten; other
         // attributes keep their text, and collection entries without a matching tag are ignored.
         foreach (DxfAttribute attribute in _titleblock.Attributes)
         {
            string tag=attribute.TagString;

            if (TitleblockAttributes.Contains(tag))
            {
               attribute.Text=TitleblockAttributes[tag].TextString;
            }
         }
      }

      #endregion
   }

   /// <summary>
   /// Defines a sheet for drawing.
   /// </summary>
   public class DrawingSheet
   {
      //private fields
      private string _name=string.Empty;
      private SheetVariant _variant=SheetVariant.Assembly;
      private Media _medianame=Media.A3L;
      /// <summary>
      /// Assigned by Drawing.Create; the lookups and exports below read it, so a model must be
      /// assigned first.
      /// </summary>
      private DxfModel _model;
      /// <summary>
      /// Set by LookupLayout to the paper-space layout that matches the media name; the title block
      /// lookup and every export read it.
      /// </summary>
      private DxfLayout _layout=new DxfLayout();
      /// <summary>
      /// Replaced by LookupTitleblock with the matching insert found in this sheet's layout.
      /// </summary>
      private DxfInsert _titleblock=new DxfInsert();
      private AttributeCollection _titleblockAttributes=new AttributeCollection();

      /// <summary>
      ///  Gets or sets the sheet's name.
      /// </summary>
      public string Name
      {
         get { return _name; }
         set { _name=value; }
      }

      /// <summary>
      /// Gets or sets the sheet's variant.
      /// </summary>
      public SheetVariant Variant
      {
         get { return _variant; }
         set { _variant=value; }
      }

      /// <summary>
      /// Gets or sets the sheet's medianame.
      /// </summary>
      public Media Medianame
      {
         get { return _medianame; }
         set { _medianame=value; }
      }

      /// <summary>
      /// Gets or sets the sheet's model.
      /// </summary>
      public DxfModel Model
      {
         get { return _model; }
         set { _model=value; }
      }

      /// <summary>
      /// Gets or sets the sheet's layout.
      /// </summary>
      public DxfLayout Layout
      {
         get { return _layout; }
         set { _layout=value; }
      }

      /// <summary>
      /// Gets or sets the sheet's titleblock.
      /// </summary>
      public DxfInsert Titleblock
      {
         get { return _titleblock; }
         set { _titleblock=value; }
      }

      /// <summary>
      /// Gets the titleblock attribute collection.
      /// </summary>
      public AttributeCollection TitleblockAttributes
      {
         get { return _titleblockAttributes; }
      }

      /// <summary>
      /// Create calls this before LookupLayout, so the media name an override sets decides both the
      /// layout and the title block name.
      /// </summary>
      internal virtual void GetMedianame()
      {
      }

      /// <summary>
      /// Create calls this after LookupLayout and before UpdateTitleblock; the entries added are
      /// matched to insert attributes by tag.
      /// </summary>
      internal virtual void GetTitleblockAttributes()
      {
      }

      /// <summary>
      /// Create a drawing's BMP image.
      /// </summary>
      public virtual SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Bgra32> CreateBMP(int width, int height)
      {
         // Disabling happens on the model itself, which Create hands to every sheet, so these
         // layers stay hidden after this call.
         _model.Layers["Construction"].Enabled=false;
         _model.Layers["Viewports"].Enabled=false;

         GraphicsConfig config=new GraphicsConfig();

         config.Plot=true;
         config.BackColor=ArgbColors.White;
         config.CorrectColorForBackgroundColor=true;

         // Renders only this sheet's layout, auto-sized to width by height on a white background.
         return ImageExporter.CreateAutoSizedBitmap<SixLabors.ImageSharp.PixelFormats.Bgra32>(_model, _layout, null, Matrix4D.Identity, config,
               ImageRenderOptions.Default, ArgbColors.White, new SixLabors.ImageSharp.Size(width, height));
      }

      /// <summary>
      /// Export as PDF.
      /// </summary>
      public virtual void ExportPDF(Stream stream)
      {
         _model.Layers["Construction"].Enabled=false;
         _model.Layers["Viewports"].Enabled=false;

         BoundsCalculator calculator=new BoundsCalculator();

         // Uses the same page fitting as PublishPDF, applied to this sheet alone as a one-page
         // document.
         calculator.GetBounds(_model, _layout);

         Bounds3D bounds=calculator.Bounds;

         PaperSize paperSize;

         switch (_medianame)
         {
            case Media.A2L:
               paperSize=new PaperSize("A2L", 2340, 1650);
               break;
            case Media.A2P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A2);
               break;
            case Media.A3L:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
               break;
            case Media.A3P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3);
               break;
            case Media.A4L:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A4Rotated);
               break;
            case Media.A4P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A4);
               break;
            default:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
               break;
         }

         float width =(float)(paperSize.Width)/100;
         float height=(float)(paperSize.Height)/100;
         float margin =0;

         Matrix4D transform=DxfUtil.GetScaleTransform(bounds.Corner1, bounds.Corner2,
               new Point3D(bounds.Center.X, bounds.Corner2.Y, 0),
               new Point3D(new Vector3D(margin, margin, 0)*72),
               new Point3D(new Vector3D(width-margin, height-margin, 0)*72),
               new Point3D(new Vector3D(width/2, height-margin, 0)*72));

         GraphicsConfig config=new GraphicsConfig();

         config.Plot=true;
         config.BackColor=ArgbColors.White;
         config.CorrectColorForBackgroundColor=true;

         PdfPageConfiguration page=new PdfPageConfiguration(_model, config, transform, paperSize);

         page.Layout=_layout;

         PdfExporter exporter=new PdfExporter(stream);

         exporter.AutoCloseStream=true;

         exporter.DrawPage(page);

         exporter.Author="Telderel.CAD";
         exporter.EndDocument();
      }

      /// <summary>
      /// Export as SVG.
      /// </summary>
      public virtual void ExportSVG(Stream stream)
      {
         _model.Layers["Construction"].Enabled=false;
         _model.Layers["Viewports"].Enabled=false;

         BoundsCalculator calculator=new BoundsCalculator();

         calculator.GetBounds(_model, _layout);

         Bounds3D bounds=calculator.Bounds;

         PaperSize paperSize;

         switch (_medianame)
         {
            case Media.A2L:
               paperSize=new PaperSize("A2L", 2340, 1650);
               break;
            case Media.A2P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A2);
               break;
            case Media.A3L:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
               break;
            case Media.A3P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3);
               break;
            case Media.A4L:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A4Rotated);
               break;
            case Media.A4P:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A4);
               break;
            default:
               paperSize=PaperSizes.GetPaperSize(PaperKind.A3Rotated);
               break;
         }

         float dpi=96;

         float width =(float)(paperSize.Width)/100*dpi;
         float height=(float)(paperSize.Height)/100*dpi;
         float margin=0;

         double scale;

         // The out parameter returns the scale the transform applies; it is used below to derive
         // the factor passed to Draw.
         Matrix4D transform=DxfUtil.GetScaleTransform(bounds.Corner1, bounds.Corner2,
               new Point3D(bounds.Center.X, bounds.Corner2.Y, 0),
               new Point3D(margin, height-margin, 0),
               new Point3D(width-margin, margin, 0),
               new Point3D(width/2, margin, 0), out scale);

         GraphicsConfig config=new GraphicsConfig();

         config.Plot=true;
         config.BackColor=ArgbColors.White;
         config.CorrectColorForBackgroundColor=true;
         config.NoOfArcLineSegmentsMinimum=15;
         config.TryDrawingTextAsText=true;

         SvgExporter exporter=new SvgExporter(stream, new System.Drawing.Size((int)width, (int)height));

         // Inserts are not grouped here, unlike Drawing.ExportSVG.
         exporter.ExportBlockInsertsAsSvgGroups=false;

         // The transform scale is multiplied by 5/8, so a scale of 2 yields 1.25.
         double factor=(scale*(5.0/8.0));

         // Only this sheet's layout is drawn, using the transform and the factor computed above.
         exporter.Draw(_model, _layout, null, config, transform, factor);
      }

      internal void LookupLayout()
      {
         string name=string.Empty;

         // Each media name maps to a layout of the same name, with A3L for any other value;
         // without a prior GetMedianame override, the default A3L is used.
         switch (_medianame)
         {
            case Media.A2L:
               name="A2L";
               break;
            case Media.A2P:
               name="A2P";
               break;
            case Media.A3L:
               name="A3L";
               break;
            case Media.A3P:
               name="A3P";
               break;
            case Media.A4L:
               name="A4L";
               break;
            case Media.A4P:
               name="A4P";
               break;
            default:
               name="A3L";
               break;
         }

         // The first paper-space layout whose name matches exactly, case included, becomes the
         // model's active layout.
         for (int i=0; i<_model.Layouts.Count; i++)
         {
            _layout=_model.Layouts[i];

            if (_layout.PaperSpace && _layout.Name==name)
            {
               _model.ActiveLayout=_layout;
               break;
            }
         }

         if (string.IsNullOrEmpty(_layout.Name))
         {
            throw new ApplicationException("Drawing template without "+name+" paperspace layout!");
         }
      }

      internal void LookupTitleblock()
      {
         string titleblock=string.Empty;

         switch (Medianame)
         {
            case Media.A2L:
               titleblock=SProperties.A2LTITLEBLOCK;
               break;

            case Media.A2P:
               titleblock=SProperties.A2PTITLEBLOCK;
               break;

            case Media.A3L:
               titleblock=SProperties.A3LTITLEBLOCK;
               break;

            case Media.A3P:
               titleblock=SProperties.A3PTITLEBLOCK;
               break;

            case Media.A4L:
               titleblock=SProperties.A4LTITLEBLOCK;
               break;

            case Media.A4P:
               titleblock=SProperties.A4PTITLEBLOCK;
               break;

            default:
               titleblock=SProperties.A3LTITLEBLOCK;
               break;
         }

         // Unlike Drawing.LookupTitleblock, only entities in this sheet's layout are searched, so
         // LookupLayout must have run first.
         for (int i=0; i<_layout.Entities.Count; i++)
         {
            DxfInsert insert=_layout.Entities[i] as DxfInsert;

            if (insert!=null && string.Compare(insert.Block.Name, titleblock, true)==0)
            {
               _titleblock=insert;
               break;
            }
         }

         // The check runs against whatever _titleblock holds after the search, and a block name
         // mismatch throws.
         if (string.Compare(_titleblock.Block.Name, titleblock, true)!=0)
         {
            throw new ApplicationException("Paperspace layout without titleblock!");
         }
      }

      internal void UpdateTitleblock()
      {
         // Uses the same tag matching as Drawing.UpdateTitleblock, applied to this sheet's insert.
         foreach (DxfAttribute attribute in _titleblock.Attributes)
         {
            string tag=attribute.TagString;

            if (TitleblockAttributes.Contains(tag))
            {
               attribute.Text=TitleblockAttributes[tag].TextString;
            }
         }
      }
   }

   /// <summary>
   /// Collection of drawing sheets.
   /// </summary>
   public class DrawingSheetCollection : KeyedCollection<string, DrawingSheet>
   {
      /// <summary>
      /// Constructs a new collection.
      /// </summary>
      public DrawingSheetCollection() : base(System.StringComparer.InvariantCultureIgnoreCase)
      {
      }

      /// <summary>
      /// Gets the key for item.
      /// </summary>
      protected override string GetKeyForItem(DrawingSheet sheet)
      {
         // Name is the key, compared with InvariantCultureIgnoreCase. Adding two sheets whose
         // names differ only in case, or two that keep the default name, throws ArgumentException,
         // and renaming a sheet after adding it does not update its key.
         return sheet.Name;
      }
   }
}
