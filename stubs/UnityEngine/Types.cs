// Stand-in of the Unity engine (not the engine itself): its value types and plain components, with
// only the members the game's scripts and its host call.
using System;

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

        public static Vector3 zero => new Vector3();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator -(Vector3 a) => a * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    // Plain Euler angles stand for a rotation.
    public struct Quaternion
    {
        internal Vector3 euler;
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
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

        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public static class Screen
    {
        /// <summary>
        /// Plain writable fields with a fixed size here. In Unity, Screen.width and Screen.height
        /// are read-only properties that report the actual display.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public class Texture2D : Object
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class ParticleSystem : Component
    {
        public float duration;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    // Plain fields that the physics would set.
    public class WheelCollider : Component
    {
        public float rpm, steerAngle, radius, suspensionDistance;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
