/*
 * Sets the global linetype scale, as a _ltscale line or as LineTypeScale in the model header.
 * Celtscale, by contrast, sets the scale for the current entity.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Ltscale : Command
    {
        public double ScaleFactor { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_ltscale " + ScaleFactor.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.LineTypeScale = ScaleFactor;
        }
    }
}
