// Stand-in for the Unity engine's value types: Vector2, Vector3, Quaternion, Color and Bounds.
// Angles are in degrees and Euler angles follow the engine's order (Z, then X, then Y);
// System.Numerics does the quaternion arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
    }

    /// <summary>
    /// Unity's Vector3 has an == operator that compares within a small tolerance. This stub defines
    /// none and offers far fewer members.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        internal static Vector3 Inverse(Vector3 a) { return new Vector3(1 / a.x, 1 / a.y, 1 / a.z); }

        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
    }

    /// <summary>
    /// Unity's Quaternion defines == as a dot-product test with a tolerance. This stub defines no
    /// equality operator.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = MathF.PI / 180f;
            return From(N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitY, y * rad)
                * N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitX, x * rad)
                * N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitZ, z * rad));
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        /// <summary>
        /// The angles that Euler turns back into this rotation, each in 0 to 360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                float sinX = Math.Clamp(-2f * (y * z - w * x), -1f, 1f);
                float ax = MathF.Asin(sinX), ay, az;
                if (MathF.Abs(sinX) < 0.99999f)
                {
                    ay = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
                    az = MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
                }
                else
                {
                    ay = MathF.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
                    az = 0f;
                }
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        private static float Degrees(float radians)
        {
            float degrees = radians * 180f / MathF.PI % 360f;
            return degrees < 0 ? degrees + 360f : degrees;
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(N.Quaternion.Slerp(a.To(), b.To(), Math.Clamp(t, 0f, 1f)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.To() * b.To()); }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.To());
            return new Vector3(r.X, r.Y, r.Z);
        }

        internal static Quaternion Inverse(Quaternion q) { return From(N.Quaternion.Inverse(q.To())); }

        private N.Quaternion To() { return new N.Quaternion(x, y, z, w); }
        private static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString() { return "RGBA(" + r.ToString("F2") + ", " + g.ToString("F2") + ", " + b.ToString("F2") + ", " + a.ToString("F2") + ")"; }
    }

    /// <summary>
    /// Only center and size are kept here. Unity's Bounds also offers extents, min, max, Contains
    /// and Encapsulate.
    /// </summary>
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }
}
