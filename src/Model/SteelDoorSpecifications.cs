/*
 * Chooses a product name from the steel door variant and draws the specifications legend as CAD
 * text. The parameterless constructor chains to the Feuerschutztüren variant. Draw writes text
 * only for the Legend view, between a UCS move to location and a move back, so the positions it
 * uses are relative to location. Labels come from resources, and so do most values; the product
 * name and the order size do not. The order size falls back to GetOrderSize when OrderSize is
 * empty.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Properties;

namespace Telderel.CAD.Model;

/// <summary>
/// Represents configurations for steel door specifications.
/// </summary>
[Serializable]
public class SteelDoorSpecifications : Specifications
{
    /// <summary>
    /// Chains to the variant constructor, so a default instance gets the fire door product name
    /// from resources.
    /// </summary>
    public SteelDoorSpecifications() : this(SteelDoorVariant.Feuerschutztüren)
    {
    }

    public SteelDoorSpecifications(SteelDoorVariant steelDoorVariant)
    {
        // Each of the five variants maps to one resource string. Any other value leaves
        // ProductName untouched.
        switch (steelDoorVariant)
        {
            case SteelDoorVariant.Feuerschutztüren:
                ProductName = Resources.ProductNameFireDoor;
                break;
            case SteelDoorVariant.Rauchschutztüren:
                ProductName = Resources.ProductNameSmokeDoor;
                break;
            case SteelDoorVariant.Sicherheitstüren:
                ProductName = Resources.ProductNameSecurityDoor;
                break;
            case SteelDoorVariant.Mehrzwecktüren:
                ProductName = Resources.ProductNameMultiPurposeDoor;
                break;
            case SteelDoorVariant.Schallschutztüren:
                ProductName = Resources.ProductNameSoundproofDoor;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only Views.Legend produces text; every other view adds just the two UCS moves. All text is
    /// 50 high, with rows 75 apart, labels at X 0 and values in a second column.
    /// </summary>
    public override void Draw(List<Drafting.Command> commands, Views views, XY location, object data)
    {
        // Center line in the horizontal position
        commands.Add(new Ucs
        {
            Option = "move",
            Origin = new XY
            {
                X = location.X,
                Y = location.Y
            }
        });

        // valueColumnX and dimensionY serve two tables. The first starts at Y 0 with values at X
        // 425; the second starts at Y 400 with values at X 225.
        var valueColumnX = 425.0;
        var dimensionY = 0.0;

        if (views == Views.Legend)
        {
            // The drawing note sits far above both tables, at Y 4550.
            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = 0,
                    Y = 4550
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.NoteSteeldoorDrawing
            });

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = 0,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.Specifications
            });

            // Each row steps down 75, so the heading, product name and order size fall at Y 0, -75
            // and -150.
            dimensionY -= 75;

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = 0,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = ProductName
            });

            dimensionY -= 75;

            // Only an exact empty string triggers GetOrderSize. Any stored OrderSize is shown as
            // it is.
            string orderSize = OrderSize;
            if (orderSize == string.Empty)
            {
                orderSize = GetOrderSize();
            }

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = 0,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = $"{Resources.OrderSize}:"
            });

            // The order size value shares its label's row and sits 425 to the right of it.
            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = valueColumnX,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = orderSize
            });

            // The second table restarts above the first, with rows at Y 400, 325, 250 and 175.
            // Each row pairs an abbreviation at X 0 with its full text at X 225, both from
            // resources.
            valueColumnX = 225;
            dimensionY = 400;

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = 0,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.StructuralDimensionAbbr,
            });

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = valueColumnX,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.StructuralDimension
            });

            dimensionY -= 75;

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = 0,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.CoordinatingSizeAbbr
            });

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = valueColumnX,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.CoordinatingSize
            });

            dimensionY -= 75;

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = 0,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.ClearOpeningAbbr
            });

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = valueColumnX,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.ClearOpening
            });

            dimensionY -= 75;

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = 0,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.FrameDimensionAbbr
            });

            commands.Add(new Text
            {
                Justify = string.Empty,
                Position = new XY
                {
                    X = valueColumnX,
                    Y = dimensionY
                },
                Height = 50,
                Rotation = 0,
                Contents = Resources.FrameDimension
            });
        }

        // Back to drawing position
        commands.Add(new Ucs
        {
            Option = "move",
            Origin = new XY
            {
                X = -location.X,
                Y = -location.Y
            }
        });
    }
}
