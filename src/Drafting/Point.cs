/*
 * Places a single point at Position, either as a _point script line with two-decimal invariant
 * coordinates or by adding a DxfPoint to the model's current space.
 */
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    class Point : Command
    {
        //     group 11, 21, 31 Primary point
        public XY Position { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_point " + Position.X.ToString("F", invC) + "," + Position.Y.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            DxfPoint point = new DxfPoint();
            point.SetDatabaseDefaults(model);
            // Z is fixed at 0, and the point is then transformed by the current user coordinate
            // system.
            point.Position = new Point3D { X = Position.X, Y = Position.Y, Z = 0 };
            point.TransformBy(model.CurrentUserCoordinateSystem());
            model.CurrentSpace().Add(point);
        }
    }
}
