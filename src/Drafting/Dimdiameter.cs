/*
 * Defines a diameter dimension from two points, a leader length and optional replacement text.
 * Prompt renders the points as command-line text with any override between them. Execute builds a
 * DxfDimension.Diametric in the model's current space. LeaderLength is read only by Execute.
 */
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    internal class Dimdiameter : Command
    {
        public XY StartPoint { get; set; }
        public XY EndPoint { get; set; }
        public double LeaderLength { get; set; }
        public string TextOverride { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                string prompt = "_dimdiameter "
                                + StartPoint.X.ToString("F", culture) + "," + StartPoint.Y.ToString("F", culture) + " ";
                // With override "x" the prompt is "_dimdiameter 0.00,0.00 _text x", a newline,
                // then the end point such as "100.00,0.00"; without one, the two points are
                // separated by a single space.
                if (!string.IsNullOrEmpty(TextOverride))
                {
                    string otext = TextOverride;
                    otext = otext.Replace("&lt;", "<");
                    otext = otext.Replace("&gt;", ">");
                    prompt += "_text " + otext + Environment.NewLine;
                }
                prompt += EndPoint.X.ToString("F", culture) + "," + EndPoint.Y.ToString("F", culture);
                return prompt;
            }
        }
        public override void Execute(DxfModel model)
        {
            // The horizontal-text settings are overridden on this dimension alone, so the shared
            // STANDARD$3 or current style stays as it is for every other dimension using it.
            DxfDimensionStyle dimstyle = model.DimensionStyles.Contains("STANDARD$3") ? model.DimensionStyles["STANDARD$3"] : model.CurrentDimensionStyle;
            DxfDimension.Diametric dimension = new DxfDimension.Diametric(dimstyle);
            dimension.SetDatabaseDefaults(model);
            // False for both means the dimension text is aligned with the dimension line, whether
            // it sits inside or outside the circle.
            dimension.DimensionStyleOverrides.TextOutsideHorizontal = false;
            dimension.DimensionStyleOverrides.TextInsideHorizontal = false;
            // StartPoint and EndPoint fill the two arc points in the same order the prompt lists
            // them, each at Z 0.
            dimension.ArcLineIntersectionPoint1 = new Point3D { X = StartPoint.X, Y = StartPoint.Y, Z = 0.0 };
            dimension.ArcLineIntersectionPoint2 = new Point3D { X = EndPoint.X, Y = EndPoint.Y, Z = 0.0 };
            dimension.LeaderLength = LeaderLength;
            if (!string.IsNullOrEmpty(TextOverride))
            {
                // Same entity decoding as Prompt, so both paths show identical text.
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
