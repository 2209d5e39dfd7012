using System;
using System.Globalization;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;

namespace Telderel.CAD.Drafting
{
    /// <summary>
    /// Single-line text. Justify takes "ml", "mc" or "r". Any other value, including null, gives
    /// the default left-baseline text.
    /// </summary>
    class Text : Command
    {
        //     group 72: 0 = Left; 1= Center; 2 = Right
        //     3=Aligned (if vertical alignment = 0)
        //     4=Middle (if vertical alignment = 0)
        //     5=Fit (if vertical alignment = 0)
        //     When the horizontal alignment is 3, 4, or 5, the text is stretched along an imaginary line defined by the points (10, 20) and (11, 21).
        public string Justify { get; set; }
        // group 10, 20, 30: First alignment point (in OCS)
        // When the horizontal alignment code (72) is nonzero, this point is the alignment point of the text. This point is relative to the insertion point for the text if the justification is BASELINE_LEFT, otherwise, this point is relative to the extrusion direction. 
        public XY Position { get; set; }
        // group 40: Text height
        public double Height { get; set; }
        // group 50: Text rotation
        public double Rotation { get; set; }
        // group 1: Default value (the string itself)
        public string Contents { get; set; }
        public override string Prompt
        {
            get
            {
                // Rotation is written in degrees, and Contents is appended unquoted at the end of
                // the command; the empty line after it ends the command.
                CultureInfo invC = CultureInfo.InvariantCulture;
                string strText = "";
                switch (Justify)
                {
                    case "ml":
                         strText = "_text _justify _ML " + 
                                Position.X.ToString("F", invC) + "," + Position.Y.ToString("F", invC) + " " + 
                                Height.ToString("F", invC) + " " + 
                                Rotation.ToString("F", invC) + " " + Contents;
                        break;

                    case "mc":
                        strText = "_text _justify _MC " +
                                Position.X.ToString("F", invC) + "," + Position.Y.ToString("F", invC) + " " +
                                Height.ToString("F", invC) + " " +
                                Rotation.ToString("F", invC) + " " + Contents;
                        break;

                    case "r":
                        strText = "_text _justify _R " +
                                Position.X.ToString("F", invC) + "," + Position.Y.ToString("F", invC) + " " +
                                Height.ToString("F", invC) + " " +
                                Rotation.ToString("F", invC) + " " + Contents;
                        break;

                    default:
                        strText = "_text " + Position.X.ToString("F", invC) + "," + Position.Y.ToString("F", invC) + " " +
                                Height.ToString("F", invC) + " " +
                                Rotation.ToString("F", invC) + " " + Contents;
                        break;
                }
                return strText + Environment.NewLine;
            }
        }
        /// <summary>
        /// For justified text the position becomes the second alignment point. Default text uses
        /// the first point instead.
        /// </summary>
        public override void Execute(DxfModel model)
        {
            DxfText text = new DxfText();
            text.SetDatabaseDefaults(model);
            switch (Justify)
            {
                case "ml":
                    text.AlignmentPoint2 = new Point3D { X = Position.X, Y = Position.Y, Z = 0 };
                    text.Height = Height;
                    text.Text = Contents;
                    // Rotation is held in degrees but is stored on the entity in radians. For
                    // example, 90 becomes about 1.5708.
                    text.Rotation = Rotation * (Math.PI / 180);
                    text.HorizontalAlignment = TextHorizontalAlignment.Left;
                    text.VerticalAlignment = TextVerticalAlignment.Middle;
                    break;

                case "mc":
                    text.AlignmentPoint2 = new Point3D { X = Position.X, Y = Position.Y, Z = 0 };
                    text.Height = Height;
                    text.Text = Contents;
                    text.Rotation = Rotation * (Math.PI / 180);
                    text.HorizontalAlignment = TextHorizontalAlignment.Center;
                    text.VerticalAlignment = TextVerticalAlignment.Middle;
                    break;

                // Only the horizontal alignment is set here, so the vertical alignment stays at
                // the database default.
                case "r":
                    text.AlignmentPoint2 = new Point3D { X = Position.X, Y = Position.Y, Z = 0 };
                    text.Height = Height;
                    text.Text = Contents;
                    text.Rotation = Rotation * (Math.PI / 180);
                    text.HorizontalAlignment = TextHorizontalAlignment.Right;
                    break;

                default:
                    text.AlignmentPoint1 = new Point3D { X = Position.X, Y = Position.Y, Z = 0 };
                    text.Height = Height;
                    text.Text = Contents;
                    text.Rotation = Rotation * (Math.PI / 180);
                    break;
            }
            text.TransformBy(model.CurrentUserCoordinateSystem());
            model.CurrentSpace().Add(text);
        }
    }
}
