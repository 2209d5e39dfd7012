/*
 * Switches between model space and a named paper layout, as a _clayout line or in the model
 * header.
 */
using System;
using WW.Cad.Model;
using WW.Cad.Model.Objects;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Clayout : Command
    {
        public string LayoutName { get; set; }
        public override string Prompt
        {
            get
            {
                return "_clayout " + LayoutName;
            }
        }
        public override void Execute(DxfModel model)
        {
            // Only the exact string "Model" selects model space. An unknown layout name leaves
            // both settings unchanged.
            if (LayoutName == "Model")
                model.Header.ShowModelSpace = true;
            else if (model.Layouts.Contains(LayoutName))
            {
                model.Header.ShowModelSpace = false;
                model.ActiveLayout = model.Layouts[LayoutName];
            }
        }
    }
}
