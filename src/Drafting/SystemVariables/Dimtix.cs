/*
 * Switches text placement between extension lines on or off. It is written to the script as 1 or 0
 * and stored as TextInsideExtensions.
 */
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtix : Command
    {
        public bool BetweenOn { get; set; }
        public override string Prompt
        {
            get
            {
                return "_dimtix " + (BetweenOn ? "1" : "0");
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.TextInsideExtensions = BetweenOn;
        }
    }
}
