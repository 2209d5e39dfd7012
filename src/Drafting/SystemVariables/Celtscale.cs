/*
 * Sets the current entity linetype scale, as a _celtscale line or in the model header. The script
 * value has two decimals, so 0.3333 is written as 0.33.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Celtscale : Command
    {
        public double ScaleFactor { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_celtscale " + ScaleFactor.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.CurrentEntityLinetypeScale = ScaleFactor;
        }
    }
}
