/*
 * Describes a side door's order data and draws its legend. The constructor fixes the frame size
 * and picks a localized product name from the door leaf variant. Draw shifts the user coordinate
 * system to the given location, writes the legend labels relative to (0, 0), and then shifts it
 * back so later commands are unaffected.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Properties;
using System;
using System.Collections.Generic;
using WW.Drawing;
using WW.Math;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class SideDoorSpecifications
        : Specifications
    {
        /// <summary>
        /// Defaults to the Iso45 leaf variant by chaining to the variant constructor.
        /// </summary>
        public SideDoorSpecifications()
            : this(DoorleafVariant.Iso45)
        {
        }


        public SideDoorSpecifications(DoorleafVariant doorleafVariant)
        {
            // frame dimension
            OrderHeight = 2100;
            // These values replace the base class defaults, so a new side door is 1000 wide x 2100
            // high rather than 2500 x 2125.
            OrderWidth = 1000;

            // Only Iso20 and Iso45 set a name; any other variant leaves ProductName at the base
            // class's empty string.
            switch (doorleafVariant)
            {
                case DoorleafVariant.Iso20:
                    ProductName = Resources.ProductNameSideDoorIso20;
                    break;
                case DoorleafVariant.Iso45:
                    ProductName = Resources.ProductNameSideDoorIso45;
                    break;
            }
        }


        public override void Draw(List<Command> commands, Cabinet.Views views, XY location,
            object data)
        {
            // Moves the UCS origin to location, so the text below can be placed with coordinates
            // relative to (0, 0).
            commands.Add(new Ucs { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });

            // as we are drawing relative to a base point with (0, 0), the LegendSizeOffset is not needed here
            double LabelOffset = 0;
            double height = 0;

            // Only the legend view gets content; for any other view the list receives just the two
            // UCS moves.
            if (views == Cabinet.Views.Legend)
            {
                // Each row puts its abbreviation at X = 0 and the full text 225 units to the
                // right, leaving room for the short label.
                LabelOffset = 225;
                height = 0;
                commands.Add(new Text() { Justify = "", Position = new XY() { X = 0, Y = height }, Height = 50, Rotation = 0, Contents = Resources.WallOpeningDimensionAbbr });
                commands.Add(new Text() { Justify = "", Position = new XY() { X = LabelOffset, Y = height }, Height = 50, Rotation = 0, Contents = Resources.WallOpeningDimension });
                // Each row sits 75 units below the previous one and uses 50-unit text, so the five
                // rows land at Y = 0, -75, -150, -225 and -300.
                height -= 75;
                commands.Add(new Text() { Justify = "", Position = new XY() { X = 0, Y = height }, Height = 50, Rotation = 0, Contents = Resources.CoordinatingSizeAbbr });
                commands.Add(new Text() { Justify = "", Position = new XY() { X = LabelOffset, Y = height }, Height = 50, Rotation = 0, Contents = Resources.CoordinatingSize });
                height -= 75;
                commands.Add(new Text() { Justify = "", Position = new XY() { X = 0, Y = height }, Height = 50, Rotation = 0, Contents = Resources.ClearOpeningAbbr });
                commands.Add(new Text() { Justify = "", Position = new XY() { X = LabelOffset, Y = height }, Height = 50, Rotation = 0, Contents = Resources.ClearOpening });
                height -= 75;
                commands.Add(new Text() { Justify = "", Position = new XY() { X = 0, Y = height }, Height = 50, Rotation = 0, Contents = Resources.FrameDimensionAbbr });
                commands.Add(new Text() { Justify = "", Position = new XY() { X = LabelOffset, Y = height }, Height = 50, Rotation = 0, Contents = Resources.FrameDimension });
                height -= 75;
                commands.Add(new Text() { Justify = "", Position = new XY() { X = 0, Y = height }, Height = 50, Rotation = 0, Contents = Resources.DoorHandleHeightAbbr });
                commands.Add(new Text() { Justify = "", Position = new XY() { X = LabelOffset, Y = height }, Height = 50, Rotation = 0, Contents = Resources.DoorHandleHeight });
            }

            // Undoes the first move by applying the negated location, so later commands in the
            // list draw in the original coordinate system again; this must remain the last command
            // added.
            commands.Add(new Ucs { Option = "move", Origin = new XY() { X = -1 * location.X, Y = -1 * location.Y } });
        }
    }
}
