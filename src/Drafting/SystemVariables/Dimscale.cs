/*
 * Sets the overall dimension scale, as a _dimscale line or as the ScaleFactor override in the
 * model header. A Scale of 48 is written as 48.00.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimscale : Command
    {
        public double Scale { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimscale " + Scale.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.ScaleFactor = Scale;
        }
    }
}
