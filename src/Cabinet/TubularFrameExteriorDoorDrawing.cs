/*
 * Builds the two-sheet drawing for a tubular frame exterior door. The constructor stores the door,
 * picks a template from the frame variant, fills the shared Commands list and adds an assembly
 * sheet and a details sheet. GetCommands first chooses a page size from the wall opening width and
 * the column count, then resets drawing system variables. It then lays out the front elevation, up
 * to four cross sections, the legend and the wall connection details, each drawn by the door's
 * Construction and Grid at a computed origin. Which sections appear depends on the sign of the
 * four values from Grid.GetCrossSections, and their letters come from a running character counter.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;
using Telderel.CAD.Drafting;
using Telderel.CAD.Properties;

namespace Telderel.CAD.Cabinet
{
    /// <summary>
    /// Drawing subclass whose template and command list are derived from the door supplied at
    /// construction.
    /// </summary>
    public class TubularFrameExteriorDoorDrawing : Drawing
    {
        #region Fields
        /// <summary>
        /// Door model read by GetTemplate and GetCommands through the TubularFrameExteriorDoor
        /// property; it is set once, in the constructor.
        /// </summary>
        private TubularFrameExteriorDoor _tubularFrameExteriorDoor;
        #endregion

        #region Constructors
        public TubularFrameExteriorDoorDrawing(TubularFrameExteriorDoor tubularFrameExteriorDoor)
        {
            // The field must be assigned before GetTemplate and GetCommands run, since both read
            // the door through the property that returns it.
            _tubularFrameExteriorDoor = tubularFrameExteriorDoor;
            this.Language = tubularFrameExteriorDoor.DrawingLanguage;
            GetTemplate();
            GetCommands();

            // Both sheets hold the same door. The assembly sheet starts as A3 portrait and the
            // details sheet as A3 landscape, and TubularFrameExteriorDoorDrawingSheet.GetMedianame
            // can recompute the assembly size from the wall opening width.
            Sheets.Add(new TubularFrameExteriorDoorDrawingSheet(tubularFrameExteriorDoor) { Name = "TubularFrameExteriorDoor", Variant = SheetVariant.Assembly, Medianame = Media.A3P });
            Sheets.Add(new TubularFrameExteriorDoorDrawingSheet(tubularFrameExteriorDoor) { Name = "TubularFrameExteriorDoorDetails", Variant = SheetVariant.Details, Medianame = Media.A3L });
        }
        #endregion

        #region Properties
        public TubularFrameExteriorDoor TubularFrameExteriorDoor
        {
            get { return _tubularFrameExteriorDoor; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Selects the template resource from the grid's frame variant. For any variant other than
        /// AluT0 and AluEI30, Template keeps whatever value it already had.
        /// </summary>
        internal override void GetTemplate()
        {

            switch (TubularFrameExteriorDoor.Grid.FrameVariant)
            {
                case TubularFrameVariant.AluT0:
                    Template = Properties.Resources.ALUT0TEMPLATE;
                    break;
                case TubularFrameVariant.AluEI30:
                    Template = Properties.Resources.ALUEI30TEMPLATE;
                    break;
            }
           
        }
        /// <summary>
        /// Regenerates the full command list for the assembly and details content. x and y hold the
        /// page-dependent origin, x0 and y0 hold each view's insertion point, and counter holds the
        /// character code used for section letters (65 is 'A').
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

            double wallOpeningWidth = TubularFrameExteriorDoor.Construction.WallOpeningWidth;

            // A single column fits portrait up to a 3000 opening, several columns only up to 2250.
            // For example, two columns with a 2500 opening give A3L, which sets the origin to
            // (500, 700).
            if (TubularFrameExteriorDoor.Grid.ColumnCount == 1)
            {
                drawingMedia = wallOpeningWidth <= 3000.0 ? Media.A3P : Media.A3L;
            }
            else
            {
                drawingMedia = wallOpeningWidth <= 2250.0 ? Media.A3P : Media.A3L;
            }

            // Page size only shifts the base origin; every later assembly view position is an
            // offset from this x and y.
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
            // Cleared first so that calling GetCommands again rebuilds the list instead of
            // appending a second copy.
            Commands.Clear();

            // Color index 256 and linetype ByLayer make new entities take their color and linetype
            // from the layer, and layer 0 is made current, so drawing starts from a known state.
            Commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
            Commands.Add(new Drafting.SystemVariables.Clayer() { LayerName = "0" });
            Commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });

            // Dimension scale 20 multiplies the dimension text height and arrow size, giving 50
            // and 40 drawing units.
            Commands.Add(new Drafting.SystemVariables.Dimscale() { Scale = 20.0 });
            Commands.Add(new Drafting.SystemVariables.Dimtxt() { Height = 2.5 });
            Commands.Add(new Drafting.SystemVariables.Dimasz() { ArrowSize = 2.0 });

            // GetCrossSections must return at least four entries, in the order A, B, C, D. A
            // negative value means that section is not drawn, and every later section and detail
            // block tests these values.
            int[] crossSections = TubularFrameExteriorDoor.Grid.GetCrossSections();
            int crossSectionA = crossSections[0];
            int crossSectionB = crossSections[1];
            int crossSectionC = crossSections[2];
            int crossSectionD = crossSections[3];

            #endregion

            #region Front View
            // Front elevation origin, from which later views are placed; on A3P it is (1190,
            // 3310).
            x0 = x + 750.0;
            y0 = y + 2450.0;
           
            // For each view, Construction and Grid draw into the same Commands list at the same
            // origin, and both receive the door.
            TubularFrameExteriorDoor.Construction.Draw(Commands, Views.FrontElevation, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
            TubularFrameExteriorDoor.Grid.Draw(Commands, Views.FrontElevation, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
            #endregion

            #region Cross Section A-A
            // Section A-A sits to the right of the front view, one wall opening width plus a 750
            // gap on each side away. For A3P and a 2000 opening, x0 is 440 + 750 + 2000 + 750 =
            // 3940, with y0 unchanged.
            x0 = x + 750.0 + wallOpeningWidth + 750.0;
            counter = 65;

            if (crossSectionA >= 0)
            {
                TubularFrameExteriorDoor.Construction.Draw(Commands, Views.CrossSectionAA, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                TubularFrameExteriorDoor.Grid.Draw(Commands, Views.CrossSectionAA, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                // The label "A - A" is centered 375 below and 35 left of the section origin.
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
                // With A present, C moves 750 further right and the counter becomes 67, giving the
                // label "C - C". Without A, C takes A's place and the counter stays 65, so the
                // label reads "A - A".
                counter += crossSectionA >= 0 ? 2 : 0;
                x0 += crossSectionA >= 0 ? 750.0 : 0.0;

                TubularFrameExteriorDoor.Construction.Draw(Commands, Views.CrossSectionCC, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                TubularFrameExteriorDoor.Grid.Draw(Commands, Views.CrossSectionCC, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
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
            // B-B returns to the front view's column, below it. When D equals -1, B sits at y +
            // 950. Otherwise it sits at y + 500 when GetOpeningDirection returns Einwärt and at y
            // + 750 for any other direction.
            x0 = x + 750.0;
            if (crossSectionD == -1)
                y0 = y + 950.0;
            else
            {
                if (TubularFrameExteriorDoor.Grid.GetOpeningDirection() == OpeningDirection.Einwärt)
                    y0 = y + 500.0;
                else
                    y0 = y + 750.0;
            }

            if (crossSectionB >= 0)
            {
                // B is always lettered 66, "B - B", whatever A and C set the counter to.
                counter = 66;

                TubularFrameExteriorDoor.Construction.Draw(Commands, Views.CrossSectionBB, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                TubularFrameExteriorDoor.Grid.Draw(Commands, Views.CrossSectionBB, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                // B and D labels sit 450 left of and 35 above the view origin, rather than below
                // it like the A and C labels.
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
                // D's letter counts up from the last letter used: with B and C both present,
                // counter reaches 68 ('D'); with only B, 67 ('C'); with only A, 66 ('B').
                counter += crossSectionB < 0 ? 0 : 1;
                counter += crossSectionC < 0 ? 0 : 1;
                counter += crossSectionA >= 0 && crossSectionB < 0 && crossSectionC < 0 ? 1 : 0;
                // D is stacked above B. Einwärt gives y + 500 + 1000 and any other direction gives
                // y + 750 + 750, so both end at y + 1500.
                y0 += TubularFrameExteriorDoor.Grid.GetOpeningDirection() == OpeningDirection.Einwärt ? 1000.0 : 750.0;

                TubularFrameExteriorDoor.Construction.Draw(Commands, Views.CrossSectionDD, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                TubularFrameExteriorDoor.Grid.Draw(Commands, Views.CrossSectionDD, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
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
            // The legend reuses the A-A column and the same vertical rule as B-B, so with D equal
            // to -1 it sits at y + 950.
            x0 = x + 750.0 + wallOpeningWidth + 750.0;

            if (crossSectionD == -1)
                y0 = y + 950.0;
            else
            {
                if (TubularFrameExteriorDoor.Grid.GetOpeningDirection() == OpeningDirection.Einwärt)
                    y0 = y + 500.0;
                else
                    y0 = y + 750.0;
            }

            // The general note is placed at a fixed point that does not depend on the page origin.
            Commands.Add(new Drafting.Text()
            {
                Justify = "",
                Position = new XY() { X = 575.0, Y = 8060.0 },
                Height = 50.0,
                Rotation = 0.0,
                Contents = Properties.Resources.NoteTubularFrameDrawing
            });

            // Specifications are drawn into the legend only when HideSpecifications is false.
            if (!TubularFrameExteriorDoor.HideSpecifications)
            {
                TubularFrameExteriorDoor.Specifications.Draw(Commands, Views.Legend, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
            }
            #endregion

            #region Wall Connections
            // Wall connection details use a fixed origin of (12190, 450), replacing the
            // page-dependent x and y, so this block lands in the same place for both page sizes.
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

            // Detail A goes at (14440, 1600). The letter counter restarts at 65 so the details
            // carry the same letters as their sections.
            x0 = x + 2250.0;
            y0 = y + 1150.0;
            counter = 65;

            if (crossSectionA >= 0)
            {
                TubularFrameExteriorDoor.Construction.Draw(Commands, Views.DetailA, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                TubularFrameExteriorDoor.Grid.Draw(Commands, Views.DetailA, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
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
                // Unlike section C-C, detail C always moves 900 right of detail A's position, even
                // when A is absent. Its letter follows the same rule as before: 67 with A, 65
                // without.
                x0 += 900.0;

                TubularFrameExteriorDoor.Construction.Draw(Commands, Views.DetailC, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                TubularFrameExteriorDoor.Grid.Draw(Commands, Views.DetailC, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0 - 35.0, Y = y0 },
                    Height = 50.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }

            // Details B and D share a column starting at (13090, 1025), and B again resets the
            // counter to 66.
            x0 = x + 900.0;
            y0 = y + 575.0;

            if (crossSectionB >= 0)
            {
                counter = 66;

                TubularFrameExteriorDoor.Construction.Draw(Commands, Views.DetailB, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                TubularFrameExteriorDoor.Grid.Draw(Commands, Views.DetailB, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                Commands.Add(new Drafting.Text()
                {
                    Justify = "mc",
                    Position = new XY() { X = x0, Y = y0 + 35.0 },
                    Height = 50.0,
                    Rotation = 0.0,
                    Contents = string.Format("{0} - {0}", (char)counter)
                });
            }

            if (crossSectionD >= 0)
            {
                counter += crossSectionB < 0 ? 0 : 1;
                counter += crossSectionC < 0 ? 0 : 1;
                counter += crossSectionA >= 0 && crossSectionB < 0 && crossSectionC < 0 ? 1 : 0;
                // D sits 1150 above B, at y = 2175. Its letter is counted as in the D-D section,
                // for example 68 when B and C are both present.
                y0 += 1150.0;

                TubularFrameExteriorDoor.Construction.Draw(Commands, Views.DetailD, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
                TubularFrameExteriorDoor.Grid.Draw(Commands, Views.DetailD, new XY() { X = x0, Y = y0 }, TubularFrameExteriorDoor);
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
