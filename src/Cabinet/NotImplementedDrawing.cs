/*
 * Produces a placeholder drawing with a fixed en-US language and Media.A4L. Its command list sets
 * color, layer and linetype, then writes the NotImplementedText resource as multiline text. No
 * template or sheet is added here.
 */
using Telderel.CAD.Drafting;

namespace Telderel.CAD.Cabinet
{
    public class NotImplementedDrawing : Drawing
    {
        public NotImplementedDrawing()
        {
            Language = "en-US";
            Medianame = Media.A4L;

            GetCommands();
        }

        internal override void GetCommands()
        {
            Commands.Clear();

            Commands.Add
                (new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
            // ColorIndex: 0: ByBlock / 256: ByLayer / other: ColorIndexes

            Commands.Add
                (new Drafting.SystemVariables.Clayer() { LayerName = "0" });

            // Unlike the door drawings, the linetype is Continuous rather than ByLayer, and no
            // dimension variables are set; only text follows.
            Commands.Add
                (new Drafting.SystemVariables.Celtype() { LineTypeName = "Continuous" });
            // global (sheet)

            Commands.Add
                (new Drafting.MText() { Justify = "tl", FirstCorner = new XY { X = 0.0, Y = 200.0 }, OppositeCorner = new XY { X = 0.0, Y = 2400.0 }, Height = 70.0, Contents = Properties.Resources.NotImplementedText });
        }
    }
}
