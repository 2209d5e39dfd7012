/*
 * Defines a horizontal linear dimension from two measured points, a point on the dimension line,
 * and optional replacement text. Prompt gives it as a "_dimhorizontal" command line. Execute
 * builds a DxfDimension.Linear in the model's current space using the same decoded override text.
 */
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    internal class Dimhorizontal : Command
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
                string prompt = "_dimhorizontal "
                                + StartPoint.X.ToString("F", culture) + "," + StartPoint.Y.ToString("F", culture) + " "
                                + EndPoint.X.ToString("F", culture) + "," + EndPoint.Y.ToString("F", culture) + " ";
                // When the override is not null or empty, "_text", its text and a newline go right
                // before the location, so the location is the last coordinate pair either way.
                if (!string.IsNullOrEmpty(TextOverride))
                {
                    string otext = TextOverride;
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
            // STANDARD$0 is preferred when present, the same choice the aligned dimension makes;
            // otherwise the current dimension style is used.
            DxfDimensionStyle dimstyle = model.DimensionStyles.Contains("STANDARD$0") ? model.DimensionStyles["STANDARD$0"] : model.CurrentDimensionStyle;
            DxfDimension.Linear dimension = new DxfDimension.Linear(dimstyle);
            dimension.SetDatabaseDefaults(model);
            // Location sets where the dimension line is drawn, and the two start points are the
            // ends being measured, all at Z 0 before the UCS transform.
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
            dimension.TransformBy(model.CurrentUserCoordinateSystem());
            model.CurrentSpace().Add(dimension);
        }
    }
}
