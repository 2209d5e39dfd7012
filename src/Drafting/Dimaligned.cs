/*
 * Defines an aligned dimension from two measured points, a point the dimension line passes
 * through, and optional replacement text. Prompt renders it as command-line text. Execute builds a
 * DxfDimension.Aligned and adds it to the model's current space. Both decode the same entities in
 * the override first.
 */
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    internal class Dimaligned : Command
    {
        public XY StartPoint { get; set; }
        public XY EndPoint { get; set; }
        public XY Location { get; set; }
        public string TextOverride { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                string prompt = "_dimaligned "
                                + StartPoint.X.ToString("F", culture) + "," + StartPoint.Y.ToString("F", culture) + " "
                                + EndPoint.X.ToString("F", culture) + "," + EndPoint.Y.ToString("F", culture) + " ";
                // A null or empty override leaves the text out; otherwise "_text", the text and a
                // newline sit between the second point and the location.
                if (!string.IsNullOrEmpty(TextOverride))
                {
                    string otext = TextOverride;
                    // Decodes only &lt; and &gt;, so a stored "&lt;&gt;" arrives as "<>", which in
                    // DXF dimension text stands for the measured value.
                    otext = otext.Replace("&lt;", "<");
                    otext = otext.Replace("&gt;", ">");
                    prompt += "_text " + otext + Environment.NewLine;
                }
                prompt += Location.X.ToString("F", culture) + "," + Location.Y.ToString("F", culture);
                return prompt;
            }
        }
        public override void Execute(DxfModel model)
        {
            // Uses the style named STANDARD$0 when the model has one, otherwise the model's
            // current dimension style.
            DxfDimensionStyle dimstyle = model.DimensionStyles.Contains("STANDARD$0") ? model.DimensionStyles["STANDARD$0"] : model.CurrentDimensionStyle;
            DxfDimension.Aligned dimension = new DxfDimension.Aligned(dimstyle);
            dimension.SetDatabaseDefaults(model);
            dimension.DimensionLineLocation = new Point3D { X = Location.X, Y = Location.Y, Z = 0.0 };
            dimension.ExtensionLine1StartPoint = new Point3D { X = StartPoint.X, Y = StartPoint.Y, Z = 0.0 };
            dimension.ExtensionLine2StartPoint = new Point3D { X = EndPoint.X, Y = EndPoint.Y, Z = 0.0 };
            if (!string.IsNullOrEmpty(TextOverride))
            {
                string otext = TextOverride;
                otext = otext.Replace("&lt;", "<");
                otext = otext.Replace("&gt;", ">");
                dimension.Text = otext;
            }
            // All points are given with Z 0 in the current user coordinate system and then
            // transformed by it before the dimension is added.
            dimension.TransformBy(model.CurrentUserCoordinateSystem());
            model.CurrentSpace().Add(dimension);
        }
    }
}
