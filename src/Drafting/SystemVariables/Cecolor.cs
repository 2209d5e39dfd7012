/*
 * Sets the current entity color, either as a _cecolor script line or by storing an indexed color
 * built with Color.CreateFromColorIndex in the model header.
 */
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Cecolor : Command
    {
        public short ColorIndex { get; set; }
        public override string Prompt
        {
            get
            {
                return "_cecolor " + ColorIndex.ToString();
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.CurrentEntityColor = Color.CreateFromColorIndex(ColorIndex);
        }
    }
}
