// Stand-in for the Unity engine's plain components and services (UnityEngine): 2D physics bodies
// and colliders, renderers, sound, animation, particles, the camera, input, the application,
// PlayerPrefs, Random and Debug. Nothing is drawn or heard: each keeps the state a run can show.
// Only what the game and its start call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Its velocity moves its object every frame (Engine.Frame).</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class CircleCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>A blank placeholder for a picture: only its name.</summary>
    public class Sprite : Object { }

    /// <summary>A blank placeholder for a sound: only its name.</summary>
    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        /// <summary>The last trigger set, so that a run can see it.</summary>
        public string lastTrigger { get; private set; }
        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    /// <summary>
    /// The screen is 1080 x 1920 pixels, 100 pixels to a world unit, centred on the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main =>
            Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == "MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 540) / 100, (position.y - 960) / 100, position.z);
    }

    public static class Input
    {
        /// <summary>The finger's screen point, which the host sets.</summary>
        public static Vector3 mousePosition { get; set; }
    }

    public enum SystemLanguage { English, Turkish }

    public static class Application
    {
        /// <summary>From LANG: a value starting with tr is Turkish, anything else English.</summary>
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("tr") ? SystemLanguage.Turkish : SystemLanguage.English;

        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt beside the running program, one key a line, so a second start sees
    /// what the first one saved.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        static void Save() => File.WriteAllLines(path, Values.Select(pair => pair.Key + "\t" + pair.Value));

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
            Save();
        }

        public static int GetInt(string key, int defaultValue) =>
            Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static string GetString(string key, string defaultValue) =>
            Values.TryGetValue(key, out string value) ? value : defaultValue;

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
}
