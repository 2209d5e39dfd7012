/*
 * Inserts a named block with scale, rotation and attribute values. Prompt writes the insert script
 * followed by one line per entry of TextStrings. When the block exists, Execute builds an insert
 * entity and creates an attribute for each attribute definition in the block. It fills these
 * attributes from TextStrings in order, places them with the insert's scale, rotation and
 * position, and adds the insert to the current space.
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
    class Insert : Command
    {
        public string Name { get; set; } = default!;
        public XY Position { get; set; }
        public double ScaleX { get; set; }
        public double ScaleY { get; set; }

        public double Rotation { get; set; }
        public string[] TextStrings { get; set; } = default!;

        public override string Prompt
        {
            get
            {
                System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;

                // Scale and rotation follow the point in that order; Rotation is in degrees and,
                // like the coordinates, is written with two decimals.
                string sPrompt = "_insert " + Name + " " + Position.X.ToString("F", ic) + "," + Position.Y.ToString("F", ic) + " " + this.ScaleX.ToString("F", ic) + " " + this.ScaleY.ToString("F", ic) + " " + this.Rotation.ToString("F", ic);
                if (this.TextStrings != null)
                {
                    for (int i=0; i< this.TextStrings.Length;i++)
                    {
                        // Each attribute value goes on its own line, in the order in which the
                        // block's definitions are met.
                        sPrompt += Environment.NewLine + this.TextStrings[i];
                    }
                }
                return sPrompt;
            }
        }

        public override void Execute(DxfModel model)
        {
			// https://www.woutware.com/Forum/Topic/1801/using-matrix4d-with-acadcommandside#post-10260
			// https://www.woutware.com/Forum/Topic/1089/how-to-pass-hatch-pattern-data-to-acad
			// https://www.woutware.com/API/Cad/WW.Cad.Model.Entities.DxfInsert

			if (this.Name != "" && model.Blocks.Contains(this.Name))
            {
                DxfInsert insert = new DxfInsert();
				insert.SetDatabaseDefaults(model);

                DxfBlock block = model.Blocks[this.Name];
                insert.Block = block;
                insert.InsertionPoint = new Point3D { X = this.Position.X, Y = this.Position.Y, Z = 0 };
                // The Z scale is fixed at 1, since the insert is placed in the XY plane.
                insert.ScaleFactor = new Vector3D { X = this.ScaleX, Y = this.ScaleY, Z = 1.0 };
                // Degrees become radians: Rotation 30 gives π/6, which rm below reuses.
                insert.Rotation = (System.Math.PI / 180) * this.Rotation;

                DxfAttributeDefinition att = null;
				DxfAttribute atti = null;
                // n counts the strings used so far and moves on only when a string is assigned.
                int n = 0;

                // Attributes are scaled by ScaleX and ScaleY, turned by Rotation and then moved to
                // the position, as the block geometry is.
                Matrix4D sm = Transformation4D.Scaling(this.ScaleX, this.ScaleY, 1.0);
                Matrix4D rm = Transformation4D.RotateZ(insert.Rotation);
                Matrix4D tm = Transformation4D.Translation(Position.X, Position.Y, 0);

                TransformConfig ts = new TransformConfig();

				foreach (DxfEntity ent in block.Entities)
                {
                    att = ent as DxfAttributeDefinition;
                    if (att != null)
                    {
                        atti = new DxfAttribute(att);
						// Definitions past the end of TextStrings, or all of them when it is null,
						// keep whatever text the DxfAttribute constructor gave them.
						if (this.TextStrings != null && n < this.TextStrings.Length)
						{
							atti.Text = this.TextStrings[n];
							n++;
						}
						// Multiply(tm, Multiply(rm, sm)) scales first, rotates second and
						// translates last, so the block's base point lands on the position.
						atti.TransformMe(ts, Matrix4D.Multiply(tm, Matrix4D.Multiply(rm, sm)));
						insert.Attributes.Add(atti);
					}
				}

				// The user coordinate transform is applied to the insert only after its attributes
				// have been placed and attached.
				insert.TransformBy(model.CurrentUserCoordinateSystem());

				model.CurrentSpace().Add(insert);
            }
        }
    }
}
