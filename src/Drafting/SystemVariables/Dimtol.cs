/*
 * Switches generated tolerances on or off. It is written to the script as 1 or 0 and stored as the
 * GenerateTolerances override.
 */
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtol : Command
    {
        public bool Append { get; set; }
        public override string Prompt
        {
            get
            {
                return "_dimtol " + (Append ? "1" : "0");
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.GenerateTolerances = Append;
        }
    }
}
