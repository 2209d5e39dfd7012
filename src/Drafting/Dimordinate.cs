/*
 * Describes an ordinate dimension in two forms: Prompt renders it as a command-script line, and
 * Execute builds the matching dimension entity and adds it to the model's current space. Both read
 * the same settable properties, so callers fill StartPoint, EndPoint, UseXAxis and the optional
 * TextOverride before using either. Coordinates use invariant "F" formatting, so 1.5 becomes
 * "1.50" and the decimal point never clashes with the comma between X and Y.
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
    class Dimordinate : Command
    {
        public XY StartPoint { get; set; } = default!;
        public XY EndPoint { get; set; } = default!;
        public bool UseXAxis { get; set; }
        public string TextOverride { get; set; } = default!;

        public override string Prompt
        {
            get
            {
                System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;

                // With StartPoint (1,2), UseXAxis true and EndPoint (3,4), the result is
                // "_dimordinate 1.00,2.00 _x", a newline, then "3.00,4.00".
                string sPrompt = "_dimordinate " + StartPoint.X.ToString("F", ic) + "," + StartPoint.Y.ToString("F", ic) + " ";
                if (UseXAxis) sPrompt += "_x" + Environment.NewLine;
                else sPrompt += "_y" + Environment.NewLine;
                // An empty override emits no _text option, so the measured value is shown; a null
                // override is treated the same way.
                if (!string.IsNullOrEmpty(TextOverride))
                {
                    string s = TextOverride;
                    // Entity-escaped angle brackets are decoded, so "&lt;&gt;" becomes "<>" before
                    // it reaches the script.
                    s = s.Replace("&lt;", "<");
                    s = s.Replace("&gt;", ">");
                    sPrompt += "_text " + s + Environment.NewLine;
                }
                sPrompt += EndPoint.X.ToString("F", ic) + "," + EndPoint.Y.ToString("F", ic);

                return sPrompt;
            }
        }

        public override void Execute(DxfModel model)
        {
            DxfDimensionStyle dim_style;
            // A style named STANDARD$6 is used when the model has one; otherwise the model's
            // current dimension style is used.
            if (model.DimensionStyles.Contains("STANDARD$6"))
            {
                dim_style = model.DimensionStyles["STANDARD$6"];
            }
            else
            {
                dim_style = model.CurrentDimensionStyle;
            }
            DxfDimension.Ordinate dim = new DxfDimension.Ordinate(dim_style);
            // Defaults from the model are applied before any geometry is set, so the values
            // assigned below are the ones that remain.
            dim.SetDatabaseDefaults(model);

            dim.ShowX = UseXAxis;
            // With the origin at zero, the dimension reports the feature's X or Y measured from
            // the drawing origin, and ShowX chooses which one.
            dim.UcsOrigin = new Point3D { X = 0, Y = 0, Z = 0 };
            dim.FeaturePosition = new Point3D { X = StartPoint.X, Y = StartPoint.Y, Z = 0 };
            dim.LeaderEndPoint = new Point3D { X = EndPoint.X, Y = EndPoint.Y, Z = 0 };
            if (!string.IsNullOrEmpty(TextOverride))
            {
                string s = TextOverride;
                s = s.Replace("&lt;", "<");
                s = s.Replace("&gt;", ">");
                dim.Text = s;
            }

            // The points are given in the current user coordinate system and are mapped by its
            // transform only after all of them are set, so the whole dimension moves together.
            dim.TransformBy(model.CurrentUserCoordinateSystem());

            model.CurrentSpace().Add(dim);
        }
    }
}
