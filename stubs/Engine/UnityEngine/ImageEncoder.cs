// Stand-in for Unity's engine (internal): writes a texture's pixels as a real JPEG file:
// baseline YCbCr 4:4:4 keeping only each 8x8 block's average colour (the stand-in's textures
// are flat colour).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    internal static class ImageEncoder
    {
        // ---- JPEG ----

        private static readonly byte[] s_DcBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
        private static readonly byte[] s_DcValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

        private sealed class BitWriter
        {
            private readonly MemoryStream m_Out;
            private int m_Acc;
            private int m_Count;

            public BitWriter(MemoryStream output)
            {
                m_Out = output;
            }

            public void Write(int code, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    m_Acc = (m_Acc << 1) | ((code >> i) & 1);
                    m_Count++;
                    if (m_Count == 8)
                    {
                        Emit();
                    }
                }
            }

            private void Emit()
            {
                m_Out.WriteByte((byte)m_Acc);
                if (m_Acc == 0xFF)
                {
                    m_Out.WriteByte(0);
                }
                m_Acc = 0;
                m_Count = 0;
            }

            public void Flush()
            {
                while (m_Count != 0)
                {
                    Write(1, 1);
                }
            }
        }

        /// <summary>
        /// Unity's own JPEG encoding takes a quality setting and keeps the detail inside each 8x8
        /// block. This one takes no quality, quantises with a table of ones and writes only each
        /// block's DC term, so any gradient or edge within a block is lost.
        /// </summary>
        public static byte[] EncodeJpg(int width, int height, Color32[] pixels)
        {
            // Canonical codes of the DC table.
            int[] dcCode = new int[12];
            int[] dcLen = new int[12];
            int code = 0;
            int k = 0;
            for (int len = 1; len <= 16; len++)
            {
                for (int i = 0; i < s_DcBits[len - 1]; i++)
                {
                    dcCode[s_DcValues[k]] = code;
                    dcLen[s_DcValues[k]] = len;
                    code++;
                    k++;
                }
                code <<= 1;
            }

            MemoryStream o = new MemoryStream();
            o.Write(new byte[] { 0xFF, 0xD8 }, 0, 2);
            // JFIF APP0
            o.Write(new byte[] { 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 }, 0, 18);
            // DQT: one table of ones.
            o.Write(new byte[] { 0xFF, 0xDB, 0, 67, 0 }, 0, 5);
            for (int i = 0; i < 64; i++)
            {
                o.WriteByte(1);
            }
            // SOF0
            o.Write(new byte[] { 0xFF, 0xC0, 0, 17, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 0, 3, 0x11, 0 }, 0, 19);
            // DHT: DC table 0 and an AC table 0 holding only end-of-block.
            List<byte> dht = new List<byte>();
            dht.Add(0x00);
            dht.AddRange(s_DcBits);
            dht.AddRange(s_DcValues);
            dht.Add(0x10);
            dht.Add(1);
            for (int i = 1; i < 16; i++)
            {
                dht.Add(0);
            }
            dht.Add(0x00);
            o.WriteByte(0xFF);
            o.WriteByte(0xC4);
            o.WriteByte((byte)((dht.Count + 2) >> 8));
            o.WriteByte((byte)(dht.Count + 2));
            o.Write(dht.ToArray(), 0, dht.Count);
            // SOS
            o.Write(new byte[] { 0xFF, 0xDA, 0, 12, 3, 1, 0x00, 2, 0x00, 3, 0x00, 0, 63, 0 }, 0, 14);

            BitWriter bw = new BitWriter(o);
            int[] prev = new int[3];
            int bw8 = (width + 7) / 8;
            int bh8 = (height + 7) / 8;
            for (int by = 0; by < bh8; by++)
            {
                for (int bx = 0; bx < bw8; bx++)
                {
                    double[] sum = new double[3];
                    for (int y = 0; y < 8; y++)
                    {
                        for (int x = 0; x < 8; x++)
                        {
                            int px = Math.Min(bx * 8 + x, width - 1);
                            int py = Math.Min(by * 8 + y, height - 1);
                            Color32 c = width > 0 && height > 0 ? pixels[(height - 1 - py) * width + px] : new Color32(0, 0, 0, 255);
                            sum[0] += 0.299 * c.r + 0.587 * c.g + 0.114 * c.b;
                            sum[1] += -0.168736 * c.r - 0.331264 * c.g + 0.5 * c.b + 128;
                            sum[2] += 0.5 * c.r - 0.418688 * c.g - 0.081312 * c.b + 128;
                        }
                    }
                    for (int comp = 0; comp < 3; comp++)
                    {
                        // DC coefficient of the 8x8 DCT = 8 * (mean - 128).
                        int dc = (int)Math.Round((sum[comp] / 64.0 - 128.0) * 8.0);
                        int diff = dc - prev[comp];
                        prev[comp] = dc;
                        int magnitude = Math.Abs(diff);
                        int cat = 0;
                        while (magnitude > 0)
                        {
                            cat++;
                            magnitude >>= 1;
                        }
                        bw.Write(dcCode[cat], dcLen[cat]);
                        if (cat > 0)
                        {
                            int bits = diff < 0 ? diff + (1 << cat) - 1 : diff;
                            bw.Write(bits, cat);
                        }
                        bw.Write(0, 1);
                    }
                }
            }
            bw.Flush();
            o.Write(new byte[] { 0xFF, 0xD9 }, 0, 2);
            return o.ToArray();
        }
    }
}
