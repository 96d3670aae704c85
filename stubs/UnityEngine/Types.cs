// Plain stand-in for the Unity engine's value types and built-in components (UnityEngine, UnityEngine.UI):
// plain state, nothing drawn, lit or played. Rotations are handed to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
        }
        internal N.Vector3 N => new N.Vector3(x, y, z);
    }

    public struct Quaternion
    {
        N.Quaternion q;
        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
        public static Quaternion Euler(Vector3 euler) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad) };
        // Unity's forward is +z; System.Numerics' world matrix looks down -z.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) =>
            new Quaternion { q = N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward.N, upwards.N)) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    /// <summary>
    /// This stub drops the type argument, so nothing here adds the required component. Unity adds
    /// it when the script is added to an object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class Material { public Texture mainTexture; }
    public class AudioClip : Object { public float length; }

    public class Rigidbody : Component { public Vector3 velocity; public bool isKinematic; }
    public class Collider : Component { }
    public class Renderer : Component { public Material material = new Material(); }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class TextMesh : Component { public string text = ""; }

    public enum LightShadows { None, Hard, Soft }
    public class Light : Behaviour { public LightShadows shadows; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        /// <summary>
        /// In this stub isPlaying stays true until Stop is called, even for a clip that does not
        /// loop. Unity clears it when such a clip finishes playing.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener { public static float volume = 1; }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; public Color color = new Color(1, 1, 1); public int fontSize = 14; }
    public class Image : Behaviour { public Color color = new Color(1, 1, 1); }
    public class Slider : Behaviour { public float value; }
    public class Button : Behaviour { }
}
