// Stand-in for the engine's services (4.x API): PlayerPrefs, Input, Application, AsyncOperation,
// Resources, Physics, Debug, Handheld and WaitForSeconds, with only the members the scripts in src/
// call. PlayerPrefs live in the file Engine.PlayerPrefsPath; Resources come from the Resources folder
// beside the build's output; a collider is a sphere.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue("int " + key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Write("int " + key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static string GetString(string key)
        {
            return Read().TryGetValue("string " + key, out string value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Write("string " + key, value);
        }

        /// <summary>Each Set is written through to the file at once; Save only says it was asked.</summary>
        public static void Save()
        {
            Engine.Log("PlayerPrefs.Save()");
        }

        private static Dictionary<string, string> Read()
        {
            return File.Exists(Engine.PlayerPrefsPath)
                ? File.ReadAllLines(Engine.PlayerPrefsPath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        private static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Engine.PlayerPrefsPath)));
            File.WriteAllLines(Engine.PlayerPrefsPath, prefs.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
    }

    public static class Input
    {
        internal static KeyCode? key;

        public static bool GetKey(KeyCode key)
        {
            // The key lasts one frame, so GetKey is true only in the frame the key is typed, the
            // same as GetKeyDown, while the engine's GetKey stays true as long as a key is held.
            return Input.key == key;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Input.key == key;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.Log("Application.LoadLevel(\"" + name + "\")");
            Engine.RequestScene(Engine.SceneIndex(name), null);
        }

        public static void LoadLevel(int index)
        {
            Engine.Log("Application.LoadLevel(" + index + ")");
            Engine.RequestScene(index, null);
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            Engine.Log("Application.LoadLevelAsync(" + index + ")");
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestScene(index, operation);
            return operation;
        }

        public static void Quit()
        {
            Engine.Log("Application.Quit()");
            // Sets Engine.Quit instead of ending the process, so Main stops reading commands and a
            // running wait stops its frames.
            Engine.Quit = true;
        }

        public static void OpenURL(string url)
        {
            // Only logs, and no URL is opened.
            Engine.Log("Application.OpenURL(\"" + url + "\")");
        }
    }

    public static class Resources
    {
        /// <summary>The placeholder at Resources/path (.png, .wav or .ttf), named after its file; else null.</summary>
        public static Object Load(string path)
        {
            // Unlike the engine, which loads the asset's data, this returns an empty object named
            // after the file. A clip's length is the WAV header's data size at byte 40 divided by
            // its byte rate at byte 28, so 88200 / 44100 gives 2 s.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".png"))
            {
                return new Texture2D { name = name };
            }
            if (File.Exists(file + ".wav"))
            {
                byte[] wav = File.ReadAllBytes(file + ".wav");
                return new AudioClip { name = name, length = BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28) };
            }
            return File.Exists(file + ".ttf") ? new Font { name = name } : null;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest collider the ray enters; one the ray starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float nearest = float.MaxValue;
            foreach (Collider collider in Engine.objects.SelectMany(o => o.components).OfType<Collider>())
            {
                Vector3 toOrigin = origin - collider.transform.position;
                float b = Vector3.Dot(toOrigin, d);
                float c = Vector3.Dot(toOrigin, toOrigin) - collider.radius * collider.radius;
                float t = -b - (float)Math.Sqrt(Math.Max(b * b - c, 0));
                if (c > 0 && b * b >= c && t >= 0 && t < nearest)
                {
                    nearest = t;
                    hitInfo = new RaycastHit { collider = collider, point = origin + d * t };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
            Engine.Log("Debug.DrawLine " + start + " to " + end + " " + color);
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large = 0,
    }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            Engine.Log("Handheld.SetActivityIndicatorStyle(" + style + ")");
        }

        public static void StartActivityIndicator()
        {
            Engine.Log("Handheld.StartActivityIndicator()");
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
}
