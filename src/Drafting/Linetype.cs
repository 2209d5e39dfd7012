/*
 * Loads or selects a line type by name. Prompt writes a "load" line naming a fixed line-type file,
 * or a "set" line for any other Option. For "load", Execute adds the named type from a built-in
 * table of dash patterns when the model lacks it. For "set", it makes an existing type the current
 * entity line type; other options change nothing.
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
    class Linetype : Command
    {
        public string Option { get; set; } = default!;
        public string LineTypeName { get; set; } = default!;

        public override string Prompt
        {
            get
            {
                string sPrompt = "_linetype ";
                // Any Option other than "load", including null, renders as "set".
                if (Option == "load")
                {
                    sPrompt += "load " + this.LineTypeName + " acadiso.lin";
                }
                else
                {
                    sPrompt += "set " + this.LineTypeName;
                }
                sPrompt += Environment.NewLine;
                return sPrompt;
            }
        }

        public override void Execute(DxfModel model)
        {
            switch(Option)
            {
                default:
                    break;
                case "load":
                    // A type already in the table is neither reloaded nor replaced.
                    if (!model.LineTypes.Contains(this.LineTypeName))
                    {
						// https://www.carlsontools.com/tandp/windows/Autocad-LineTypes.htm
						DxfLineType? lt = null;
						// Names are matched after upper-casing, so "center" finds the CENTER
						// entry, which is then added under its upper-case name.
						switch (this.LineTypeName.ToUpper())
						{
							// In each array, a positive value is a dash, a negative one a gap and
							// zero a dot, as in the usual line-type convention; for example,
							// BORDER2 halves every BORDER value and BORDERX2 doubles it.
							case "BORDER":
								lt = new DxfLineType("BORDER", new double[] { 12.7, -6.35, 12.7, -6.35, 0, -6.35 });
								break;
							case "BORDER2":
								lt = new DxfLineType("BORDER2", new double[] { 6.35, -3.175, 6.35, -3.175, 0, -3.175 });
								break;
							case "BORDERX2":
								lt = new DxfLineType("BORDERX2", new double[] { 25.4, -12.7, 25.4, -12.7, 0, -12.7 });
								break;
							case "CENTER":
								lt = new DxfLineType("CENTER", new double[] { 31.75, -6.35, 6.35, -6.35 });
								break;
							case "CENTER2":
								lt = new DxfLineType("CENTER2", new double[] { 19.05, -3.175, 3.175, -3.175 });
								break;
							case "CENTERX2":
								lt = new DxfLineType("CENTERX2", new double[] { 63.5, -12.7, 12.7, -12.7 });
								break;
							case "DASHDOT":
								lt = new DxfLineType("DASHDOT", new double[] { 12.7, -6.35, 0, -6.35 });
								break;
							case "DASHDOT2":
								lt = new DxfLineType("DASHDOT2", new double[] { 6.35, -3.175, 0, -3.175 });
								break;
							case "DASHDOTX2":
								lt = new DxfLineType("DASHDOTX2", new double[] { 25.4, -12.7, 0, -12.7 });
								break;
							case "DASHED":
								lt = new DxfLineType("DASHED", new double[] { 12.7, -6.35 });
								break;
							case "DASHED2":
								lt = new DxfLineType("DASHED2", new double[] { 6.35, -3.175 });
								break;
							case "DASHEDX2":
								lt = new DxfLineType("DASHEDX2", new double[] { 25.4, -12.7 });
								break;
							case "DIVIDE":
								lt = new DxfLineType("DIVIDE", new double[] { 12.7, -6.35, 0, -6.35, 0, -6.35 });
								break;
							case "DIVIDE2":
								lt = new DxfLineType("DIVIDE2", new double[] { 6.35, -3.175, 0, -3.175, 0, -3.175 });
								break;
							case "DIVIDEX2":
								lt = new DxfLineType("DIVIDEX2", new double[] { 25.4, -12.7, 0, -12.7, 0, -12.7 });
								break;
							case "DOT":
								lt = new DxfLineType("DOT", new double[] { 0, -6.35 });
								break;
							case "DOT2":
								lt = new DxfLineType("DOT2", new double[] { 0, -3.175 });
								break;
							case "DOTX2":
								lt = new DxfLineType("DOTX2", new double[] { 0, -12.7 });
								break;
							case "HIDDEN":
								lt = new DxfLineType("HIDDEN", new double[] { 6.35, -3.175 });
								break;
							case "HIDDEN2":
								lt = new DxfLineType("HIDDEN2", new double[] { 3.175, -1.5875 });
								break;
							case "HIDDENX2":
								lt = new DxfLineType("HIDDENX2", new double[] { 12.7, -6.35 });
								break;
							case "PHANTOM":
								lt = new DxfLineType("PHANTOM", new double[] { 31.75, -6.35, 6.35, -6.35, 6.35, -6.35 });
								break;
							case "PHANTOM2":
								lt = new DxfLineType("PHANTOM2", new double[] { 15.875, -3.175, 3.175, -3.175, 3.175, -3.175 });
								break;
							case "PHANTOMX2":
								lt = new DxfLineType("PHANTOMX2", new double[] { 63.5, -12.7, 12.7, -12.7, 12.7, -12.7 });
								break;
						}
						
						// Names missing from the table leave lt null, and nothing is added.
						if (lt != null)
						{
							model.LineTypes.Add(lt);
						}
					}
                    break;
                case "set":
                    if (model.LineTypes.Contains(this.LineTypeName))
                    {
                        // A name not yet loaded leaves the current line type unchanged, so "load"
                        // must run before "set" for a new type.
                        model.Header.CurrentEntityLineType = model.LineTypes[this.LineTypeName];
                    }
                    break;
            }
        }
    }
}
