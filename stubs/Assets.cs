// Stand-in for the Unity engine: assets and Resources.Load. Assets are read from the folder
// "Resources" beside the program; the file's extension gives the asset type (text, image, sound,
// material, model). Models are a small text hierarchy of groups and parts (see ReadModel).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        readonly int width;

        public Texture2D(int width, int height)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
        public void Apply() { }
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            if (cache.TryGetValue(path, out asset))
                return asset;
            string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir))
                return null;
            foreach (string file in Directory.GetFiles(dir))
            {
                if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(path))
                {
                    asset = Read(file);
                    if (asset != null)
                    {
                        asset.name = Path.GetFileName(path);
                        cache[path] = asset;
                        return asset;
                    }
                }
            }
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static void UnloadUnusedAssets() { }

        internal static void Clear() { cache.Clear(); }

        static Object Read(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".txt": return new TextAsset { text = File.ReadAllText(file) };
                case ".png": return new Texture2D(1, 1);
                case ".wav": return new AudioClip();
                case ".mat": return new Material();
                case ".prefab": return ReadModel(File.ReadAllLines(file));
                default: return null;
            }
        }

        /// <summary>
        /// One line an object, two spaces of indent a level, a single root. "name" is a group;
        /// "name | cx cy cz | sx sy sz | Material" is a part at that local position with a box of that
        /// size, a renderer with that material and a collider. Lines starting with '#' are comments.
        /// </summary>
        static GameObject ReadModel(string[] lines)
        {
            List<Transform> levels = new List<Transform>();
            GameObject model = null;
            foreach (string line in lines)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                int depth = (line.Length - line.TrimStart().Length) / 2;
                string[] fields = line.Trim().Split('|');
                GameObject go = new GameObject(fields[0].Trim(), false);
                if (fields.Length == 4)
                {
                    go.transform.localPosition = ReadVector(fields[1]);
                    Renderer r = go.AddComponent<Renderer>();
                    r.localSize = ReadVector(fields[2]);
                    r.material = Load(fields[3].Trim(), typeof(Material)) as Material;
                    go.AddComponent<Collider>();
                }
                if (depth == 0)
                    model = go;
                else
                    go.transform.SetParentLocal(levels[depth - 1]);
                levels.RemoveRange(depth, levels.Count - depth);
                levels.Add(go.transform);
            }
            return model;
        }

        static Vector3 ReadVector(string text)
        {
            string[] v = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return new Vector3(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture),
                float.Parse(v[2], CultureInfo.InvariantCulture));
        }
    }
}
