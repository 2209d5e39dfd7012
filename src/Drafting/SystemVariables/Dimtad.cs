/*
 * Sets vertical text placement for dimensions, as a _dimtad line or by casting VerticalPosition to
 * DimensionTextVerticalAlignment. A C# enum cast keeps any number as it is.
 */
using WW.Cad.Model;
using WW.Cad.Model.Tables;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtad : Command
    {
        public int VerticalPosition { get; set; }
        public override string Prompt
        {
            get
            {
                return "_dimtad " + VerticalPosition.ToString();
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.TextVerticalAlignment = (DimensionTextVerticalAlignment)VerticalPosition;
        }
    }
}
