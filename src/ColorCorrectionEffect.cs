using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase {
	public Texture textureRamp;
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination ){
		// The ramp is bound again before every blit, so a ramp swapped in the inspector applies on
		// the next frame.
		material.SetTexture("_RampTex", textureRamp);
		
		// Actually apply the effect
		Graphics.Blit  (source, destination, material);
  }
}
