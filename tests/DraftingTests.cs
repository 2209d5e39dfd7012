/*
 * Xunit checks of two drafting commands, each run on its own fresh DxfModel: Insert must carry a
 * block's attribute definitions through the insert's scales, rotation and position, and
 * Dimdiameter must keep its text orientation on the new dimension rather than on the current
 * style.
 */
using Telderel.CAD.Drafting;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using Xunit;

namespace Telderel.CAD.Tests
{
    public class DraftingTests
    {
        [Fact]
        public void AnInsertsAttributesTakeItsScalesAndRotationLikeTheBlock()
        {
            DxfModel model = new DxfModel();
            DxfBlock block = new DxfBlock("TAG");
            block.Entities.Add(new DxfAttributeDefinition { Tag = "NAME", AlignmentPoint1 = new Point3D(10, 5, 0) });
            model.Blocks.Add(block);

            new Insert { Name = "TAG", Position = new XY { X = 100, Y = 200 }, ScaleX = 2, ScaleY = 3, Rotation = 90, TextStrings = new[] { "A" } }.Execute(model);

            // (10, 5) scaled to (20, 15), turned a quarter to (-15, 20), then moved by the position.
            DxfAttribute attribute = Assert.Single(model.Entities.OfType<DxfInsert>().Single().Attributes);
            // The 9-digit precision absorbs the tiny error left because the cosine of a quarter
            // turn is not exactly zero in doubles.
            Assert.Equal(85, attribute.AlignmentPoint1.X, 9);
            Assert.Equal(220, attribute.AlignmentPoint1.Y, 9);
            // The command's Rotation of 90 is in degrees; the attribute holds the same turn in
            // radians.
            Assert.Equal(System.Math.PI / 2, attribute.Rotation, 9);
        }

        [Fact]
        public void ADiameterDimensionLeavesTheCurrentStyleAsItIs()
        {
            DxfModel model = new DxfModel();

            new Dimdiameter { StartPoint = new XY { X = 0, Y = 0 }, EndPoint = new XY { X = 10, Y = 0 }, TextOverride = "" }.Execute(model);

            Assert.True(model.CurrentDimensionStyle.TextOutsideHorizontal);
            Assert.True(model.CurrentDimensionStyle.TextInsideHorizontal);
            DxfDimension dimension = model.Entities.OfType<DxfDimension>().Single();
            // Overrides read back as the style's own value unless set, so false here means the
            // command set both on the dimension itself while the style above kept true.
            Assert.False(dimension.DimensionStyleOverrides.TextOutsideHorizontal);
            Assert.False(dimension.DimensionStyleOverrides.TextInsideHorizontal);
        }
    }
}
