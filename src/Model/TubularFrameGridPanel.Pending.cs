// TEMPORARY: keeps the build whole until the panel's real Draw lands (issue 8); that change deletes this file.
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;

namespace Telderel.CAD.Model
{
    public partial class TubularFrameGridPanel
    {
        internal void Draw(List<Command> commands, Views view, XY location, object data)
        {
        }
    }
}
