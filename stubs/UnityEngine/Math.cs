// A stand-in for part of the Unity engine, not the engine: Vector3, Quaternion, Mathf and Random.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// normalized is internal in this stub, so game scripts cannot read it, unlike Unity, where
        /// Vector3.normalized is public.
        /// </summary>
        internal Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public void Normalize()
        {
            this = normalized;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        // Approximate, as Unity's: closer than 1e-5.
        public static bool operator ==(Vector3 a, Vector3 b) => Dot(a - b, a - b) < 9.99999944E-11f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

        // Turns the direction along the arc between the two and moves the length straight between them.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            Vector3 from = a.normalized, to = b.normalized;
            float dot = Mathf.Clamp(Dot(from, to), -1, 1);
            Vector3 across = to - from * dot;
            if (from == zero || to == zero || across.magnitude < 1e-5f)
                return Lerp(a, b, t);
            float angle = (float)Math.Acos(dot) * t;
            float length = a.magnitude + (b.magnitude - a.magnitude) * t;
            return (from * (float)Math.Cos(angle) + across.normalized * (float)Math.Sin(angle)) * length;
        }

        /// <summary>
        /// Cross and Scale are internal here, so scripts cannot call them, unlike Unity, where
        /// Vector3.Cross and Vector3.Scale are public.
        /// </summary>
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        internal static Vector3 Reciprocal(Vector3 a) => new Vector3(1 / a.x, 1 / a.y, 1 / a.z);
    }

    /// <summary>
    /// Quaternion is internal in this stub, so game scripts cannot name it, unlike Unity, where
    /// Quaternion is a public struct.
    /// </summary>
    internal struct Quaternion
    {
        readonly float x, y, z, w;

        Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        internal static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 axis = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            double half = angle * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        // Unity's order: Z first, then X, then Y.
        internal static Quaternion Euler(Vector3 e) =>
            AngleAxis(e.y, new Vector3(0, 1, 0)) * AngleAxis(e.x, new Vector3(1, 0, 0)) * AngleAxis(e.z, new Vector3(0, 0, 1));

        // Read back as Unity does: X in -90..90, each angle then given in 0..360.
        internal Vector3 eulerAngles
        {
            get
            {
                double sinX = 2.0 * ((double)w * x - (double)y * z);
                if (Math.Abs(sinX) > 0.999999)
                    return Degrees(Math.Sign(sinX) * Math.PI / 2, Math.Atan2(-2.0 * ((double)x * z - (double)y * w), 1 - 2.0 * ((double)y * y + (double)z * z)), 0);
                return Degrees(Math.Asin(sinX),
                    Math.Atan2(2.0 * ((double)x * z + (double)y * w), 1 - 2.0 * ((double)x * x + (double)y * y)),
                    Math.Atan2(2.0 * ((double)x * y + (double)z * w), 1 - 2.0 * ((double)x * x + (double)z * z)));
            }
        }

        static Vector3 Degrees(double x, double y, double z) => new Vector3(Wrap(x), Wrap(y), Wrap(z));

        static float Wrap(double radians)
        {
            float degrees = (float)((radians * 180 / Math.PI % 360 + 360) % 360);
            return degrees >= 360 ? 0 : degrees;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The integer form excludes max; the float form includes it.
        public static int Range(int min, int max) => generator.Next(min, max);
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }
}
