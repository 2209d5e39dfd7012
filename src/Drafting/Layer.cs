/*
 * Handles layer options named by the Option string: Prompt renders them as a layer script line,
 * and Execute applies them to the model's layer table and header. Execute runs two passes: the
 * first creates a layer or changes its visibility or color, and the second makes it current, so
 * "make" creates the layer and then selects it. Options other than the listed ones do nothing in
 * Execute.
 */
using System;
using System.Linq;
using WW.Cad.Base;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    class Layer : Command
    {
        public string Option { get; set; } = default!;
        public short ColorIndex { get; set; }
        public string LayerName { get; set; } = default!;
        public bool LayerOn { get; set; }

        public override string Prompt
        {
            get
            {
                string sPrompt = string.Empty;
                switch (Option)
                {
                    case "new":
                    case "set":
                    case "make":
                    case "on":
                    case "off":
                        // For example, Option "on" and layer "WALLS" give "_layer on WALLS".
                        sPrompt = string.Format("_layer {0} {1}", Option, LayerName);
                        break;
                    case "color":
                        // The color index comes between the option and the name, as in "_layer
                        // color 3 WALLS".
                        sPrompt = string.Format("_layer {0} {1} {2}", Option, this.ColorIndex, LayerName);
                        break;
                }
                // An unknown or null option still yields a lone newline.
                sPrompt += Environment.NewLine;
                return sPrompt;
            }
        }

        public override void Execute(DxfModel model)
        {
            switch (Option)
            {
                default:
                    break;
                case "new":
                case "make":
                    // Adding is skipped when the name already exists, so running "new" or "make"
                    // twice leaves a single layer.
                    if (!model.Layers.Contains(this.LayerName))
                    {
                        model.Layers.Add(new DxfLayer(LayerName));
                    }
                    break;
                case "on":
                    if (model.Layers.Contains(this.LayerName))
                    {
                        model.Layers[this.LayerName].Enabled = true;
                    }
                    break;
                case "off":
                    if (model.Layers.Contains(this.LayerName))
                    {
                        model.Layers[this.LayerName].Enabled = false;
                    }
                    break;
                case "color":
                    if (model.Layers.Contains(this.LayerName))
                    {
                        // The index is turned into the library's indexed color; a layer that does
                        // not exist is left alone.
                        model.Layers[this.LayerName].Color = WW.Cad.Model.Color.CreateFromColorIndex(this.ColorIndex);
                    }
                    break;
            }

            // This second switch must follow the first: for "make", the layer only exists after
            // the first pass has added it.
            switch (Option)
            {
                default:
                    break;
                case "set":
                case "make":
                    // A "set" on a layer the model lacks changes nothing.
                    if (model.Layers.Contains(this.LayerName))
                    {
                        model.Header.CurrentLayer = model.Layers[this.LayerName];
                    }
                    break;
            }
        }
    }
}
