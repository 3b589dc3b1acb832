// Stand-in for Unity's value types and maths (UnityEngine): vectors, rotations kept as Euler
// angles, colours, Mathf and Random, as much as the game's scripts and the host use.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    // A rotation held as Euler angles in degrees, applied about z, then x, then y, as Unity's are.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double r = Math.PI / 180, cx = Math.Cos(q.eulerAngles.x * r), sx = Math.Sin(q.eulerAngles.x * r),
                cy = Math.Cos(q.eulerAngles.y * r), sy = Math.Sin(q.eulerAngles.y * r),
                cz = Math.Cos(q.eulerAngles.z * r), sz = Math.Sin(q.eulerAngles.z * r);
            double x1 = v.x * cz - v.y * sz, y1 = v.x * sz + v.y * cz, z1 = v.z;
            double y2 = y1 * cx - z1 * sx, z2 = y1 * sx + z1 * cx;
            return new Vector3((float)(x1 * cy + z2 * sy), (float)y2, (float)(-x1 * sy + z2 * cy));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(params float[] values) { return values.Min(); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        // The maximum is excluded, as in Unity's integer Range.
        public static int Range(int min, int max) { return random.Next(min, max); }
    }
}
