/*
 * A double-precision 3D vector with length, unit direction, scaling and dot product, used by the
 * sky maths.
 */
using System;

namespace Evrerel.MathLib
{
    public struct Vector3D
    {
        public double x;
        public double y;
        public double z;

        public Vector3D(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double magnitude => Math.Sqrt(Dot(this, this));

        /// <summary>
        /// For a zero vector the magnitude is 0, so 1/0 is infinity and the components come out NaN
        /// rather than an exception.
        /// </summary>
        public Vector3D normalized => this * (1 / magnitude);

        public static Vector3D operator *(Vector3D v, double d)
        {
            return new Vector3D(v.x * d, v.y * d, v.z * d);
        }

        public static double Dot(Vector3D a, Vector3D b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }
    }
}
