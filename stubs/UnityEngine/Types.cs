// Stand-in for the Unity engine's plain types and services (UnityEngine), which can't be had here:
// only the members that the game's scripts and the example host use. Nothing is drawn or played; a
// sound that is not muted, an opened address and the log are printed.
using System;
using System.Collections.Generic;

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
    }

    /// <summary>
    /// Kept as Euler angles in degrees.
    /// </summary>
    public struct Quaternion
    {
        /// <summary>
        /// Unity's Quaternion holds x, y, z and w and works out eulerAngles from them within 0 to
        /// 360. This stub keeps only the angles as a plain field, so added angles read back
        /// unwrapped.
        /// </summary>
        public Vector3 eulerAngles;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public static Color red
        {
            get { return new Color(1, 0, 0); }
        }

        public static Color green
        {
            get { return new Color(0, 1, 0); }
        }

        public static Color blue
        {
            get { return new Color(0, 0, 1); }
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>
        /// A frame is 1/60 s of real time, scaled by timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width, height, sleepTimeout;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    /// <summary>
    /// Kept in memory for the run, so each start is a fresh install.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// Unity hands the address to the system; this stub only logs it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Opened " + url);
        }

        public static void Quit()
        {
            // Unity's Quit closes the player; here it only logs and sets Host.quit.
            Debug.Log("Application quit");
            Host.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            // Unity plays the clip; this stub only logs its name.
            if (!mute)
            {
                Debug.Log("Sound: " + clip.name);
            }
        }
    }

    public class Animator : Component
    {
        public string playing { get; private set; }

        public void Play(string stateName)
        {
            playing = stateName;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
