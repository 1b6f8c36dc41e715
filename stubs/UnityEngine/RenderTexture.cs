// Stand-in for UnityEngine's RenderTexture and Graphics (no renderer): a render texture is a block of pixels, the screen is one too, and Blit copies pixels scaled to the destination.

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0 }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        static RenderTexture s_Screen;
        public RenderTextureFormat format;
        internal Color[] pixels;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.format = format;
            pixels = new Color[width * height];
        }

        // What the cameras without a target draw into, at the Screen's size.
        internal static RenderTexture screen
        {
            get
            {
                if (s_Screen == null || s_Screen.width != Screen.width || s_Screen.height != Screen.height) s_Screen = new RenderTexture(Screen.width, Screen.height, 0);
                return s_Screen;
            }
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer, format); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest) { Blit(source, dest, null, -1); }

        // The material's pass is not run: the pixels are copied, nearest sample, onto the destination (the screen when null).
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat, int pass)
        {
            dest = dest ?? RenderTexture.screen;
            for (int y = 0; y < dest.height; y++)
                for (int x = 0; x < dest.width; x++)
                    dest.pixels[y * dest.width + x] = source.pixels[y * source.height / dest.height * source.width + x * source.width / dest.width];
        }
    }
}
