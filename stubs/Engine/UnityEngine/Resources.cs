// Stand-in for Unity's engine: Resources, reading files under EngineLoop.ResourcesRoot.
// GameObject: the view file <path>.txt (see ViewLoader), built once per path into a prefab
// asset that is not in the scene and runs no lifecycle; Instantiate makes live copies.
// A component type: that component on the view's root. TextAsset: <path>.json/.txt/.xml/.bytes.
// Art and other assets (AudioClip, Texture2D, Sprite, Material, AnimationClip...): a blank
// placeholder of the asked type named after the path (there is no art to load).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] s_TextExtensions = { ".json", ".txt", ".xml", ".bytes" };
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void ClearCache()
        {
            s_Cache.Clear();
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            Type type = systemTypeInstance ?? typeof(Object);
            if (type == typeof(GameObject))
            {
                return LoadView(path);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = LoadView(path);
                return (object)go == null ? null : go.GetComponent(type);
            }
            if (type == typeof(TextAsset))
            {
                return LoadText(path);
            }
            // Unlike Unity, where an untyped load returns whatever asset is at the path, this
            // finds only views and text files and never yields a texture, sprite or other
            // placeholder.
            if (type == typeof(Object))
            {
                string root = Path.Combine(EngineLoop.ResourcesRoot, path);
                if (File.Exists(root + ".txt"))
                {
                    return LoadView(path);
                }
                return LoadText(path);
            }
            // Unity returns null when no asset exists at the path; here every concrete art type
            // gets a placeholder for any path, so a misspelled or missing asset goes unnoticed.
            return LoadPlaceholder(path, type);
        }

        private static GameObject LoadView(string path)
        {
            string key = "view|" + path;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && !Object.IsNull(cached))
            {
                return (GameObject)cached;
            }
            string file = Path.Combine(EngineLoop.ResourcesRoot, path + ".txt");
            if (!File.Exists(file))
            {
                return null;
            }
            GameObject go = ViewLoader.Load(file);
            s_Cache[key] = go;
            return go;
        }

        private static TextAsset LoadText(string path)
        {
            string key = "text|" + path;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached))
            {
                return (TextAsset)cached;
            }
            foreach (string ext in s_TextExtensions)
            {
                string file = Path.Combine(EngineLoop.ResourcesRoot, path + ext);
                if (File.Exists(file))
                {
                    TextAsset asset = new TextAsset(File.ReadAllBytes(file));
                    asset.name = Path.GetFileName(path);
                    s_Cache[key] = asset;
                    return asset;
                }
            }
            return null;
        }

        private static Object LoadPlaceholder(string path, Type type)
        {
            if (type == typeof(Texture))
            {
                type = typeof(Texture2D);
            }
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type))
            {
                return null;
            }
            string key = type.FullName + "|" + path;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached))
            {
                return cached;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            s_Cache[key] = asset;
            return asset;
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_Bytes = System.Text.Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public string text
        {
            get
            {
                string s = System.Text.Encoding.UTF8.GetString(m_Bytes);
                if (s.Length > 0 && s[0] == '\uFEFF')
                {
                    s = s.Substring(1);
                }
                return s;
            }
        }

        /// <summary>
        /// Unity hands out a fresh array on each read; this stub returns its own buffer, so writing
        /// into it changes the asset and every later read of text.
        /// </summary>
        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
