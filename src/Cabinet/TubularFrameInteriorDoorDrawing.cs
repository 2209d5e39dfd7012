/*
 * Builds the two-sheet drawing for a tubular frame interior door. The constructor stores the door,
 * picks a template by frame variant, fills Commands and adds an assembly sheet and a details
 * sheet. GetCommands sizes the page from the wall opening width and grid column count and resets
 * drawing system variables. It then places the front elevation, cross sections A to D, the legend
 * and the wall connection details, with the door's Construction and Grid drawing each view at a
 * computed origin. Sections are drawn only where Grid.GetCrossSections gives a non-negative value,
 * and their letters come from a running character code.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;
using Telderel.CAD.Drafting;
using Telderel.CAD.Properties;

namespace Telderel.CAD.Cabinet
{
    /// <summary>
    /// Drawing built from one TubularFrameInteriorDoor. Its layout follows the exterior door
    /// drawing above and differs in the template choices.
    /// </summary>
    public class TubularFrameInteriorDoorDrawing : Drawing
    {
        #region Fields
        /// <summary>
        /// Door read by every method through the TubularFrameInteriorDoor property.
        /// </summary>
        private TubularFrameInteriorDoor _tubularFrameInteriorDoor;
        #endregion

        #region Constructors
        public TubularFrameInteriorDoorDrawing(TubularFrameInteriorDoor tubularFrameInteriorDoor)
        {
            // Assigned before GetTemplate and GetCommands, which both reach the door through the
            // property.
            _tubularFrameInteriorDoor = tubularFrameInteriorDoor;
            // The door's drawing language is copied onto the drawing before any content is
            // generated.
            this.Language = tubularFrameInteriorDoor.DrawingLanguage;
            GetTemplate();
            GetCommands();

            // Both sheets hold the same door and differ only in name, variant and starting page
            // size.
            Sheets.Add(new TubularFrameInteriorDoorDrawingSheet(tubularFrameInteriorDoor) { Name = "TubularFrameInteriorDoor", Variant = SheetVariant.Assembly, Medianame = Media.A3P });
            Sheets.Add(new TubularFrameInteriorDoorDrawingSheet(tubularFrameInteriorDoor) { Name = "TubularFrameInteriorDoorDetails", Variant = SheetVariant.Details, Medianame = Media.A3L });
        }
        #endregion

        #region Properties
        public TubularFrameInteriorDoor TubularFrameInteriorDoor
        {
            get { return _tubularFrameInteriorDoor; }
        }
        #endregion

        #region Methods
        internal override void GetTemplate()
        {
           
            // AluT0 and AluEI30 are matched but set no template, just like any unlisted variant,
            // so Template keeps its previous value. The other five listed variants each map to
            // their own resource.
            switch (TubularFrameInteriorDoor.Grid.FrameVariant)
            {
                case TubularFrameVariant.AluRS:
                    Template = Properties.Resources.ALURSTEMPLATE;
                    break;
                case TubularFrameVariant.AluT0:
                case TubularFrameVariant.AluEI30:
                    break;
                case TubularFrameVariant.AluT30:
                    Template = Properties.Resources.ALUT30TEMPLATE;
                    break;
                case TubularFrameVariant.AluT90:
                    Template = Properties.Resources.ALUT90TEMPLATE;
                    break;
                case TubularFrameVariant.StlRS:
                    Template = Properties.Resources.STLRSTEMPLATE;
                    break;
                case TubularFrameVariant.StlT30:
                    Template = Properties.Resources.STLT30TEMPLATE;
                    break;
            }
        }
        /// <summary>
        /// Produces every drafting command for both the assembly views and the wall connection
        /// details in one list. x and y are the page origin, x0 and y0 the current view origin, and
        /// counter a character code for section letters.
        /// </summary>
        internal override void GetCommands()
        {
            double x = 0.0;
            double y = 0.0;

            double x0 = 0.0;
            double y0 = 0.0;

            int counter = 65;

            Media drawingMedia = Media.A3P;

            #region Get Drawing Page Size

            double wallOpeningWidth = TubularFrameInteriorDoor.Construction.WallOpeningWidth;

            // One column allows an opening up to 3000 on A3 portrait, several columns up to 2250.
            // With one column, a 3000 opening stays A3P at origin (440, 860), while 3001 switches
            // to A3L at (500, 700).
            if (TubularFrameInteriorDoor.Grid.ColumnCount == 1)
            {
                drawingMedia = wallOpeningWidth <= 3000.0 ? Media.A3P : Media.A3L;
            }
            else
            {
                drawingMedia = wallOpeningWidth <= 2250.0 ? Media.A3P : Media.A3L;
            }

            switch (drawingMedia)
            {
                case Media.A3L:
                    x = 500.0;
                    y = 700.0;
                    break;
                case Media.A3P:
                    x = 440.0;
                    y = 860.0;
                    break;
            }
            #endregion

            #region Common Commands
            // Existing commands are discarded so that a second call yields one fresh set.
            Commands.Clear();

            // Color is reset to 256 (by layer), the layer to 0 and the linetype to ByLayer, so the
            // entities that follow inherit from layer 0.
            Commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
            Commands.Add(new Drafting.SystemVariables.Clayer() { LayerName = "0" });
            Commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });

            // With a dimension scale of 20, text height 2.5 and arrow size 2 come out at 50 and 40
            // units.
            Commands.Add(new Drafting.SystemVariables.Dimscale() { Scale = 20.0 });
            Commands.Add(new Drafting.SystemVariables.Dimtxt() { Height = 2.5 });
            Commands.Add(new Drafting.SystemVariables.Dimasz() { ArrowSize = 2.0 });

            // Values are read by position, 0 to 3 as A, B, C, D; any negative value suppresses
            // that section and its detail.
            int[] crossSections = TubularFrameInteriorDoor.Grid.GetCrossSections();
            int crossSectionA = crossSections[0];
            int crossSectionB = crossSections[1];
            int crossSectionC = crossSections[2];
            int crossSectionD = crossSections[3];

            #endregion

            #region Front View
            // The front elevation origin is 750 right of and 2450 above the page origin, for
            // example (1250, 3150) on A3L.
            x0 = x + 750.0;
            y0 = y + 2450.0;
            // Construction is drawn before Grid, at the same origin, for every view.
            TubularFrameInteriorDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
            TubularFrameInteriorDoor.Grid.Draw(Commands, Views.FrontElevation, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
            #endregion

            #region Cross Section A-A
            // A-A goes to the right of the front view by the opening width plus 750 on each side.
            // On A3L with a 1500 opening, x0 = 500 + 750 + 1500 + 750 = 3500.
            x0 = x + 750.0 + wallOpeningWidth + 750.0;
            counter = 65;

            if (crossSectionA >= 0)
            {
                TubularFrameInteriorDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                TubularFrameInteriorDoor.Grid.Draw(Commands, Views.CrossSectionAA, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                // The label text is built from the counter, so 65 formats as "A - A", centred
                // below the view at height 70.
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0 - 35.0, Y = y0 - 375.0 },
                    Height = 70.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }
            #endregion

            #region Cross Section C-C
            if (crossSectionC >= 0)
            {
                // The counter reaches 67 ("C - C") only when A was drawn. Otherwise C is placed at
                // A's position with the counter still at 65.
                counter += crossSectionA >= 0 ? 2 : 0;
                x0 += crossSectionA >= 0 ? 750.0 : 0.0;

                TubularFrameInteriorDoor.Construction.Draw(Commands, Views.CrossSectionCC, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                TubularFrameInteriorDoor.Grid.Draw(Commands, Views.CrossSectionCC, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0 - 35.0, Y = y0 - 375.0 },
                    Height = 70.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }
            #endregion

            #region Cross Section B-B
            // B goes in the front view's column. If D is -1, it sits at y + 950. If D exists, the
            // opening direction decides: Einwärt gives y + 500 and any other direction y + 750.
            x0 = x + 750.0;
            if (crossSectionD == -1)
                y0 = y + 950.0;
            else
            {
                if (TubularFrameInteriorDoor.Grid.GetOpeningDirection() == OpeningDirection.Einwärt)
                    y0 = y + 500.0;
                else
                    y0 = y + 750.0;
            }

            if (crossSectionB >= 0)
            {
                // Fixed at 66 so B is always lettered "B - B", regardless of A and C.
                counter = 66;

                TubularFrameInteriorDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                TubularFrameInteriorDoor.Grid.Draw(Commands, Views.CrossSectionBB, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0 - 450.0, Y = y0 + 35.0 },
                    Height = 70.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }
            #endregion

            #region Cross Section D-D
            if (crossSectionD >= 0)
            {
                // D's letter is counted from the sections present. All four present gives 66 + 1 +
                // 1 = 68 ("D"). A and D only gives 65 + 1 = 66 ("B"). A, C and D gives 67 + 1 =
                // 68.
                counter += crossSectionB < 0 ? 0 : 1;
                counter += crossSectionC < 0 ? 0 : 1;
                counter += crossSectionA >= 0 && crossSectionB < 0 && crossSectionC < 0 ? 1 : 0;
                // Shifts D above B. Both direction cases put D at y + 1500, since 500 + 1000 and
                // 750 + 750 agree.
                y0 += TubularFrameInteriorDoor.Grid.GetOpeningDirection() == OpeningDirection.Einwärt ? 1000.0 : 750.0;

                TubularFrameInteriorDoor.Construction.Draw(Commands, Views.CrossSectionDD, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                TubularFrameInteriorDoor.Grid.Draw(Commands, Views.CrossSectionDD, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0 - 450.0, Y = y0 + 35.0 },
                    Height = 70.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }
            #endregion

            #region Legend
            // The legend shares the column of section A-A and the height rule of B-B.
            x0 = x + 750.0 + wallOpeningWidth + 750.0;

            if (crossSectionD == -1)
                y0 = y + 950.0;
            else
            {
                if (TubularFrameInteriorDoor.Grid.GetOpeningDirection() == OpeningDirection.Einwärt)
                    y0 = y + 500.0;
                else
                    y0 = y + 750.0;
            }

            // The note is placed at an absolute point, independent of the page origin.
            Commands.Add(new Drafting.Text()
            {
                Justify = "",
                Position = new XY() { X = 575.0, Y = 8060.0 },
                Height = 50.0,
                Rotation = 0.0,
                Contents = Properties.Resources.NoteTubularFrameDrawing
            });

            // The specifications legend is skipped when HideSpecifications is true.
            if (!TubularFrameInteriorDoor.HideSpecifications)
            {
                TubularFrameInteriorDoor.Specifications.Draw(Commands, Views.Legend, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
            }
            #endregion

            #region Wall Connections
            // Wall connection content uses its own fixed origin, which overwrites the page origin
            // for the rest of the method.
            x = 12190.0;
            y = 450.0;
            Commands.Add(new Drafting.Text()
            {
                Justify = "",
                Position = new XY() { X = x + 250.0, Y = y + 100.0 },
                Height = 25.0,
                Rotation = 0.0,
                Contents = Properties.Resources.WallConnectionsNote1
            });
            Commands.Add(new Drafting.Text()
            {
                Justify = "",
                Position = new XY() { X = x + 250.0, Y = y + 50.0 },
                Height = 25.0,
                Rotation = 0.0,
                Contents = Properties.Resources.WallConnectionsNote2
            });

            // Details A and C start at (14440, 1600), with the counter reset to 65 so they match
            // the section letters.
            x0 = x + 2250.0;
            y0 = y + 1150.0;
            counter = 65;

            if (crossSectionA >= 0)
            {
                TubularFrameInteriorDoor.Construction.Draw(Commands, Views.DetailA, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                TubularFrameInteriorDoor.Grid.Draw(Commands, Views.DetailA, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0 - 35.0, Y = y0 },
                    Height = 50.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }

            if (crossSectionC >= 0)
            {
                counter += crossSectionA >= 0 ? 2 : 0;
                // The 900 step applies even without detail A, so C's position does not depend on
                // A, though its letter does.
                x0 += 900.0;

                TubularFrameInteriorDoor.Construction.Draw(Commands, Views.DetailC, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                TubularFrameInteriorDoor.Grid.Draw(Commands, Views.DetailC, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0 - 35.0, Y = y0 },
                    Height = 50.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }

            // A second detail column at (13090, 1025) holds B, with D placed 1150 higher.
            x0 = x + 900.0;
            y0 = y + 575.0;

            if (crossSectionB >= 0)
            {
                counter = 66;

                TubularFrameInteriorDoor.Construction.Draw(Commands, Views.DetailB, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                TubularFrameInteriorDoor.Grid.Draw(Commands, Views.DetailB, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0, Y = y0 + 35.0 },
                    Height = 50.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }

            // The letter for detail D uses the same increments as section D-D, so the two carry
            // matching letters.
            if (crossSectionD >= 0)
            {
                counter += crossSectionB < 0 ? 0 : 1;
                counter += crossSectionC < 0 ? 0 : 1;
                counter += crossSectionA >= 0 && crossSectionB < 0 && crossSectionC < 0 ? 1 : 0;
                // D ends at y0 = 1025 + 1150 = 2175.
                y0 += 1150.0;

                TubularFrameInteriorDoor.Construction.Draw(Commands, Views.DetailD, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                TubularFrameInteriorDoor.Grid.Draw(Commands, Views.DetailD, new XY() { X = x0, Y = y0 }, TubularFrameInteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0, Y = y0 + 35.0 },
                    Height = 50.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }
            #endregion
        }
        #endregion
    }
}
