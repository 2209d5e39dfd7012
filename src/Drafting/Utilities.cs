/*
 * XY and Vertex carry plane coordinates, with Vertex adding a bulge. Utility supplies 2D geometry
 * on them: angle, distance, polar offset, tolerant comparison and line intersection. The Vertex
 * overloads convert to XY, compute, and return a new Vertex with its bulge reset to 0.
 */
using System;

namespace Telderel.CAD.Drafting
{
    [Serializable]
    public class XY
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
    [Serializable]
    public class Vertex : XY
    {
        public double Bulge { get; set; }
    }
    static class Utility
    {
        /// <summary>
        /// Returns the direction from pt1 to pt2 in radians, between -π and π; for example, (0,0)
        /// to (0,1) gives π/2.
        /// </summary>
        public static double Angle(XY pt1, XY pt2)
        {
            double dx = pt2.X - pt1.X;
            return Math.Atan2(pt2.Y - pt1.Y, dx);
        }
        public static double Dist(XY pt1, XY pt2)
        {
            double dx = pt2.X - pt1.X;
            double dy = pt2.Y - pt1.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
        /// <summary>
        /// ang is in radians, so offsetting (1,1) by angle 0 and distance 2 gives (3,1).
        /// </summary>
        public static XY Polar(XY pt, double ang, double dist)
        {
            return new XY
            {
                X = pt.X + Math.Cos(ang) * dist,
                Y = pt.Y + Math.Sin(ang) * dist
            };
        }
        public static Vertex Polar(Vertex pt, double ang, double dist)
        {
            XY newpt = Polar(new XY { X = pt.X, Y = pt.Y }, ang, dist);
            return new Vertex
            {
                X = newpt.X,
                Y = newpt.Y,
                Bulge = 0
            };
        }
        public static bool Equal(double num1, double num2, double fuzz)
        {
            return Math.Abs(num1 - num2) <= fuzz;
        }
        public static bool In(double a, double x, double b)
        {
            return a <= x && x <= b;
        }
        //if onseg = true, it returns XY{0.0, 0.0} when  the item does not exist
        public static XY Inters(XY pt1, XY pt2, XY pt3, XY pt4, bool onseg)
        {
            double fuzz = 0.000001;
            XY interspt = new XY { X = 0.0, Y = 0.0 };
            double dx1 = pt2.X - pt1.X;
            double dy1 = pt2.Y - pt1.Y;
            double dx2 = pt4.X - pt3.X;
            double dy2 = pt4.Y - pt3.Y;
            // denom is the 2D cross product of the two direction vectors. A value within 1e-6 of
            // zero means the lines are parallel, which gives (0,0) whatever onseg is.
            double denom = (dx2 * dy1) - (dy2 * dx1);
            //zero denominator means they are either parallel or coincident
            if(!Equal(denom, 0.0, fuzz))
            {
                double dx13 = pt3.X - pt1.X;
                double dy13 = pt3.Y - pt1.Y;
                // t1 and t2 are the crossing's positions along each segment, 0 at its start and 1
                // at its end. For (0,0)-(2,0) and (1,-1)-(1,1), denom is -4, both are 0.5, and the
                // result is (1,0).
                double t1 = ((dx2 * dy13) - (dy2 * dx13)) / denom;
                double t2 = ((dx1 * dy13) - (dy1 * dx13)) / denom;
                // The range is widened by the same tolerance, so touching endpoints count as on
                // the segment.
                if (!onseg || (In(-1.0 * fuzz, t1, 1.0 + fuzz) && In(-1.0 * fuzz, t2, 1.0 + fuzz)))
                {
                    interspt.X = pt1.X + t1 * dx1;
                    interspt.Y = pt1.Y + t1 * dy1;
                }
            }
                
            return interspt;
        }
        public static Vertex Inters(Vertex pt1, Vertex pt2, Vertex pt3, Vertex pt4, bool onseg)
        {
            XY itemp = Inters(new XY { X=pt1.X, Y=pt1.Y },
                              new XY { X = pt2.X, Y = pt2.Y },
                              new XY { X = pt3.X, Y = pt3.Y },
                              new XY { X = pt4.X, Y = pt4.Y },
                onseg);
            return new Vertex { X = itemp.X, Y = itemp.Y, Bulge = 0 };
        }
    }
}
