// Stand-in for the Unity engine's Resources and TextAsset: Load gives the prefab the host registered
// under the path, else the text asset Resources/<path>.txt beside the program (src/Resources is
// copied there by the build), else null. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (prefabs.TryGetValue(path, out GameObject prefab))
            {
                return prefab;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file))
            {
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return null;
        }

        /// <summary>
        /// Host: makes prefab (and its children) an asset loaded under path; it leaves the scene, so
        /// it is neither found nor updated, and its behaviours wake only in their copies.
        /// </summary>
        public static void Register(string path, GameObject prefab)
        {
            prefab.Leave_Scene();
            prefabs[path] = prefab;
        }

        internal static void Clear()
        {
            prefabs.Clear();
        }
    }
}
