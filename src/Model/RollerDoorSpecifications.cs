/*
 * Supplies the roller door's starting order size and its product name by curtain variant, and
 * draws two text blocks as drafting commands. Draw shifts the UCS to the given location, adds rows
 * of Text for either the legend or the specification view, and then shifts the UCS back. Rows run
 * downward from Y = 0.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Properties;
using System;
using System.Collections.Generic;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class RollerDoorSpecifications : Specifications
    {
        /// <summary>
        /// With no variant given, the object starts as Novorol77.
        /// </summary>
        public RollerDoorSpecifications() : this(DoorCurtainVariant.Novorol77) { }
        public RollerDoorSpecifications(DoorCurtainVariant doorCurtainVariant)
        {
            // Starting order size of 2500 wide by 2000 high.
            OrderHeight = 2000;
            OrderWidth = 2500;

            // Product name comes from localized resources. A variant not listed leaves ProductName
            // as the base class sets it.
            switch (doorCurtainVariant)
            {
                case DoorCurtainVariant.Novorol55:
                    ProductName = Resources.ProductNameNovoRol55;
                    break;
                case DoorCurtainVariant.Novorol77:
                    ProductName = Resources.ProductNameNovoRol77;
                    break;
            }
        }

        /// <summary>
        /// Only the Legend and Specification views add text; every other view adds just the two UCS
        /// moves.
        /// </summary>
        public override void Draw(List<Command> commands, Views views, XY location, object data)
        {
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY { X = location.X, Y = location.Y },
            });

            var firstX = 0d;
            var y = 0d;

            switch (views)
            {
                // Three legend rows, each an abbreviation at X = 0 with its full text at X = 375.
                // The abbreviations match the prefixes that the guide drawing puts on its
                // dimension texts.
                case Views.Legend:
                    firstX = 375;

                    commands.Add(new Text()
                    {
                        Contents = Resources.WallOpeningDimensionAbbr,
                        Justify = string.Empty,
                        Position = new() { X = 0, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });
                    commands.Add(new Text()
                    {
                        Contents = Resources.WallOpeningDimension,
                        Justify = string.Empty,
                        Position = new() { X = firstX, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });

                    // Each row is 125 lower than the last, with 75-high text, so the rows sit at Y
                    // = 0, −125 and −250.
                    y -= 125;

                    commands.Add(new Text()
                    {
                        Contents = Resources.ClearPassageHeightAbbr,
                        Justify = string.Empty,
                        Position = new() { X = 0, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });

                    commands.Add(new Text()
                    {
                        Contents = Resources.ClearPassageHeight,
                        Justify = string.Empty,
                        Position = new() { X = firstX, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });

                    y -= 125;

                    commands.Add(new Text()
                    {
                        Contents = Resources.GuideDimensionAbbr,
                        Justify = string.Empty,
                        Position = new() { X = 0, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });
                    commands.Add(new Text()
                    {
                        Contents = Resources.GuideDimension,
                        Justify = string.Empty,
                        Position = new() { X = firstX, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });

                    break;
                // The specification block has a heading, then the product name, then an order size
                // label with its value at X = 600.
                case Views.Specification:
                    firstX = 600;

                    // specifications
                    commands.Add(new Text()
                    {
                        Contents = Resources.Specifications,
                        Justify = string.Empty,
                        Position = new() { X = 0, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });

                    y -= 125;

                    commands.Add(new Text()
                    {
                        Contents = ProductName,
                        Justify = string.Empty,
                        Position = new() { X = 0, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });

                    y -= 125;

                    var res = OrderSize;

                    // The fallback runs only when OrderSize is exactly an empty string.
                    if (res == string.Empty) // OrderWidth, OrderHeight
                        res = GetOrderSize();

                    commands.Add(new Text()
                    {
                        Contents = $"{Resources.OrderSize}:",
                        Justify = string.Empty,
                        Position = new() { X = 0, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });

                    commands.Add(new Text()
                    {
                        Contents = res,
                        Justify = string.Empty,
                        Position = new() { X = firstX, Y = y },
                        Height = 75,
                        Rotation = 0,
                    });

                    y -= 225;
                    break;
            }

            // Undoes the opening UCS move, so commands added after this one are back at the
            // caller's origin.
            commands.Add(new Ucs()
            {
                Option = "move",
                Origin = new XY { X = -location.X, Y = -location.Y },
            });
        }
    }
}
