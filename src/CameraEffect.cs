/*
 * Applies a two-pass full-screen camera effect: one material adjusts contrast and luminosity, then
 * a second material blurs the result. The four public properties hold the effect parameters, and
 * any setter that changes a value re-enables the component so OnRenderImage runs again. When every
 * parameter is back at its default, OnRenderImage turns the component off until a setter changes a
 * value.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour {

    public Material material;
    public Material brueMaterial;
    float _blurRadius;

    public float blurRadius
    {
        get { return _blurRadius; }
        set
        {
            // Setting the same value leaves the enabled state alone, so repeated writes of an
            // unchanged value do not restart the effect.
            if (_blurRadius != value)
            {
                this.enabled = true;
            }
            _blurRadius = value;
            isChange = false;
        }
    }

    /// <summary>
    /// The defaults 1 and 0.06 are the idle values that OnRenderImage tests for. If one default
    /// changes here and not there, the component no longer switches itself off when idle.
    /// </summary>
    float _rontrastRatio = 1.0f;
    float _contrastRatioValue = 0.06f;
    public float rontrastRatio
    {
        get { return _rontrastRatio; }
        set
        {
            if (_rontrastRatio != value)
            {
                this.enabled = true;
            }
            if (_rontrastRatio != value)
            {
                isChange = true;
            }
            _rontrastRatio = value;
        }
    }
    
    float _greyRadius;
    public float greyRadius
    {
        get { return _greyRadius; }
        set
        {
            if (_greyRadius != value)
            {
                this.enabled = true;
            }
            if (_greyRadius != value)
            {
                isChange = true;
            }
            _greyRadius = value;
        }
    }
    public float contrastRatioValue
    {
        get { return _contrastRatioValue; }
        set
        {
            if (_contrastRatioValue != value)
            {
                this.enabled = true;
            }
            if (_contrastRatioValue != value)
            {
                isChange = true;
            }
            _contrastRatioValue = value;
        }
    }
    /// <summary>
    /// Both materials must be assigned before the component is enabled, because their shaders are
    /// read here. An unsupported shader on either material turns the whole effect off.
    /// </summary>
    void OnEnable()
    {
        if (!material.shader.isSupported)
        {
            this.enabled = false;
        }
        if (!brueMaterial.shader.isSupported)
        {
            this.enabled = false;
        }
    }

    bool isChange;
    void Start()
    {
    }

    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        // When every parameter sits at its default (within Mathf.Approximately), the fields are
        // snapped to their exact defaults and the component disables itself.
        if (Mathf.Approximately(_blurRadius, 0.0f)&& Mathf.Approximately(_rontrastRatio, 1.0f)
            && Mathf.Approximately(_greyRadius, 0.0f) && Mathf.Approximately(_contrastRatioValue, 0.06f))
        {
            _blurRadius = 0.0f;
            _rontrastRatio = 1.0f;
            _greyRadius = 0.0f;
            _contrastRatioValue = 0.06f;
            Render(sourceTexture, destTexture);
            
            this.enabled = false;
        }
     
            Render(sourceTexture, destTexture);
        
    }

    /// <summary>
    /// Pass order: material writes contrast and luminosity from the source into temporary2,
    /// brueMaterial blurs that into temporary1, and a plain blit copies the result to the
    /// destination.
    /// </summary>
    void Render(RenderTexture sourceTexture, RenderTexture destTexture)
    {

        // Parameters are pushed to the materials on each call, so a property change shows up in
        // the next rendered frame.
        brueMaterial.SetFloat("_BlurRadius", blurRadius);
        material.SetFloat("_ContrastRatio", rontrastRatio);
        material.SetFloat("_LuminosityAmount", greyRadius);
        material.SetFloat("_ContrastRatioValue", contrastRatioValue);
        RenderTexture temporary1 = RenderTexture.GetTemporary(sourceTexture.width, sourceTexture.height, sourceTexture.depth, sourceTexture.format);
        RenderTexture temporary2 = RenderTexture.GetTemporary(sourceTexture.width, sourceTexture.height, sourceTexture.depth, sourceTexture.format);

        Graphics.Blit(sourceTexture, temporary2, material);
        Graphics.Blit(temporary2, temporary1, brueMaterial);
        Graphics.Blit(temporary1, destTexture);

        // Both temporaries are released on each call, so none stay held between frames.
        RenderTexture.ReleaseTemporary(temporary1);
        RenderTexture.ReleaseTemporary(temporary2);
    }
}
