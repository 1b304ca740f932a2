// Stand-in for Unity's engine: Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer,
// SpriteRenderer, LineRenderer). They hold their values and draw nothing. Renderer.material
// makes the renderer's own copy of its material on first use, as Unity does (an instantiated copy
// shares the original's materials until it asks for its own).
namespace UnityEngine
{
    /// <summary>
    /// Unity's Renderer also offers sharedMaterial and sharedMaterials for reading without making a
    /// copy, plus bounds and isVisible; this stub has none of these.
    /// </summary>
    public class Renderer : Component
    {
        private bool m_Enabled = true;
        private Material[] m_Materials;
        [System.NonSerialized] private bool m_Instanced;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        private void Instance()
        {
            if (m_Materials == null)
            {
                m_Materials = new Material[] { new Material((Shader)null) };
                m_Materials[0].name = "Default-Material";
            }
            if (m_Instanced)
            {
                return;
            }
            Material[] own = new Material[m_Materials.Length];
            for (int i = 0; i < own.Length; i++)
            {
                if ((object)m_Materials[i] != null)
                {
                    own[i] = new Material(m_Materials[i]);
                    own[i].name = m_Materials[i].name + " (Instance)";
                }
            }
            m_Materials = own;
            m_Instanced = true;
        }

        public Material material
        {
            get
            {
                Instance();
                return m_Materials.Length > 0 ? m_Materials[0] : null;
            }
            set
            {
                m_Materials = new Material[] { value };
                m_Instanced = true;
            }
        }

        public Material[] materials
        {
            get
            {
                Instance();
                return (Material[])m_Materials.Clone();
            }
            set
            {
                m_Materials = (Material[])value.Clone();
                m_Instanced = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] m_Positions = new Vector3[0];

        /// <summary>
        /// Unity's SetPositions writes only up to positionCount, which the caller must set first;
        /// this stub has no positionCount and keeps a copy of the whole array.
        /// </summary>
        public void SetPositions(Vector3[] positions)
        {
            m_Positions = (Vector3[])positions.Clone();
        }
    }
}
