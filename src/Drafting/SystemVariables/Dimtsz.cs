/*
 * Sets the dimension tick size, as a _dimtsz line or as the TickSize override in the model header,
 * with two invariant decimals in the script.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtsz : Command
    {
        public double TickSize { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimtsz " + TickSize.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.TickSize = TickSize;
        }
    }
}
