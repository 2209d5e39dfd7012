/*
 * Sets the upper tolerance limit, as a _dimtp line or as the PlusTolerance override in the model
 * header. The script rounds UpperLimit to two decimals, so 0.0625 becomes 0.06.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtp : Command
    {
        public double UpperLimit { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimtp " + UpperLimit.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.PlusTolerance = UpperLimit;
        }
    }
}
