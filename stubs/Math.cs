// Stand-in for the Unity engine: vectors, quaternions, bounds, rays, colours and rectangles.
// The maths is handed on to System.Numerics; the conventions are the engine's (y up, z forward,
// Euler angles applied z, then x, then y).
using System;
using Num = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return ToNum().Length(); } }
        /// <summary>
        /// A zero or nearly zero vector gives NaN components here, because System.Numerics divides
        /// by a zero length. Unity instead returns Vector3.zero for a vector too small to
        /// normalize.
        /// </summary>
        public Vector3 normalized { get { return From(Num.Vector3.Normalize(ToNum())); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static Vector3 Min(Vector3 a, Vector3 b) { return From(Num.Vector3.Min(a.ToNum(), b.ToNum())); }
        public static Vector3 Max(Vector3 a, Vector3 b) { return From(Num.Vector3.Max(a.ToNum(), b.ToNum())); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }

        internal Num.Vector3 ToNum() { return new Num.Vector3(x, y, z); }
        internal static Vector3 From(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return From(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.ToNum()), angle * (float)Math.PI / 180f));
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

        public static Quaternion Inverse(Quaternion q) { return From(Num.Quaternion.Inverse(q.ToNum())); }

        /// <summary>Angles in degrees, each in 0..360, such that Euler(eulerAngles) gives this rotation.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Num.Matrix4x4 m = Num.Matrix4x4.CreateFromQuaternion(Num.Quaternion.Normalize(ToNum()));
                // System.Numerics stores row vectors: element (row r, column c) of the column-vector
                // matrix is M{c+1}{r+1}.
                float r12 = m.M32, r10 = m.M12, r11 = m.M22, r02 = m.M31, r22 = m.M33, r20 = m.M13, r00 = m.M11;
                double ax = Math.Asin(Math.Clamp(-r12, -1f, 1f));
                double ay, az;
                if (Math.Abs(r12) < 0.9999f)
                {
                    ay = Math.Atan2(r02, r22);
                    az = Math.Atan2(r10, r11);
                }
                else
                {
                    ay = Math.Atan2(-r20, r00);
                    az = 0;
                }
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        static float Degrees(double rad)
        {
            return (float)((Math.Round(rad * 180.0 / Math.PI, 4) % 360.0 + 360.0) % 360.0);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.ToNum() * b.ToNum()); }
        public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Num.Vector3.Transform(v.ToNum(), q.ToNum())); }

        internal Num.Quaternion ToNum() { return new Num.Quaternion(x, y, z, w); }
        internal static Quaternion From(Num.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public void Encapsulate(Bounds b)
        {
            Vector3 lo = Vector3.Min(min, b.min);
            Vector3 hi = Vector3.Max(max, b.max);
            center = (lo + hi) * 0.5f;
            size = hi - lo;
        }

        /// <summary>Distance along the ray to the box, or -1 when the ray misses it (slab test).</summary>
        internal float IntersectRay(Ray ray)
        {
            float tmin = 0f, tmax = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                        return -1f;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax)
                    return -1f;
            }
            return tmin;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        /// <summary>
        /// This stub fills in only the collider. Unity's RaycastHit also reports the hit point,
        /// normal and distance.
        /// </summary>
        public Collider collider;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color gray { get { return grey; } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }

        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public float xMax { get { return x + width; } }
        public float yMax { get { return y + height; } }
        public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }

        public bool Contains(Vector2 p) { return p.x >= x && p.x < xMax && p.y >= y && p.y < yMax; }

        /// <summary>
        /// This gives bare values such as "(10, 20, 300, 40)", unlike Unity, which labels them with
        /// x:, y:, width: and height:.
        /// </summary>
        public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
    }
}
