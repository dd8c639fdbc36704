// Stand-in for the Unity engine, which can't be had here: only the members the scripts in src/
// call, and what a host needs to see the result. It draws nothing; example/ plays the engine's part.
using System;

namespace UnityEngine
{
    public class Object
    {
        // A clone of the original, in its active state, at the given place.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.SetActive(original.activeSelf);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public class MonoBehaviour : Object { }

    public class GameObject
    {
        public string name;
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; }

        public void SetActive(bool value) { activeSelf = value; }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static readonly Quaternion identity = new Quaternion { w = 1f };
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // Leaves out max.
        public static int Range(int min, int max) => random.Next(min, max);

        // Takes both ends, as value does.
        public static float Range(float min, float max) => min + (max - min) * value;

        public static float value => random.Next(0, (1 << 24) + 1) / (float)(1 << 24);

        // A uniformly random unit quaternion (Shoemake's method).
        public static Quaternion rotation
        {
            get
            {
                double u = random.NextDouble(), a = 2 * Math.PI * random.NextDouble(), b = 2 * Math.PI * random.NextDouble();
                double s = Math.Sqrt(1 - u), t = Math.Sqrt(u);
                return new Quaternion { x = (float)(s * Math.Sin(a)), y = (float)(s * Math.Cos(a)), z = (float)(t * Math.Sin(b)), w = (float)(t * Math.Cos(b)) };
            }
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum KeyCode { Backspace = 8, Alpha1 = 49, Alpha2 = 50 }

    public static class Input
    {
        // Set by the host before each frame's Updates: the key that went down in that frame, if any.
        public static KeyCode? keyDownThisFrame;

        public static bool GetKeyDown(KeyCode key) => keyDownThisFrame == key;
    }

    public class SerializeField : Attribute { }

    // Bounds for the editor's slider; nothing here reads them.
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
