/*
 * Sets the tolerance text height scale, as a _dimtfac line or as the ToleranceScaleFactor override
 * in the model header. The script writes HeightScale with two invariant decimals.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtfac : Command
    {
        public double HeightScale { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimtfac " + HeightScale.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.ToleranceScaleFactor = HeightScale;
        }
    }
}
