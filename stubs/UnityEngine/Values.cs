// Stand-in for the Unity engine's value types, maths, random numbers and clocks.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2 (float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
        public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
        public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3 (0, 0, 0);
        public static Vector3 one => new Vector3 (1, 1, 1);
        public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
        public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

        public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 to = target - current;
            float distance = to.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + to * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public float x, y, z;
        public static Quaternion identity => new Quaternion ();
        /// <summary>
        /// Euler stores the angles as given in x, y and z, with no w, unlike Unity, whose
        /// Quaternion.Euler returns a unit quaternion.
        /// </summary>
        public static Quaternion Euler (float x, float y, float z) => new Quaternion { x = x, y = y, z = z };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color (1, 0, 0);
        public static Color yellow => new Color (1, 0.92f, 0.016f);
        public static Color white => new Color (1, 1, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 min, max;
        /// <summary>
        /// Only x and y are compared, whereas Unity's Bounds.Intersects checks z as well.
        /// </summary>
        public bool Intersects (Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y;
    }

    public static class Mathf
    {
        public static float Pow (float f, float p) => MathF.Pow (f, p);
        public static float Min (float a, float b) => MathF.Min (a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random ();
        // The upper bound is excluded.
        public static int Range (int min, int max) => max <= min ? min : random.Next (min, max);
        // Both bounds are included.
        public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance (float dt)
        {
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            frameCount++;
        }

        internal static void Reset ()
        {
            timeScale = 1;
            deltaTime = time = unscaledTime = 0;
            frameCount = 0;
        }
    }
}
