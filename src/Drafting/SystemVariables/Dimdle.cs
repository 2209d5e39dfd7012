/*
 * Sets how far dimension lines extend, as a _dimdle line or as the DimensionLineExtension override
 * in the model header. The script writes Distance with two invariant decimals.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimdle : Command
    {
        public double Distance { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimdle " + Distance.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.DimensionLineExtension = Distance;
        }
    }
}
