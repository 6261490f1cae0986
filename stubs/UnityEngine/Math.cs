// Stand-in for the Unity engine, not the engine itself: vectors, rotations and colours, with the
// sums done by System.Numerics. Euler angles follow the engine's order: z, then x, then y.
using System;
using Numerics = System.Numerics;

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

        public static Vector3 zero => new Vector3(0, 0, 0);

        internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// A zero vector gives NaN components in this stub, unlike Unity, which returns the zero
        /// vector when the magnitude is very small.
        /// </summary>
        internal Vector3 normalized => this * (1 / magnitude);
        internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        /// <summary>
        /// This stub compares exactly, unlike Unity, whose == also counts nearly equal vectors as
        /// equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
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

        Numerics.Quaternion numeric => new Numerics.Quaternion(x, y, z, w);
        static Quaternion From(Numerics.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
        const float Radians = MathF.PI / 180;

        /// <summary>q = qy * qx * qz: z first, then x, then y.</summary>
        public static Quaternion Euler(Vector3 euler) =>
            From(Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * Radians, euler.x * Radians, euler.z * Radians));

        /// <summary>Degrees from 0 to 360.</summary>
        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
            Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

        static float Degrees(float radians) => (radians / Radians % 360 + 360) % 360;

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            From(Numerics.Quaternion.Slerp(a.numeric, b.numeric, Math.Clamp(t, 0, 1)));

        /// <summary>The rotation that looks along forward, with no roll.</summary>
        internal static Quaternion LookRotation(Vector3 forward)
        {
            forward = forward.normalized;
            return Euler(new Vector3(-MathF.Asin(forward.y) / Radians, MathF.Atan2(forward.x, forward.z) / Radians, 0));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.numeric * b.numeric);

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var turned = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.numeric);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => MathF.Sqrt(f);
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

        public static Color white => new Color(1, 1, 1, 1);
    }
}
