/*
 * Hinged-garage-door specifications set a default order size and product name, and draw themselves
 * by appending CAD command objects to a caller's list. Draw moves the coordinate system to the
 * given location, emits its content in local coordinates, then moves it back by the negated
 * location, so later commands in the same list start from the original origin. Only the Legend
 * view adds content; any other view produces just the two moves.
 */
using Newtonsoft.Json;
using Telderel.CAD.Drafting;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class HingedGarageDoorSpecifications : Specifications
    {
        /// <summary>
        /// The base constructor runs first, so these assignments replace whatever Specifications
        /// sets for the same members.
        /// </summary>
        public HingedGarageDoorSpecifications() : base()
        {
            OrderHeight = 2100.0;
            OrderWidth = 2400.0;
            ProductName = Properties.Resources.ProductNameHingedGarageDoor;
        }

        /// <summary>
        /// Nothing is drawn directly: commands are only added to the list, and data is not read
        /// here.
        /// </summary>
        public override void Draw(List<Command> commands, Cabinet.Views views, XY location, dynamic data)
        {
            // Draw calls
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });
            double x = 0.0;
            double y = 0.0;

            // The legend is a two-column table of five rows. Abbreviations sit at x = 0 and full
            // descriptions at x = 225. Rows start at y = 0 and step down by 75, so the fifth row
            // sits at y = -300.
            if (views == Cabinet.Views.Legend)
            {
                x = 225.0;
                y = 0.0;

                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.WallOpeningDimensionAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.WallOpeningDimension });
                // The text height is 50, so a 75 step leaves 25 between rows.
                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.CoordinatingSizeAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.CoordinatingSize });
                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.ClearOpeningAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.ClearOpening });
                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.FrameDimensionAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.FrameDimension });
                y -= 75.0;
                commands.Add(new Text { Justify = "", Position = new XY { X = 0.0, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.DoorHandleHeightAbbr });
                commands.Add(new Text { Justify = "", Position = new XY { X = x, Y = y }, Height = 50.0, Rotation = 0.0, Contents = Properties.Resources.DoorHandleHeight });
            }

            // Draw calls
            commands.Add(new Ucs { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }
    }
}
