/*
 * Base for drawing steps; Prompt and Execute default to empty text and no change.
 */
using WW.Cad.Model;

namespace Telderel.CAD.Drafting
{
    public class Command
    {
        public virtual string Prompt { get => ""; }
        public virtual void Execute(DxfModel model)
        {
        }
    }
}
