// Stand-in for the UnityEngine engine (not the engine): Resources (registered assets and text files) and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static string folder = "Resources";

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (assets.TryGetValue(path, out Object found))
                return systemTypeInstance.IsInstanceOfType(found) ? found : null;
            string file = Path.Combine(folder, path + ".txt");
            if (systemTypeInstance != typeof(Text) || !File.Exists(file)) return null;
            // A text file becomes a Text named after the file, holding its content.
            var holder = new GameObject(Path.GetFileNameWithoutExtension(file), true);
            var text = holder.AddComponent<Text>();
            text.text = File.ReadAllText(file).Trim();
            assets[path] = text;
            return text;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // The folder's text files, in name order.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(folder, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*.txt").Select(Path.GetFileNameWithoutExtension)
                .OrderBy(n => n, StringComparer.Ordinal).Select(n => Load<T>(path + "/" + n)).Where(t => t != null).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame the current scene's objects are destroyed and the named scene is built.
        public static void LoadScene(string sceneName)
        {
            if (!Engine.scenes.ContainsKey(sceneName)) throw new ArgumentException("No scene named " + sceneName);
            Engine.nextScene = sceneName;
        }
    }
}
