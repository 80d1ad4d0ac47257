// Stand-in for the UnityEngine engine (not the engine): vectors, rotations, colours, random numbers, time, log.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 left => new Vector3(-1f, 0f, 0f);
        public static Vector3 right => new Vector3(1f, 0f, 0f);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        // Within a tiny distance counts as equal, as in the engine.
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
        }

        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);

        public static bool operator ==(Vector2 a, Vector2 b) => Distance(a, b) < 1e-5f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public override bool Equals(object o) => o is Vector2 v && this == v;
        public override int GetHashCode() => (x, y).GetHashCode();
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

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

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        // Degrees, applied about z, then x, then y.
        public static Quaternion Euler(Vector3 e)
        {
            double h = Math.PI / 360.0;
            var qx = new Quaternion((float)Math.Sin(e.x * h), 0f, 0f, (float)Math.Cos(e.x * h));
            var qy = new Quaternion(0f, (float)Math.Sin(e.y * h), 0f, (float)Math.Cos(e.y * h));
            var qz = new Quaternion(0f, 0f, (float)Math.Sin(e.z * h), (float)Math.Cos(e.z * h));
            return qy * qx * qz;
        }

        public Vector3 eulerAngles
        {
            get
            {
                double d = 180.0 / Math.PI;
                double ex = Math.Asin(Math.Clamp(2.0 * (w * x - y * z), -1.0, 1.0));
                double ey = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
                double ez = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
                return new Vector3(Degrees(ex * d), Degrees(ey * d), Degrees(ez * d));
            }
        }

        private static float Degrees(double a) => (float)((a % 360.0 + 360.0) % 360.0);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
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

        public static Color red => new Color(1f, 0f, 0f);
        public static Color green => new Color(0f, 1f, 0f);
        public static Color white => new Color(1f, 1f, 1f);

        public static Color Lerp(Color p, Color q, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t);
        }
    }

    // Two colour keys, at 0 and at 1.
    public class Gradient
    {
        /// <summary>
        /// Fixed keys, red at 0 and green at 1, in this stub; a Unity Gradient takes its colour
        /// keys from the editor or from SetKeys.
        /// </summary>
        private readonly Color low = Color.red, high = Color.green;

        public Color Evaluate(float time) => Color.Lerp(low, high, time);
    }

    public static class Random
    {
        private static System.Random source = new System.Random();

        public static void InitState(int seed) => source = new System.Random(seed);

        // Both ends included.
        public static float Range(float min, float max) => min + (max - min) * source.Next(0, (1 << 24) + 1) / (float)(1 << 24);

        // Upper end excluded.
        public static int Range(int min, int max) => min >= max ? min : source.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Supplied by the host's step in this stub, where Unity measures the time since the
        /// previous frame.
        /// </summary>
        public static float deltaTime => Host.DeltaTime;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output in this stub; Unity writes to its Console window and log file.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }
}
