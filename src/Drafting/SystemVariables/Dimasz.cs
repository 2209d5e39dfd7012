/*
 * Sets the dimension arrow size override, as a _dimasz line or in the header's
 * DimensionStyleOverrides. The script value is rounded to two decimals, so 0.1875 becomes 0.19.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimasz : Command
    {
        public double ArrowSize { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimasz " + ArrowSize.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.ArrowSize = ArrowSize;
        }
    }
}
