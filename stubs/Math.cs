// Stand-in for the WW.Math part of the outside CAD library, which no registry serves.
// Written from the project's call sites: points, vectors, 4x4 matrices (column vectors) and bounds.
namespace WW.Math
{
    public struct Point3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public Point3D(Vector3D v) : this(v.X, v.Y, v.Z) { }

        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);

        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public override string ToString() => $"({X}, {Y}, {Z})";
    }

    public struct Vector3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double GetLength() => System.Math.Sqrt(X * X + Y * Y + Z * Z);

        public static Vector3D CrossProduct(Vector3D u, Vector3D v) =>
            new Vector3D(u.Y * v.Z - u.Z * v.Y, u.Z * v.X - u.X * v.Z, u.X * v.Y - u.Y * v.X);

        public static Vector3D operator *(Vector3D v, double s) => new Vector3D(v.X * s, v.Y * s, v.Z * s);
    }

    public struct Vector2D
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Vector2D(double x, double y) { X = x; Y = y; }
    }

    /// <summary>A 4x4 matrix acting on column vectors: p' = M * p.</summary>
    public struct Matrix4D
    {
        public double M11, M12, M13, M14;
        public double M21, M22, M23, M24;
        public double M31, M32, M33, M34;
        public double M41, M42, M43, M44;

        public static readonly Matrix4D Identity = new Matrix4D { M11 = 1, M22 = 1, M33 = 1, M44 = 1 };

        private double this[int r, int c]
        {
            get => (r * 4 + c) switch
            {
                0 => M11, 1 => M12, 2 => M13, 3 => M14, 4 => M21, 5 => M22, 6 => M23, 7 => M24,
                8 => M31, 9 => M32, 10 => M33, 11 => M34, 12 => M41, 13 => M42, 14 => M43, _ => M44
            };
            set
            {
                switch (r * 4 + c)
                {
                    case 0: M11 = value; break; case 1: M12 = value; break; case 2: M13 = value; break; case 3: M14 = value; break;
                    case 4: M21 = value; break; case 5: M22 = value; break; case 6: M23 = value; break; case 7: M24 = value; break;
                    case 8: M31 = value; break; case 9: M32 = value; break; case 10: M33 = value; break; case 11: M34 = value; break;
                    case 12: M41 = value; break; case 13: M42 = value; break; case 14: M43 = value; break; default: M44 = value; break;
                }
            }
        }

        /// <summary>a * b: b is applied first, then a.</summary>
        public static Matrix4D Multiply(Matrix4D a, Matrix4D b)
        {
            Matrix4D m = new Matrix4D();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    m[r, c] = a[r, 0] * b[0, c] + a[r, 1] * b[1, c] + a[r, 2] * b[2, c] + a[r, 3] * b[3, c];
            return m;
        }

        public static Matrix4D operator *(Matrix4D a, Matrix4D b) => Multiply(a, b);

        public Point3D Transform(Point3D p) =>
            new Point3D(M11 * p.X + M12 * p.Y + M13 * p.Z + M14,
                        M21 * p.X + M22 * p.Y + M23 * p.Z + M24,
                        M31 * p.X + M32 * p.Y + M33 * p.Z + M34);

        public Vector3D Transform(Vector3D v) =>
            new Vector3D(M11 * v.X + M12 * v.Y + M13 * v.Z,
                         M21 * v.X + M22 * v.Y + M23 * v.Z,
                         M31 * v.X + M32 * v.Y + M33 * v.Z);

        /// <summary>Length of the transformed unit X vector: the uniform scale of the matrix.</summary>
        public double GetScale() => Transform(new Vector3D(1, 0, 0)).GetLength();

        /// <summary>Angle of the transformed unit X vector in the XY plane, in radians.</summary>
        public double GetRotation()
        {
            Vector3D x = Transform(new Vector3D(1, 0, 0));
            return System.Math.Atan2(x.Y, x.X);
        }

        /// <summary>True where the matrix mirrors the XY plane, so arcs turn the other way.</summary>
        public bool IsMirroring() => M11 * M22 - M12 * M21 < 0;
    }

    public static class Transformation4D
    {
        /// <summary>Maps coordinates given along the axes from the origin into world coordinates.</summary>
        public static Matrix4D GetCoordSystem(Vector3D xAxis, Vector3D yAxis, Vector3D zAxis, Point3D origin) =>
            new Matrix4D
            {
                M11 = xAxis.X, M12 = yAxis.X, M13 = zAxis.X, M14 = origin.X,
                M21 = xAxis.Y, M22 = yAxis.Y, M23 = zAxis.Y, M24 = origin.Y,
                M31 = xAxis.Z, M32 = yAxis.Z, M33 = zAxis.Z, M34 = origin.Z,
                M44 = 1
            };

        public static Matrix4D Scaling(double scaling) =>
            new Matrix4D { M11 = scaling, M22 = scaling, M33 = scaling, M44 = 1 };

        public static Matrix4D Scaling(double x, double y, double z) =>
            new Matrix4D { M11 = x, M22 = y, M33 = z, M44 = 1 };

        /// <summary>Turns counterclockwise about the Z axis by the angle in radians.</summary>
        public static Matrix4D RotateZ(double angle) =>
            new Matrix4D { M11 = System.Math.Cos(angle), M12 = -System.Math.Sin(angle), M21 = System.Math.Sin(angle), M22 = System.Math.Cos(angle), M33 = 1, M44 = 1 };

        public static Matrix4D Translation(double x, double y, double z) =>
            new Matrix4D { M11 = 1, M22 = 1, M33 = 1, M44 = 1, M14 = x, M24 = y, M34 = z };
    }

    /// <summary>An axis-aligned box that grows with each point added.</summary>
    public class Bounds3D
    {
        public bool Initialized { get; private set; }
        public Point3D Corner1 { get; private set; }
        public Point3D Corner2 { get; private set; }
        public Point3D Center => new Point3D((Corner1.X + Corner2.X) / 2, (Corner1.Y + Corner2.Y) / 2, (Corner1.Z + Corner2.Z) / 2);

        public void Update(Point3D p)
        {
            if (!Initialized)
            {
                Corner1 = p;
                Corner2 = p;
                Initialized = true;
                return;
            }
            Corner1 = new Point3D(System.Math.Min(Corner1.X, p.X), System.Math.Min(Corner1.Y, p.Y), System.Math.Min(Corner1.Z, p.Z));
            Corner2 = new Point3D(System.Math.Max(Corner2.X, p.X), System.Math.Max(Corner2.Y, p.Y), System.Math.Max(Corner2.Z, p.Z));
        }
    }
}
