/*
 * Sets the dimension text height, as a _dimtxt line or as the TextHeight override in the model
 * header. A Height of 2.5 is written as 2.50.
 */
using System.Globalization;
using WW.Cad.Model;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Dimtxt : Command
    {
        public double Height { get; set; }
        public override string Prompt
        {
            get
            {
                CultureInfo invC = CultureInfo.InvariantCulture;
                return "_dimtxt " + Height.ToString("F", invC);
            }
        }
        public override void Execute(DxfModel model)
        {
            model.Header.DimensionStyleOverrides.TextHeight = Height;
        }
    }
}
