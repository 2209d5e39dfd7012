/*
 * Builds a fixed chart of filled squares, one for each color index from 1 to 255, with each index
 * appearing exactly once. The constructor sets the language and A4 landscape media, then calls
 * GetCommands. GetCommands rebuilds the Commands list from scratch: first five state commands,
 * then for each swatch a Cecolor command followed by the Solid it colors. Every coordinate is a
 * multiple of the local unit a, so changing that one value rescales the whole chart.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Model;

namespace Telderel.CAD.Cabinet
{
    public class ColorIndexDrawing : Drawing
    {
        #region Constructors 

        public ColorIndexDrawing()
        {
            Language = "en-US";
            Medianame = Media.A4L;
            GetCommands();
        }

        #endregion Constructors 

        #region Methods 

        internal override void GetCommands()
        {
            // Every position and size below is a multiple of this unit. With a = 23, a large
            // swatch is 460 wide on a 529 pitch, and a small one is 207 wide on a 276 pitch, which
            // leaves a 69 gap in both cases.
            var a = 23.0;

            // Clearing first lets GetCommands run again without duplicating swatches. The five
            // state commands then fix color, layer, linetype and dimension settings before any
            // swatch changes the color.
            Commands.Clear();
            Commands.Add(new Cecolor { ColorIndex = 256 });
            Commands.Add(new Clayer { LayerName = "0" });
            Commands.Add(new Celtype { LineTypeName = "Continuous" });
            Commands.Add(new Dimscale { Scale = 30.0 });
            Commands.Add(new Dimtxt { Height = 2.5 });

            #region Standard-Farbpalette 

            // The top row starts at (115, 2875) and holds indices 1 to 9; its last square spans x
            // 4347 to 4807.
            var x = a * 5;
            var y = a * 125;

            for (short i = 1; i <= 9; i++)
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                // Corners are listed as lower-left, upper-left, lower-right, upper-right, which is
                // a zigzag rather than a walk round the edge. Every Solid in this method keeps
                // that order.
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 20 }, Point3 = new XY { X = x + a * 20, Y = y }, Point4 = new XY { X = x + a * 20, Y = y + a * 20 } });

                x = x + a * 23;
            }

            x = a * 5;
            // The second row sits one pitch lower, at y 2346, and holds the six indices 250 to
            // 255.
            y = y - a * 23;

            for (short i = 250; i <= 255; i++)
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 20 }, Point3 = new XY { X = x + a * 20, Y = y }, Point4 = new XY { X = x + a * 20, Y = y + a * 20 } });

                x = x + a * 23;
            }

            x = a * 5;
            // Indices 10 to 249 follow as two blocks of five rows, with 24 squares per row. Each
            // loop steps by ten, so column k holds the run 10k+10 to 10k+19: the first column
            // holds 10 to 19 and the last holds 240 to 249. The upper block stacks the even units
            // 8, 6, 4, 2, 0 downward from y 1840.
            y = a * 80;

            // The cast back to short is required because adding an int to a short yields an int in
            // C#.
            for (short i = 18; i <= 248; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            y = y - a * 12;

            for (short i = 16; i <= 246; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            y = y - a * 12;

            for (short i = 14; i <= 244; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            y = y - a * 12;

            for (short i = 12; i <= 242; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            y = y - a * 12;

            for (short i = 10; i <= 240; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            // The lower block restarts at y 414 instead of continuing the 276 pitch from 736. Its
            // top edge at 621 therefore lies 115 (5a) below the upper block rather than the usual
            // 69. It stacks the odd units 1, 3, 5, 7, 9 downward and ends at y -690.
            y = a * 18;

            for (short i = 11; i <= 241; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            y = y - a * 12;

            for (short i = 13; i <= 243; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            y = y - a * 12;

            for (short i = 15; i <= 245; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            y = y - a * 12;

            for (short i = 17; i <= 247; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            x = a * 5;
            y = y - a * 12;

            for (short i = 19; i <= 249; i = (short)(i + 10))
            {
                Commands.Add(new Cecolor { ColorIndex = i });
                Commands.Add(new Solid { Point1 = new XY { X = x, Y = y }, Point2 = new XY { X = x, Y = y + a * 9 }, Point3 = new XY { X = x + a * 9, Y = y }, Point4 = new XY { X = x + a * 9, Y = y + a * 9 } });

                x = x + a * 12;
            }

            #endregion Standard-Farbpalette 
        }

        #endregion Methods 
    }
}
