// A stand-in for the Unity engine: time, application, input, screen, saved preferences, resources,
// random numbers and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum SystemLanguage { Belarusian, Chinese, Czech, English, French, German, Italian, Portuguese, Russian, Spanish, Ukrainian, Unknown }

    public static class Application
    {
        static readonly Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage>
        {
            ["be"] = SystemLanguage.Belarusian, ["zh"] = SystemLanguage.Chinese, ["cs"] = SystemLanguage.Czech,
            ["en"] = SystemLanguage.English, ["fr"] = SystemLanguage.French, ["de"] = SystemLanguage.German,
            ["it"] = SystemLanguage.Italian, ["pt"] = SystemLanguage.Portuguese, ["ru"] = SystemLanguage.Russian,
            ["es"] = SystemLanguage.Spanish, ["uk"] = SystemLanguage.Ukrainian,
        };

        // The process culture's language, which LANG sets, e.g. ru_RU.UTF-8.
        public static SystemLanguage systemLanguage =>
            languages.TryGetValue(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

        public static void LoadLevel(int index) => SceneManager.pendingLoad = index;

        public static void Quit() => SceneManager.quit = true;
    }

    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetKey(string name, bool down)
        {
            if (down) keys.Add(name);
            else keys.Remove(name);
        }

        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetKey(string name) => keys.Contains(name);

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 600;
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    // Keeps its keys in a plain text file in the working directory, so they outlive the process.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(file))
                        foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t', 2)).Where(l => l.Length == 2))
                            values[line[0]] = line[1];
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;

        public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : "";

        public static void SetInt(string key, int value) => Set(key, value.ToString());

        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(file);
        }
    }

    public class Texture2D : Object
    {
        readonly ImageResult image;
        internal Texture2D(ImageResult image) { this.image = image; }

        public int width => image.Width;
        public int height => image.Height;

        // y counts from the bottom row, as in Unity.
        public Color GetPixel(int x, int y)
        {
            int i = ((height - 1 - y) * width + x) * 4;
            byte[] d = image.Data;
            return new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f);
        }
    }

    public static class Resources
    {
        // Reads the project's Resources folder beside the build; a PNG comes back as a Texture2D.
        public static Object Load(string path)
        {
            string png = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(png)) return null;
            return new Texture2D(ImageResult.FromMemory(File.ReadAllBytes(png), ColorComponents.RedGreenBlueAlpha)) { name = path };
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) => min >= max ? min : random.Next(min, max);

        // Both bounds are included.
        public static float Range(float min, float max) => min + (max - min) * random.Next(0, (1 << 24) + 1) / (float)(1 << 24);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
