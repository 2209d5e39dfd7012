/*
 * Changes the user coordinate system, either as a _ucs script line or by replacing the model
 * header's UCS with a new DxfUcs. Option picks the mode, and Origin supplies the offset or the new
 * origin.
 */
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    class Ucs : Command
    {
        public string Option { get; set; }
        public XY Origin { get; set; }
        public override string Prompt
        {
            get
            {
                string strUcs = "";
                // Any option other than world, including move and null, is written as _ucs _move
                // to Origin.
                if(Option == "world")
                {
                    strUcs = "_ucs _world";
                }
                else
                {
                    CultureInfo invC = CultureInfo.InvariantCulture;
                    strUcs = "_ucs _move " + Origin.X.ToString("F", invC) + "," + Origin.Y.ToString("F", invC);
                }
                return strUcs;
            }
        }
        public override void Execute(DxfModel model)
        {
            switch(Option)
            {
                case "world":
                    model.Header.Ucs = new DxfUcs();
                    break;

                case "move":
                    // The initializer reads the old header UCS before the new one is assigned, so
                    // the offset is relative: an origin of (10,5) moved by (2,3) becomes (12,8).
                    model.Header.Ucs = new DxfUcs
                    {
                        Origin = new Point3D
                        {
                            X = model.Header.Ucs.Origin.X + Origin.X,
                            Y = model.Header.Ucs.Origin.Y + Origin.Y,
                            Z = 0
                        }
                    };
                    break;

                // Any other option, including null, sets Origin as an absolute position.
                default:
                    model.Header.Ucs = new DxfUcs
                    {
                        Origin = new Point3D
                        {
                             X = Origin.X,
                             Y = Origin.Y,
                             Z = 0
                        }
                    };
                    break;
            }
        }
    }
}
