using System;
using UnityEngine;
using UnityEngine.PostProcessing;

/// <summary>
/// Switches the effects of the post-processing profile on or off as the settings saved them.
/// </summary>
[Serializable]
public class PostProcessingHandler : MonoBehaviour
{
	public PostProcessingBehaviour effects;

	public virtual void UpdateEffects()
	{
		PostProcessingProfile profile = effects.profile;
		profile.ambientOcclusion.enabled = FileBasedPrefs.GetInt("AmbientOcclusion", 1) == 1;
		profile.screenSpaceReflection.enabled = FileBasedPrefs.GetInt("RealtimeReflections", 1) == 1;
		profile.bloom.enabled = FileBasedPrefs.GetInt("Bloom", 1) == 1;
		profile.motionBlur.enabled = FileBasedPrefs.GetInt("MotionBlur", 1) == 1;
	}
}
