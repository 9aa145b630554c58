/*
 * Camera image effect that adds bloom. In OnRenderImage the source is first drawn into a
 * reduced-size buffer with pass 1, using _Threshold and four diagonal sample offsets. The result
 * is then blurred horizontally and vertically between two buffers with pass 2, repeated once more
 * when m_ExtraBlurry is set. Finally pass 0 draws the source into the destination with the blurred
 * buffer as _BloomTex. Both buffers are created lazily at screen size divided by m_TextureRatio
 * and released in OnDisable. If image effects, render textures or the material's shader are
 * unsupported, the image is copied through and the component disables itself.
 */
using UnityEngine;

[AddComponentMenu("Post Effect/Bloom Light")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class PEBloomLight : MonoBehaviour
{
    public float m_Intensity = 0.7f;
    public float m_Threshold = 0.75f;
    public float m_BlurWidth = 1.0f;
    public int m_TextureRatio = 4;
    public bool m_ExtraBlurry = false;
    public Material m_BloomMaterial = null;
    private bool m_Supported = false;
    private RenderTexture m_SourceTexture_1 = null;
    private RenderTexture m_SourceTexture_2 = null;

    /// <summary>
    /// Only a positive result is cached. While the effect is unsupported, every call queries
    /// SystemInfo and the shader again.
    /// </summary>
    public bool Supported()
    {
        if (m_Supported)
        {
            return true;
        }

        m_Supported = SystemInfo.supportsImageEffects && SystemInfo.supportsRenderTextures && m_BloomMaterial.shader.isSupported;

        return m_Supported;
    }//Supported()

    private void CreateBuffers()
    {
        // Buffers persist across frames and keep the size they were created with. A later change
        // of screen size or m_TextureRatio takes effect only after OnDisable releases them.
        if (m_SourceTexture_1 == null)
        {
            m_SourceTexture_1 = CreateRenderTexture();
        }
        if (m_SourceTexture_2 == null)
        {
            m_SourceTexture_2 = CreateRenderTexture();
        }
    }//CreateBuffers()

    void OnDisable()
    {
        if (m_SourceTexture_1)
        {
            DestroyImmediate(m_SourceTexture_1);
            m_SourceTexture_1 = null;
        }
        if (m_SourceTexture_2)
        {
            DestroyImmediate(m_SourceTexture_2);
            m_SourceTexture_2 = null;
        }
    }//OnDisable()

    void OnRenderImage(RenderTexture src, RenderTexture dst)
    {
        CreateBuffers();

        if (DummyOutput(src, dst))
        {
            return;
        }

        // The w component scales intensity by 1/(1 - threshold). With the defaults, 0.7 / 0.25 =
        // 2.8.
        m_BloomMaterial.SetVector("_Threshold", new Vector4(0, 0, m_Threshold, m_Intensity / (1.0f - m_Threshold)));

        // Offsets are in UV units of the source: 4 texels times m_BlurWidth. At width 1920 that is
        // 4 / 1920 ≈ 0.00208, and the taps then sit at 1.5 and 0.5 times that step.
        float w = 4.0f * m_BlurWidth / (src.width * 1f);
        float h = 4.0f * m_BlurWidth / (src.height * 1f);
        float w2 = 1.5f * w;
        float h2 = 1.5f * h;
        float w3 = 0.5f * w;
        float h3 = 0.5f * h;
        m_BloomMaterial.SetVector("_Offset1", new Vector4(w2, h2, -w2, h2));
        m_BloomMaterial.SetVector("_Offset2", new Vector4(-w2, -h2, w2, -h2));
        Graphics.Blit(src, m_SourceTexture_2, m_BloomMaterial, 1);
        m_BloomMaterial.SetVector("_Offset1", new Vector4(w2, 0.0f, -w2, 0.0f));
        m_BloomMaterial.SetVector("_Offset2", new Vector4(w3, 0.0f, -w3, 0.0f));
        // The horizontal blur uses offsets with x components only. The next blit does the same
        // vertically, ping-ponging so the result ends in m_SourceTexture_2.
        Graphics.Blit(m_SourceTexture_2, m_SourceTexture_1, m_BloomMaterial, 2);
        m_BloomMaterial.SetVector("_Offset1", new Vector4(0.0f, h2, 0.0f, -h2));
        m_BloomMaterial.SetVector("_Offset2", new Vector4(0.0f, h3, 0.0f, -h3));
        Graphics.Blit(m_SourceTexture_1, m_SourceTexture_2, m_BloomMaterial, 2);

        if (m_ExtraBlurry)
        {
            m_BloomMaterial.SetVector("_Offset1", new Vector4(w2, 0.0f, -w2, 0.0f));
            m_BloomMaterial.SetVector("_Offset2", new Vector4(w3, 0.0f, -w3, 0.0f));
            Graphics.Blit(m_SourceTexture_2, m_SourceTexture_1, m_BloomMaterial, 2);
            m_BloomMaterial.SetVector("_Offset1", new Vector4(0.0f, h2, 0.0f, -h2));
            m_BloomMaterial.SetVector("_Offset2", new Vector4(0.0f, h3, 0.0f, -h3));
            Graphics.Blit(m_SourceTexture_1, m_SourceTexture_2, m_BloomMaterial, 2);
        }

        // m_SourceTexture_2 holds the last blur whether or not the extra passes ran.
        m_BloomMaterial.SetTexture("_BloomTex", m_SourceTexture_2);
        Graphics.Blit(src, dst, m_BloomMaterial, 0);
    }//OnRenderImage()

    private bool DummyOutput(RenderTexture src, RenderTexture dst)
    {
        if (!Supported())
        {
            enabled = false;
            // The image is copied through unchanged, so the camera still shows a frame on this
            // pass.
            Graphics.Blit(src, dst);
            return true;
        }
        return false;
    }//DummyOutput()

    private RenderTexture CreateRenderTexture()
    {
        // Uses integer division: at 1920x1080 with a ratio of 4 the buffers are 480x270. They have
        // no depth buffer and are not saved with the scene.
        return new RenderTexture(Screen.width / m_TextureRatio, Screen.height / m_TextureRatio, 0)
        {
            hideFlags = HideFlags.DontSave
        };
    }//CreateRenderTexture()
}
