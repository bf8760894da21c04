/*
 * Keeps the camera's field of view and a z offset of fovObj in step. Init loads both from
 * FileBasedPrefs, changeFov updates and saves them, and Update reapplies them each frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_FOV_MANAGER : MonoBehaviour {

	public int fov;
	public Camera cameraMain;

	public Transform fovObj;
	public Vector3 pos;

	public int START_BOUND = 60, END_BOUND = 110;

	public Slider fovSlider;
	public Text fovText;

	public void Init () {
		if (fovObj!=null) pos = fovObj.position;

		// If either key is missing, both are reset to 70 and 0 and written back, so the pair is
		// always stored together.
		if (!FileBasedPrefs.HasKey("player_fov") || !FileBasedPrefs.HasKey("player_fov_pos")) {
			fov = 70;
			pos.z = 0;
			FileBasedPrefs.SetInt("player_fov", 70);
			FileBasedPrefs.SetFloat("player_fov_pos", 0);
		} else {
			fov = FileBasedPrefs.GetInt("player_fov");
			pos.z = FileBasedPrefs.GetFloat("player_fov_pos");
		}

		fovSlider.value = fov;
		fovText.text = "" + fov;
	}

	public void LoadSettings () {
		fovSlider.value = fov;
		fovText.text = "" + fov;
	}
	
	public void Update () {
		if (fovObj!=null && cameraMain!=null) {
			fov = Mathf.Clamp(fov, 60, 110);
			pos.x = fovObj.localPosition.x;
			pos.y = fovObj.localPosition.y;
			cameraMain.fov = fov;
			fovObj.localPosition = pos;
		}
		if (fovText!=null)
			fovText.text = "" + fov;
	}
	
	public void changeFov () {
		// Uses the old fov before it is replaced. Moving from 70 to 88 gives (70 - 88) * 0.06 / 18
		// = -0.06, which lowers z by 0.06.
		pos.z += (fov - fovSlider.value) * 0.06f / 18;

		if (fovObj!=null && cameraMain!=null)
		{
			pos.x = fovObj.localPosition.x;
			pos.y = fovObj.localPosition.y;
		}
		
		FileBasedPrefs.SetFloat("player_fov_pos", pos.z);		

		fov = (int)fovSlider.value;

		if (fovObj!=null && cameraMain!=null) {
			cameraMain.fov = fov;
			fovObj.localPosition = pos;
		}

		fovText.text = "" + fov;
		FileBasedPrefs.SetInt("player_fov", fov);
	}

	/// <summary>
	/// Works like the slider overload but takes the value directly. The int cast truncates, so 75.9
	/// becomes 75.
	/// </summary>
	public void changeFov (float newFov) {
		
		pos.z += (fov - newFov) * 0.06f / 18;

		if (fovObj!=null && cameraMain!=null)
		{
			pos.x = fovObj.localPosition.x;
			pos.y = fovObj.localPosition.y;
		}
		
		FileBasedPrefs.SetFloat("player_fov_pos", pos.z);		

		fov = (int)newFov;

		if (fovObj!=null && cameraMain!=null) {
			cameraMain.fov = fov;
			fovObj.localPosition = pos;
		}

		fovText.text = "" + fov;
		FileBasedPrefs.SetInt("player_fov", fov);
	}
}
