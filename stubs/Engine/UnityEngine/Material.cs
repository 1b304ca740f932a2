// Stand-in for Unity's engine: Material and Shader. They hold their values (shader, render queue,
// main texture, vectors by property id) and draw nothing. Shader.Find returns one shader object
// per name; Shader.PropertyToID gives one stable id per property name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

        // The queue of materials that don't set one (Unity's "Geometry" = 2000).
        internal int m_RenderQueue = 2000;

        /// <summary>
        /// An unknown name gets a new shader here, unlike Unity, whose Shader.Find returns null for
        /// a shader it cannot find. Every shader's queue is also 2000 here, while in Unity it comes
        /// from the shader itself.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                s_Shaders[name] = s;
            }
            return s;
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!s_PropertyIds.TryGetValue(name, out id))
            {
                id = s_PropertyIds.Count + 1;
                s_PropertyIds[name] = id;
            }
            return id;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<int, Vector4> m_Vectors = new Dictionary<int, Vector4>();
        private Shader m_Shader;
        private Texture m_MainTexture;
        private int m_RenderQueue = -1;

        internal Material()
        {
        }

        public Material(Shader shader)
        {
            m_Shader = shader;
        }

        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            m_MainTexture = source.m_MainTexture;
            m_RenderQueue = source.m_RenderQueue;
            foreach (KeyValuePair<int, Vector4> kv in source.m_Vectors)
            {
                m_Vectors[kv.Key] = kv.Value;
            }
            name = source.name;
        }

        public Shader shader
        {
            get { return m_Shader; }
            set { m_Shader = value; }
        }

        public int renderQueue
        {
            get
            {
                if (m_RenderQueue >= 0)
                {
                    return m_RenderQueue;
                }
                return (object)m_Shader != null ? m_Shader.m_RenderQueue : 2000;
            }
            set { m_RenderQueue = value; }
        }

        public Texture mainTexture
        {
            get { return m_MainTexture; }
            set { m_MainTexture = value; }
        }

        public void SetVector(int nameID, Vector4 value)
        {
            m_Vectors[nameID] = value;
        }
    }
}
