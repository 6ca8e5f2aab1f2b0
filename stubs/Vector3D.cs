// Stand-in for WPF's System.Windows.Media.Media3D.Vector3D (PresentationCore), which Mono does
// not have. It holds only the members that src/ calls, with real vector maths.
namespace System.Windows.Media.Media3D
{
    public struct Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// X, Y and Z can only be set through the constructor here, unlike WPF, whose Vector3D
        /// gives all three public setters.
        /// </summary>
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public double LengthSquared { get { return X * X + Y * Y + Z * Z; } }
        public double Length { get { return Math.Sqrt(LengthSquared); } }

        public void Normalize()
        {
            this = this / Length;
        }

        public static double DotProduct(Vector3D a, Vector3D b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static Vector3D CrossProduct(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3D Add(Vector3D a, Vector3D b) { return a + b; }
        public static Vector3D Subtract(Vector3D a, Vector3D b) { return a - b; }
        public static Vector3D Multiply(Vector3D v, double s) { return v * s; }
        public static Vector3D Divide(Vector3D v, double s) { return v / s; }

        public static Vector3D operator +(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3D operator -(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Vector3D operator *(Vector3D v, double s)
        {
            return new Vector3D(v.X * s, v.Y * s, v.Z * s);
        }

        public static Vector3D operator *(double s, Vector3D v) { return v * s; }

        public static Vector3D operator /(Vector3D v, double s)
        {
            return new Vector3D(v.X / s, v.Y / s, v.Z / s);
        }
    }
}
