/*
 * Builds a linear dimension at a given rotation, either as script text through Prompt or as a
 * dimension entity that Execute adds to the current space. StartPoint and EndPoint are the two
 * measured points, Location places the dimension line, and Angle, in degrees, turns it. A
 * non-empty TextOverride replaces the measured text after "&lt;" and "&gt;" are turned into "<"
 * and ">".
 */
using System;
using System.Linq;
using WW.Cad.Base;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    class Dimrotated : Command
    {
        public double Angle { get; set; }
        public XY StartPoint { get; set; } = default!;
        public XY EndPoint { get; set; } = default!;
        public XY Location { get; set; } = default!;
        public string TextOverride { get; set; } = default!;
        public override string Prompt
        {
            get
            {
                System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;

                // Angle comes first, before the two points, and Location comes last after the
                // optional text; for Angle 30 and points (0,0) and (4,0), this starts "_dimrotated
                // 30.00 0.00,0.00 4.00,0.00 ".
                string sPrompt = "_dimrotated " + Angle.ToString("F", ic) + " " + StartPoint.X.ToString("F", ic) + "," + StartPoint.Y.ToString("F", ic) + " " + EndPoint.X.ToString("F", ic) + "," + EndPoint.Y.ToString("F", ic) + " ";
                if (!string.IsNullOrEmpty(TextOverride))
                {
                    string s = TextOverride;
                    s = s.Replace("&lt;", "<");
                    s = s.Replace("&gt;", ">");
                    sPrompt += "_text " + s + Environment.NewLine;
                }
                sPrompt += Location.X.ToString("F", ic) + "," + Location.Y.ToString("F", ic);

                return sPrompt;
            }
        }

        public override void Execute(DxfModel model)
        {
            DxfDimensionStyle dim_style;
            // Falls back to the model's current dimension style when STANDARD$0 is missing.
            if (model.DimensionStyles.Contains("STANDARD$0"))
            {
                dim_style = model.DimensionStyles["STANDARD$0"];
            }
            else
            {
                dim_style = model.CurrentDimensionStyle;
            }
            DxfDimension.Linear dim = new DxfDimension.Linear(dim_style);
            dim.SetDatabaseDefaults(model);

            dim.DimensionLineLocation = new Point3D { X = Location.X, Y = Location.Y, Z = 0 };
            dim.ExtensionLine1StartPoint = new Point3D { X = StartPoint.X, Y = StartPoint.Y, Z = 0 };
            dim.ExtensionLine2StartPoint = new Point3D { X = EndPoint.X, Y = EndPoint.Y, Z = 0 };
            if (!string.IsNullOrEmpty(TextOverride))
            {
                string s = TextOverride;
                s = s.Replace("&lt;", "<");
                s = s.Replace("&gt;", ">");
                dim.Text = s;
            }
            // The entity takes radians, so 90 degrees becomes π/2 and the dimension then measures
            // along the Y direction.
            dim.Rotation = (Math.PI / 180) * Angle;

            // The transform runs after the rotation is set, so points and direction are mapped
            // from the user coordinate system together.
            dim.TransformBy(model.CurrentUserCoordinateSystem());

            model.CurrentSpace().Add(dim);
        }
    }
}
