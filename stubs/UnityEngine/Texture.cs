// Stand-in for UnityEngine's Texture, Texture2D, Sprite and TextAsset (no renderer): pixels kept in memory, PNG through BigGustave.
using System.IO;
using BigGustave;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) { Resize(width, height); }
        /// <summary>
        /// The format and mip chain are ignored, so an RGB24 texture keeps and encodes alpha here,
        /// unlike Unity, where RGB24 has no alpha channel.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { Resize(width, height); }

        void Resize(int w, int h)
        {
            width = w;
            height = h;
            pixels = new Color[w * h];
        }

        // Row 0 is the bottom row, as in Unity.
        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void Apply() { }

        // Copies the source rect of RenderTexture.active (the screen when none) to destX, destY, as much as fits.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active ?? RenderTexture.screen;
            int sx = (int)source.x, sy = (int)source.y;
            int w = Mathf.Min((int)source.width, width - destX, rt.width - sx), h = Mathf.Min((int)source.height, height - destY, rt.height - sy);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++) pixels[(destY + y) * width + destX + x] = rt.pixels[(sy + y) * rt.width + sx + x];
        }

        /// <summary>
        /// Only PNG is read here: JPG, or any data BigGustave rejects, returns false and leaves the
        /// texture's size and pixels as they were, while Unity also decodes JPG.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            Png png;
            try { png = Png.Open(data); }
            catch (System.Exception) { return false; }
            Resize(png.Width, png.Height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var p = png.GetPixel(x, height - 1 - y);
                    pixels[y * width + x] = new Color32(p.R, p.G, p.B, p.A);
                }
            return true;
        }

        public byte[] EncodeToPNG()
        {
            var builder = PngBuilder.Create(width, height, true);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[y * width + x];
                    builder.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, height - 1 - y);
                }
            using (var stream = new MemoryStream())
            {
                builder.Save(stream);
                return stream.ToArray();
            }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;
        public Texture2D associatedAlphaSplitTexture;

        // pivot is given 0-1 and kept in pixels, as Unity does.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset(string text) { data = System.Text.Encoding.UTF8.GetBytes(text); }

        public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
    }
}
