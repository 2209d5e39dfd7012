/*
 * Places text in a box given by two corners. When Justify is "mc", Prompt writes an mtext script
 * with _MC justification; for any other value it writes a single-line text script. Execute always
 * creates a multi-line text entity whose reference box spans the two corners, then adds it to the
 * current space.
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
    class MText : Command
    {
        public string Justify { get; set; } = default!;
        public XY FirstCorner { get; set; }
        public XY OppositeCorner { get; set; }
        public double Height { get; set; }
        public string Contents { get; set; } = default!;

        public override string Prompt
        {
            get
            {
                System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;

                string sPrompt = "";

                if (this.Justify == "mc")
                {
                    // Contents are appended raw, each of their lines a line of text; the empty line
                    // after them ends the command, in both forms.
                    sPrompt = "_mtext _justify _MC " + this.FirstCorner.X.ToString("F", ic) + "," + this.FirstCorner.Y.ToString("F", ic) + " " + this.Height.ToString("F", ic) + " " + this.OppositeCorner.X.ToString("F", ic) + "," + this.OppositeCorner.Y.ToString("F", ic) + " " + this.Contents;
                }
                else
                {
                    // This form writes the same corner, height and opposite-corner values, only
                    // under "_text" and without a justify option.
                    sPrompt = "_text " + this.FirstCorner.X.ToString("F", ic) + "," + this.FirstCorner.Y.ToString("F", ic) + " " + this.Height.ToString("F", ic) + " " + this.OppositeCorner.X.ToString("F", ic) + "," + this.OppositeCorner.Y.ToString("F", ic) + " " + this.Contents;

                }
                return sPrompt + Environment.NewLine;
            }
        }

        public override void Execute(DxfModel model)
        {
			// https://www.woutware.com/Forum/Topic/1122/addinga-new-mtext-to-current-modelspace-causes-text-to-disappear-from-autocad
			// https://www.woutware.com/Support/Forum/?Topic_ID=202

			DxfMText mtext = new DxfMText();
            mtext.SetDatabaseDefaults(model);
			
			switch (Justify)
			{
				// https://help.autodesk.com/view/ACD/2017/ENU/?guid=GUID-F4E8BB44-12E7-4FD4-9152-6739B36F3878
				// https://forums.autodesk.com/t5/net/alignment-in-mtext/td-p/5387444
				default:
					break;
			}
			
            // The first corner is the insertion point, whatever Justify holds.
            mtext.InsertionPoint = new Point3D { X = this.FirstCorner.X, Y = this.FirstCorner.Y, Z = 0 };
            // Abs makes the box size independent of corner order: corners (0,0) and (10,−4) give
            // width 10 and height 4.
            mtext.ReferenceRectangleWidth = System.Math.Abs(this.OppositeCorner.X - this.FirstCorner.X);
            mtext.ReferenceRectangleHeight = System.Math.Abs(this.OppositeCorner.Y - this.FirstCorner.Y);
            mtext.Height = this.Height;
            // Contents go to the entity unchanged, just as they go into the script.
            mtext.Text = this.Contents;

            // Mapping through the user coordinate system comes after the size and text are set, so
            // the whole box moves together.
            mtext.TransformBy(model.CurrentUserCoordinateSystem());

            model.CurrentSpace().Add(mtext);
        }
    }
}
