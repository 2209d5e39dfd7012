/*
 * Describes a filled solid by four corners and produces it either as a _solid script line or as a
 * DxfSolid added to the model. Both paths take the corners in the same order, Point1 through
 * Point4, so they give the same shape.
 */
using System;
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    class Solid : Command
    {
        //     group 10, 20, 30: First corner (in WCS), Second corner (in WCS) Third corner (in WCS) and Fourth corner (in WCS)
        public XY Point1 { get; set; }
        public XY Point2 { get; set; }
        public XY Point3 { get; set; }
        public XY Point4 { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                // Coordinates use two invariant decimals, so 3.14159 is written as 3.14 while
                // Execute keeps the full value. The closing line break ends the point input.
                return "_solid " + 
                       Point1.X.ToString("F", invC) + "," + Point1.Y.ToString("F", invC) + " " + 
                       Point2.X.ToString("F", invC) + "," + Point2.Y.ToString("F", invC) + " " + 
                       Point3.X.ToString("F", invC) + "," + Point3.Y.ToString("F", invC) + " " + 
                       Point4.X.ToString("F", invC) + "," + Point4.Y.ToString("F", invC) + Environment.NewLine;
            }
        }

        public override void Execute(DxfModel model)
        {
            DxfSolid solid = new DxfSolid();
            solid.SetDatabaseDefaults(model);
            // Corners get Z = 0 and are added in order before the UCS transform.
            solid.Points.Add(new Point3D { X = Point1.X, Y = Point1.Y, Z = 0 });
            solid.Points.Add(new Point3D { X = Point2.X, Y = Point2.Y, Z = 0 });
            solid.Points.Add(new Point3D { X = Point3.X, Y = Point3.Y, Z = 0 });
            solid.Points.Add(new Point3D { X = Point4.X, Y = Point4.Y, Z = 0 });
            solid.TransformBy(model.CurrentUserCoordinateSystem());
            model.CurrentSpace().Add(solid);
        }
    }
}
