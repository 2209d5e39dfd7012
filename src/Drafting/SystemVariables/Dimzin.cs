/*
 * Sets zero suppression for dimension values, as a _dimzin line or by casting ZeroSuppression to
 * the ZeroHandling enum without a range check.
 */
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimzin : Command
    {
        public int ZeroSuppression { get; set; }
        public override string Prompt
        {
            get
            {
                return "_dimzin " + ZeroSuppression.ToString();
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.ZeroHandling = (ZeroHandling)ZeroSuppression;
        }
    }
}
