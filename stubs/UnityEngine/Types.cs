// Stand-in for the Unity engine (UnityEngine): the plain types and services that the game's scripts
// call, holding what they are given. Screen and Application.platform are settings of the host.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Camera : Component
    {
        /// <summary>
        /// The first camera in the scene.
        /// </summary>
        public static Camera main
        {
            get { return EngineHost.components.OfType<Camera>().FirstOrDefault(); }
        }
    }

    public class Canvas : Component
    {
        public Camera worldCamera;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
    }

    public static class Resources
    {
        /// <summary>
        /// Loads a text asset from the Resources folder beside the program; null when it is missing.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
        }
    }
}

namespace UnityEngine.EventSystems
{
    // Only named in a using directive by the scripts.
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Only named in a using directive by the scripts.
    internal static class NamespaceMarker
    {
    }
}
