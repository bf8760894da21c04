// Stand-in for the image-effect assets on the game's cameras: the RetroPixelPro pixelation shader and its
// Colormap palettes, the Uniarts ColorCorrectionPro grading effect, the Unity Standard Assets
// ScreenOverlay and ContrastEnhance effects, the Unity post-processing stack's PostProcessingBehaviour
// with its profile, and the SimpleCRT shader with its Preset. Nothing is rendered off-engine: each is a
// component (or asset) that only holds the values the scripts set and read; `enabled` comes from
// UnityEngine.Behaviour.
using UnityEngine;

namespace AlpacaSound.RetroPixelPro
{
	/// <summary>A palette asset the pixelation shader maps colours to.</summary>
	public class Colormap : ScriptableObject
	{
	}

	/// <summary>The pixelation effect: output resolution, palette and strength.</summary>
	public class RetroPixelPro : MonoBehaviour
	{
		public int horizontalResolution;
		public int verticalResolution;
		public Colormap colormap;
		public float strength;
	}
}

namespace Uniarts.ColorCorrection
{
	/// <summary>The colour-grading effect and its colour filter.</summary>
	public class ColorCorrectionPro : MonoBehaviour
	{
		public float brightness;
		public float saturation;
		public float sharpness;
		public float temperature;
		public float threshold;
		public bool colorFilter;
		public Color colorForColorFilter;
		public float colorFilterIntensity;
	}
}

namespace UnityStandardAssets.ImageEffects
{
	/// <summary>A texture blended over the screen (spider web, blood) at the given intensity.</summary>
	public class ScreenOverlay : MonoBehaviour
	{
		public float intensity;
	}

	/// <summary>Local contrast boost at the given intensity (the hurt flash).</summary>
	public class ContrastEnhance : MonoBehaviour
	{
		public float intensity;
	}
}

namespace UnityEngine.PostProcessing
{
	/// <summary>One effect of a post-processing profile, switched on or off.</summary>
	public class PostProcessingModel
	{
		public bool enabled;
	}

	public class AmbientOcclusionModel : PostProcessingModel
	{
	}

	public class ScreenSpaceReflectionModel : PostProcessingModel
	{
	}

	public class BloomModel : PostProcessingModel
	{
	}

	public class MotionBlurModel : PostProcessingModel
	{
	}

	/// <summary>The set of post-processing effects a PostProcessingBehaviour renders.</summary>
	public class PostProcessingProfile : ScriptableObject
	{
		public AmbientOcclusionModel ambientOcclusion = new AmbientOcclusionModel();
		public ScreenSpaceReflectionModel screenSpaceReflection = new ScreenSpaceReflectionModel();
		public BloomModel bloom = new BloomModel();
		public MotionBlurModel motionBlur = new MotionBlurModel();
	}

	/// <summary>The camera component of the post-processing stack.</summary>
	public class PostProcessingBehaviour : MonoBehaviour
	{
		public PostProcessingProfile profile = new PostProcessingProfile();
	}
}

/// <summary>The settings of the CRT shader (one asset per look: CRT, LCD, Monitor, Retro, Custom).</summary>
public class Preset : ScriptableObject
{
	public float screenCurve;
	public float horizontalScanlineStrength;
	public float verticalScanlineStrength;
	public int scanlineSize;
	public int scanlineSpacing;
	public float movScanlineStrength;
	public float movScanlineSize;
	public float movScanlineSpeed;
	public float noiseStrength;
	public float noiseDistortion;
	public float jitter;
	public float wobble;
}

/// <summary>The CRT shader: renders with its current preset.</summary>
public class SimpleCRT : MonoBehaviour
{
	public Preset curPreset;
}
