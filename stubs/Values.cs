// Stand-in for the engine's value types, time, screen and random numbers, with the members the
// scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
        public struct Vector3
        {
                public float x, y, z;

                public Vector3(float x, float y, float z)
                {
                        this.x = x;
                        this.y = y;
                        this.z = z;
                }

                public static Vector3 forward => new Vector3(0, 0, 1);
                public static Vector3 up => new Vector3(0, 1, 0);
                public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

                public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
                public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
                public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

                public static float Distance(Vector3 a, Vector3 b)
                {
                        return (a - b).magnitude;
                }

                /// <summary>Moves current toward target by at most maxDistanceDelta, never past it.</summary>
                public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
                {
                        Vector3 d = target - current;
                        float m = d.magnitude;
                        if (m <= maxDistanceDelta || m == 0)
                                return target;
                        return current + d * (maxDistanceDelta / m);
                }

                public override string ToString()
                {
                        return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
                }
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

                public static Quaternion identity => new Quaternion(0, 0, 0, 1);

                /// <summary>
                /// The rotation that turns the z axis to forward: a turn about y, then a tilt about x.
                /// Up is the world's up, the only one the scripts pass.
                /// </summary>
                public static Quaternion LookRotation(Vector3 forward, Vector3 up)
                {
                        float m = forward.magnitude;
                        if (m == 0)
                                return identity;
                        double yaw = Math.Atan2(forward.x, forward.z) / 2;
                        double pitch = -Math.Asin(Math.Clamp(forward.y / m, -1, 1)) / 2;
                        float cy = (float)Math.Cos(yaw), sy = (float)Math.Sin(yaw);
                        float cp = (float)Math.Cos(pitch), sp = (float)Math.Sin(pitch);
                        return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
                }

                /// <summary>Turns from a toward b along the shortest arc; t is clamped to 0..1.</summary>
                public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
                {
                        t = Math.Clamp(t, 0, 1);
                        float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
                        if (dot < 0)
                        {
                                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                                dot = -dot;
                        }
                        float ka = 1 - t, kb = t;
                        if (dot < 0.9995f)
                        {
                                double angle = Math.Acos(dot);
                                ka = (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle));
                                kb = (float)(Math.Sin(t * angle) / Math.Sin(angle));
                        }
                        Quaternion q = new Quaternion(ka * a.x + kb * b.x, ka * a.y + kb * b.y, ka * a.z + kb * b.z, ka * a.w + kb * b.w);
                        float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
                        return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
                }

                /// <summary>Rotates v.</summary>
                public static Vector3 operator *(Quaternion q, Vector3 v)
                {
                        Vector3 u = new Vector3(q.x, q.y, q.z);
                        Vector3 t = Cross(u, v) * 2;
                        return v + t * q.w + Cross(u, t);
                }

                static Vector3 Cross(Vector3 a, Vector3 b)
                {
                        return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
                }
        }

        public struct Rect
        {
                public float x, y, width, height;

                public Rect(float x, float y, float width, float height)
                {
                        this.x = x;
                        this.y = y;
                        this.width = width;
                        this.height = height;
                }

                internal bool Contains(float px, float py)
                {
                        return px >= x && px < x + width && py >= y && py < y + height;
                }

                public override string ToString()
                {
                        return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
                }
        }

        public struct Color
        {
                public float r, g, b, a;

                public Color(float r, float g, float b, float a)
                {
                        this.r = r;
                        this.g = g;
                        this.b = b;
                        this.a = a;
                }

                /// <summary>
                /// Here yellow is pure (1, 1, 0, 1); Unity's Color.yellow is (1, 0.92, 0.016, 1).
                /// </summary>
                public static Color yellow => new Color(1, 1, 0, 1);
        }

        public static class Random
        {
                static readonly System.Random random = new System.Random();

                /// <summary>A float from min to max.</summary>
                public static float Range(float min, float max)
                {
                        // NextDouble stays below 1, so max itself never comes back; Unity's float
                        // Range can also return max.
                        return min + (float)random.NextDouble() * (max - min);
                }
        }

        /// <summary>Game time: it advances by deltaTime each frame, and stands still while timeScale is 0.</summary>
        public static class Time
        {
                public static float timeScale = 1;
                /// <summary>
                /// Engine.Frame sets it to 0.02 times timeScale, so every frame lasts the same 1/50
                /// s; Unity measures the real time of the last frame, which varies.
                /// </summary>
                public static float deltaTime { get; internal set; }
                public static float time => (float)Engine.now;
                public static float timeSinceLevelLoad => (float)(Engine.now - Engine.levelStart);
        }

        public static class Screen
        {
                /// <summary>
                /// The size is fixed at 800 by 480, so layouts scaled from the screen always come
                /// out at that one size; Unity reports the real window or display size.
                /// </summary>
                public static int width => 800;
                public static int height => 480;
        }
}
