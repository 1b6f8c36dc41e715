/*
 * Blurs the camera image with a separable Gaussian shader, also in edit mode. It downsamples,
 * alternates vertical and horizontal passes, then blends with the original in a final pass.
 */
using UnityEngine;
[ExecuteInEditMode()]
public class GaussianBlur : MonoBehaviour
{
    private Material _mat;
    public float BlurRadius = 1.0f;
    public int downSample = 3;
    public int iteration = 3;
    private Material mat
    {
        get
        {
            if (_mat == null)
            {
                _mat = new Material(Shader.Find("Custom/GaussianBlur"));
                
            }
            return _mat;
        }
    }
    private float fade = 1.0f;
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (mat)
        {
            // The shift downsamples by 2^downSample: 1920 >> 3 = 240.
            RenderTexture rt1 = RenderTexture.GetTemporary(source.width >> downSample, source.height >> downSample, 0, source.format);
            RenderTexture rt2 = RenderTexture.GetTemporary(source.width >> downSample, source.height >> downSample, 0, source.format);
            Graphics.Blit(source, rt1);
            for (int i = 0; i < iteration; ++i)
            {
                mat.SetVector("_offsets", new Vector4(0, BlurRadius, 0, 0));
                // Pass 0 runs with a y offset and then an x offset, so each iteration ends back in
                // rt1.
                Graphics.Blit(rt1, rt2, mat, 0);
                mat.SetVector("_offsets", new Vector4(BlurRadius, 0, 0, 0));
                Graphics.Blit(rt2, rt1, mat, 0);
            }

            mat.SetTexture("_OrgTex", source);
            mat.SetFloat("fade", fade);
            // Pass 1 combines the blurred rt1 with the unblurred source using fade; both
            // temporaries are released after.
            Graphics.Blit(rt1, destination, mat, 1);
            RenderTexture.ReleaseTemporary(rt1);
            RenderTexture.ReleaseTemporary(rt2);
        }
    }
}
