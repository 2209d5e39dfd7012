/*
 * Makes a named linetype current, as a _celtype line or in the model header. Execute changes
 * nothing when the name is not in the model's LineTypes table.
 */
using System;
using WW.Cad.Model;
using WW.Cad.Model.Tables;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Celtype : Command
    {
        public string LineTypeName { get; set; }
        public override string Prompt
        {
            get
            {
                return "_celtype " + LineTypeName;
            }
        }
        public override void Execute(DxfModel model)
        {
            if (model.LineTypes.Contains(LineTypeName))
                model.Header.CurrentEntityLineType = model.LineTypes[LineTypeName];
        }
    }
}
