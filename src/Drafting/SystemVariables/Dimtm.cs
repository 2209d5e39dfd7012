/*
 * Sets the lower tolerance limit, as a _dimtm line or as the MinusTolerance override in the model
 * header. A LowerLimit of 0.05 is written as 0.05.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtm : Command
    {
        public double LowerLimit { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimtm " + LowerLimit.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.MinusTolerance = LowerLimit;
        }
    }
}
