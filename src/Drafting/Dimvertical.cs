/*
 * Builds a vertical linear dimension between two points, as script text from Prompt or as a
 * dimension entity that Execute adds to the current space. It is a linear dimension with its
 * rotation fixed at a quarter turn, so only the Y distance between StartPoint and EndPoint is
 * measured. Location places the dimension line, and a non-empty TextOverride replaces the measured
 * text.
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
    class Dimvertical : Command
    {
        public XY StartPoint { get; set; } = default!;
        public XY EndPoint { get; set; } = default!;
        public XY Location { get; set; } = default!;
        public string TextOverride { get; set; } = default!;

        public override string Prompt
        {
            get
            {
                System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;

                // No angle is written here, unlike the rotated form; the script command itself
                // fixes the direction.
                string sPrompt = "_dimvertical " + StartPoint.X.ToString("F", ic) + "," + StartPoint.Y.ToString("F", ic) + " " + EndPoint.X.ToString("F", ic) + "," + EndPoint.Y.ToString("F", ic) + " ";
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

            // A rotation of π/2 points the dimension line along Y: points (0,0) and (3,5) give a
            // measured value of 5, not the 5.83 straight-line distance.
            dim.Rotation = Math.PI / 2;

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

            // Transforming last maps the points and the fixed rotation from the current user
            // coordinate system together.
            dim.TransformBy(model.CurrentUserCoordinateSystem());

            model.CurrentSpace().Add(dim);
        }
    }
}
