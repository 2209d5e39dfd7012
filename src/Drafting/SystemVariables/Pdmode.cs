/*
 * Sets how points are displayed, as a _pdmode line or by casting Figure to PointDisplayMode in the
 * model header.
 */
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Pdmode : Command
    {
        public int Figure { get; set; }
        public override string Prompt
        {
            get
            {
                return "_pdmode " + Figure.ToString();
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.PointDisplayMode = (PointDisplayMode)Figure;
        }
    }
}
