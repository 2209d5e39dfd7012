/*
 * Sets the rounding value for dimensions, as a _dimrnd line or as the Rounding override in the
 * model header. The script value has two decimals.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimrnd : Command
    {
        public double Nearest { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimrnd " + Nearest.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.Rounding = Nearest;
        }
    }
}
