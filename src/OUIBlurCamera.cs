/*
 * Blurs the camera image with the "Custom/BlurEffectConeTap" shader. Each frame, OnRenderImage
 * downsamples the source into a quarter-size temporary texture, then runs `iterations` four-tap
 * cone passes with a widening tap offset before blitting the result to the destination. IsBlur
 * turns the effect on and off by enabling the component. Start disables it where image effects or
 * the shader are unsupported. The material is static, created lazily and shared by all instances.
 */
using UnityEngine;

/// <summary>
/// 模糊視角畫面
/// </summary>
public class OUIBlurCamera : MonoBehaviour
{
    private Shader blurShader;
    public int iterations = 3;
    public float blurSpread = 0.6f;
    /// <summary>
    /// This field is shared by every instance. After any instance's OnDisable destroys it, Unity's
    /// null check makes GetMaterial build a new one.
    /// </summary>
    private static Material m_Material = null;


    /// <summary>
    /// 面板是否開啟
    /// </summary>
    public bool IsBlur 
    { 
        get
        {
            return enabled;
        }
        set
        {
            SetIsBlur(value);
        }
    }

    public Material Material
    {
        get
        {
           return GetMaterial();
        }
    }

    void Awake()
    {

        // If the shader is not found, blurShader stays null and Start disables the component.
        blurShader = Shader.Find("Custom/BlurEffectConeTap");
    }

    void Start()
    {

        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        // The short-circuit keeps Material from being built with a null shader.
        if (!blurShader || !Material.shader.isSupported)
        {
            enabled = false;
        }
    }


    void OnDisable()
    {
        if (m_Material)
        {
            DestroyImmediate(m_Material);
        }
    }



    void OnRenderImage(RenderTexture source,RenderTexture destination)
    {
        
        // Integer division by 4: a 1920×1080 source gives 480×270 buffers.
        int rtW = source.width / 4;
        int rtH = source.height / 4;
        RenderTexture buffer0 = RenderTexture.GetTemporary(rtW, rtH, 0);
        DownSample4x (source, buffer0);
        // Each pass allocates a new buffer, blurs into it and releases the old one, so only one
        // temporary is held between passes.
        for(int i = 0; i < iterations; i++)
        {
            RenderTexture buffer1 = RenderTexture.GetTemporary(rtW, rtH, 0);
			FourTapCone (buffer0, buffer1, i);
			RenderTexture.ReleaseTemporary (buffer0);
			buffer0 = buffer1;
		}		   
		// The last buffer is copied out and released, and the source is left unchanged.
		Graphics.Blit(buffer0, destination);
		RenderTexture.ReleaseTemporary(buffer0);

    }

    /// <summary>
    /// 設定面板
    /// </summary>
    private void SetIsBlur(bool vIsBlur)
    {
        // Disabling stops OnRenderImage and also runs OnDisable, which destroys the shared
        // material.
        enabled = vIsBlur;
    }

    /// <summary>
    /// 取得材質
    /// </summary>
    /// <returns></returns>
    private Material GetMaterial()
    {
        if (m_Material == null)
        {
            m_Material = new Material(blurShader);
            // HideAndDontSave keeps the material out of the hierarchy and scene saving, so it has
            // to be destroyed explicitly, as OnDisable does.
            m_Material.hideFlags = HideFlags.HideAndDontSave;
        }
        return m_Material;
    }

    void FourTapCone(RenderTexture source, RenderTexture dest, int iteration)
    {
        // With blurSpread 0.6, passes 0, 1 and 2 use offsets 0.5, 1.1 and 1.7.
        float off = 0.5f + iteration * blurSpread;
		Graphics.BlitMultiTap (source, dest, Material,
               new Vector2(-off, -off),
               new Vector2(-off, off),
               new Vector2(off, off),
               new Vector2(off, -off)
             );
    }

    void DownSample4x(RenderTexture source, RenderTexture dest)
    {
        float off = 1.0f;
		Graphics.BlitMultiTap (source, dest, Material,
               new Vector2(-off, -off),
               new Vector2(-off, off),
               new Vector2(off, off),
               new Vector2(off, -off)
           );
    }
}
