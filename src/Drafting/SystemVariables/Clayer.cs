/*
 * Makes a named layer current, as a _clayer line or in the model header. A name missing from the
 * model's Layers table leaves the header unchanged.
 */
using System;
using WW.Cad.Model;
using WW.Cad.Model.Tables;

namespace Telderel.CAD.Drafting.SystemVariables
{
    class Clayer : Command
    {
        public string LayerName { get; set; }
        public override string Prompt
        {
            get
            {
                return "_clayer " + LayerName;
            }
        }
        public override void Execute(DxfModel model)
        {
            if (model.Layers.Contains(LayerName))
                model.Header.CurrentLayer = model.Layers[LayerName];
        }
    }
}
