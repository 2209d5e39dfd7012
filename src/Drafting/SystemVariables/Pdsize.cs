/*
 * Sets the point display size, as a _pdsize line or as PointDisplaySize in the model header, with
 * the script value in two invariant decimals.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Pdsize : Command
    {
        public double Size { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_pdsize " + Size.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.PointDisplaySize = Size;
        }
    }
}
