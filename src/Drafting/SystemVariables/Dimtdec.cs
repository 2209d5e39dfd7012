/*
 * Sets the number of decimal places for tolerance values, as a _dimtdec line or as the
 * ToleranceDecimalPlaces override in the model header.
 */
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtdec : Command
    {
        public short Precision { get; set; }
        public override string Prompt
        {
            get
            {
                return "_dimtdec " + Precision.ToString();
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.ToleranceDecimalPlaces = Precision;
        }
    }
}
