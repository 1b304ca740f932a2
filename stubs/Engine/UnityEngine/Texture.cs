// Stand-in for Unity's engine: Texture, Texture2D and Sprite. They hold a size and (Texture2D)
// pixels, white until SetPixels32, and draw nothing. EncodeToJPG writes a real JPEG file of the pixels
// (see ImageEncoder).
namespace UnityEngine
{
    public class Texture : Object
    {
        internal int m_Width = 2;
        internal int m_Height = 2;

        public virtual int width
        {
            get { return m_Width; }
        }

        public virtual int height
        {
            get { return m_Height; }
        }
    }

    public class Texture2D : Texture
    {
        private readonly Color32[] m_Pixels;

        public Texture2D() : this(2, 2)
        {
        }

        public Texture2D(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color32[System.Math.Max(0, width * height)];
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                m_Pixels[i] = new Color32(255, 255, 255, 255);
            }
        }

        public void SetPixels32(Color32[] colors)
        {
            System.Array.Copy(colors, m_Pixels, System.Math.Min(colors.Length, m_Pixels.Length));
        }

        // Unity uploads the pixels to the GPU here; the stand-in keeps them where SetPixels32 put them.
        public void Apply()
        {
        }

        public byte[] EncodeToJPG()
        {
            return ImageEncoder.EncodeJpg(m_Width, m_Height, m_Pixels);
        }
    }

    public sealed class Sprite : Object
    {
    }
}
