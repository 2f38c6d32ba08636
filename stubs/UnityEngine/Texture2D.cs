// Stand-in for Unity's UnityEngine.Texture2D: its pixels are kept in an array (read and written for real);
// EncodeToPNG writes a real PNG; LoadImage keeps the bytes and takes the size from a PNG header; uploads nothing.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private Color[] pixels;
        private int w;
        private int h;

        // A texture asset read by Resources from its file: empty (blank placeholder art).
        private Texture2D()
            : this(0, 0)
        {
        }

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// mipChain is ignored: no mip levels are kept, unlike Unity, which builds them when it is
        /// true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Allocate(width, height);
        }

        public TextureFormat format { get; private set; }

        public override int width
        {
            get => w;
            set { }
        }

        public override int height
        {
            get => h;
            set { }
        }

        // The bytes last given to LoadImage.
        internal byte[] imageData;

        private void Allocate(int width, int height)
        {
            w = Math.Max(0, width);
            h = Math.Max(0, height);
            pixels = new Color[w * h];
        }

        private Color GetPixel(int x, int y)
        {
            if (w == 0 || h == 0)
            {
                return new Color(0f, 0f, 0f, 0f);
            }
            x = Wrap(x, w);
            y = Wrap(y, h);
            return pixels[y * w + x];
        }

        private int Wrap(int v, int size)
        {
            if (wrapMode == TextureWrapMode.Repeat)
            {
                v %= size;
                return v < 0 ? v + size : v;
            }
            return Math.Clamp(v, 0, size - 1);
        }

        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * w - 0.5f;
            float fy = v * h - 0.5f;
            int x0 = (int)Math.Floor(fx);
            int y0 = (int)Math.Floor(fy);
            float tx = fx - x0;
            float ty = fy - y0;
            Color bottom = Color.LerpUnclamped(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
            Color top = Color.LerpUnclamped(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
            return Color.LerpUnclamped(bottom, top, ty);
        }

        public Color[] GetPixels() => (Color[])pixels.Clone();

        /// <summary>
        /// The mip level is ignored and the full-size pixels come back, where Unity gives that
        /// level's smaller image.
        /// </summary>
        public Color[] GetPixels(int miplevel) => GetPixels();

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length < pixels.Length)
            {
                throw new ArgumentException("Array size must be at least width*height");
            }
            Array.Copy(colors, pixels, pixels.Length);
        }

        public void SetPixels(Color[] colors, int miplevel) => SetPixels(colors);

        public void Apply()
        {
        }

        // Nothing is rendered, so there are no pixels to read from the active render target.
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        /// <summary>
        /// Only PNG bytes are taken, while Unity also reads JPEG. The width and height come from
        /// the IHDR fields at bytes 16 to 23, but nothing is decoded, so every pixel is left
        /// transparent black (all zero) after a load. Unity fills the pixels from the image
        /// instead. For example, a valid 4x2 PNG gives an 8-pixel array of zero colors.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24)
            {
                return false;
            }
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            for (int i = 0; i < signature.Length; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }
            imageData = data;
            int width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            int height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            Allocate(width, height);
            return true;
        }

        // There is no JPEG encoder in the stand-in: the encoding is empty, which the callers take as "nothing".
        public byte[] EncodeToJPG() => new byte[0];

        // A real PNG: 8-bit RGBA, no filtering, zlib-compressed, rows top to bottom.
        public byte[] EncodeToPNG()
        {
            using MemoryStream raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    Color32 c = pixels[y * w + x];
                    raw.WriteByte(c.r);
                    raw.WriteByte(c.g);
                    raw.WriteByte(c.b);
                    raw.WriteByte(c.a);
                }
            }
            using MemoryStream compressed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
                raw.Position = 0;
                raw.CopyTo(z);
            }
            using MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] ihdr = new byte[13];
            WriteInt(ihdr, 0, w);
            WriteInt(ihdr, 4, h);
            ihdr[8] = 8;
            ihdr[9] = 6;
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", compressed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] head = new byte[8];
            WriteInt(head, 0, data.Length);
            for (int i = 0; i < 4; i++)
            {
                head[4 + i] = (byte)type[i];
            }
            stream.Write(head, 0, 8);
            stream.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            crc = Crc(crc, head, 4, 4);
            crc = Crc(crc, data, 0, data.Length);
            byte[] tail = new byte[4];
            WriteInt(tail, 0, (int)(crc ^ 0xFFFFFFFF));
            stream.Write(tail, 0, 4);
        }

        private static uint Crc(uint crc, byte[] data, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            return crc;
        }
    }
}
