/*
 * Describes one circle by center and radius and carries it to CAD in two ways: as a command line
 * typed at a prompt, or as a DxfCircle added to the model's current space.
 */
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    internal class Circle : Command
    {
        public XY Center { get; set; }
        public double Radius { get; set; }

        public override string Prompt
        {
            get
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                // Invariant culture and "F" give a dot decimal with two places, so center (1.5, 2)
                // and radius 3 read "_circle 1.50,2.00 3.00".
                return "_circle "
                    + Center.X.ToString("F", culture)
                    + ","
                    + Center.Y.ToString("F", culture)
                    + " "
                    + Radius.ToString("F", culture);
            }
        }
        public override void Execute(DxfModel model)
        {
            DxfCircle circle = new DxfCircle();
            circle.SetDatabaseDefaults(model);
            circle.Center = new Point3D { X = Center.X, Y = Center.Y, Z = 0.0 };
            circle.Radius = Radius;
            circle.TransformBy(model.CurrentUserCoordinateSystem());
            model.CurrentSpace().Add(circle);
        }
    }
}
