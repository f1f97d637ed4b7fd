// Stand-in for Unity's Application, PlayerPrefs, Debug and WWW: levels and URLs are logged,
// PlayerPrefs are ints kept in a plain file in the working directory, WWW reads file:// URLs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel;

        // The scene's objects are destroyed; the host builds the next level's.
        public static void LoadLevel(int index)
        {
            foreach (GameObject o in Engine.objects.ToArray()) Object.Destroy(o);
            loadedLevel = index;
            Debug.Log("LoadLevel " + index);
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() => File.Delete(FileName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class WWW
    {
        readonly byte[] bytes;
        public string error { get; }

        // Only file:// URLs; a backslash is taken as a separator.
        public WWW(string url)
        {
            string path = url.Replace("file://", "").Replace('\\', '/');
            if (url.StartsWith("file://") && File.Exists(path))
                bytes = File.ReadAllBytes(path);
            else
                error = "Couldn't open file " + path;
        }

        // The size comes from the PNG header (IHDR width and height, big-endian).
        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (bytes == null || bytes.Length < 24) return;
            tex.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
            tex.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
        }
    }
}
