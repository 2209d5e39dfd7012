/*
 * Draws a single line segment: Prompt gives the script form, "_line" with both points and a
 * closing newline. Execute adds a matching line entity at Z 0 to the current space, after mapping
 * it through the current user coordinate system.
 */
using System;
using WW.Cad.Base;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    class Line : Command
    {
        public XY StartPoint { get; set; } = default!;
        public XY EndPoint { get; set; } = default!;

        public override string Prompt
        {
            get
            {
                System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;

                // Points (0,0) and (10,5) give "_line 0.00,0.00 10.00,5.00" plus the newline that
                // ends the command.
                string sPrompt = "_line " + StartPoint.X.ToString("F", ic) + "," + StartPoint.Y.ToString("F", ic) + " " + EndPoint.X.ToString("F", ic) + "," + EndPoint.Y.ToString("F", ic) + Environment.NewLine;
                return sPrompt;
            }
        }

        public override void Execute(DxfModel model)
        {
            DxfLine l = new DxfLine();
            // Model defaults are taken first; the endpoints set next are not replaced by them.
            l.SetDatabaseDefaults(model);
            l.Start = new Point3D { X = this.StartPoint.X, Y = this.StartPoint.Y, Z = 0 };
            l.End = new Point3D { X = this.EndPoint.X, Y = this.EndPoint.Y, Z = 0 };

            l.TransformBy(model.CurrentUserCoordinateSystem());

            model.CurrentSpace().Add(l);
        }
    }
}
