/*
 * Reads saved settings through FileBasedPrefs when the scene starts and applies them to the music
 * mixer, the color-correction effect, the pixelation shader and the CRT shader. Nothing is read
 * again later in this class, so changed settings show up only when a scene with this component
 * starts.
 */
using System;
using Uniarts.ColorCorrection;
using UnityEngine;
using UnityEngine.Audio;

[Serializable]
public class SCRIPT_SET_GRAPHICS : MonoBehaviour
{
    public ColorCorrectionPro colorCorrection;
    public AlpacaSound.RetroPixelPro.RetroPixelPro shader;
    public SimpleCRT shaderCRT;
    public Preset shaderCRTPreset_CRT;
    public Preset shaderCRTPreset_LCD;
    public Preset shaderCRTPreset_Monitor;
    public Preset shaderCRTPreset_Retro;
    public Preset shaderCRTPreset_Custom;
    public Component effects;
    public int shaderOption;
    public int shaderCRTOption;
    public int musicValue;
    public AudioMixer musicMixer;
    public SCRIPT_SET_GRAPHICS()
    {
    }

    /// <summary>
    /// Applies saved options once per scene; a missing FileBasedPrefs key reads as 0, which disables
    /// both shaders.
    /// </summary>
    public virtual void Start()
    {
        // The cast truncates toward zero, e.g. a stored -12.7 gives musicValue -12, while the
        // mixer receives the unrounded value.
        this.musicValue = (int) FileBasedPrefs.GetFloat("MusicVolume");
        this.musicMixer.SetFloat("musicVol", FileBasedPrefs.GetFloat("MusicVolume"));
        this.shaderOption = FileBasedPrefs.GetInt("Shader");
        this.shaderCRTOption = FileBasedPrefs.GetInt("ShaderCRT");
        // Color-correction values are applied exactly as stored, with no range checks here.
        this.colorCorrection.saturation = FileBasedPrefs.GetFloat("Saturation");
        this.colorCorrection.sharpness = FileBasedPrefs.GetFloat("Sharpness");
        this.colorCorrection.brightness = FileBasedPrefs.GetFloat("Brightness");
        this.colorCorrection.temperature = FileBasedPrefs.GetFloat("Temperature");
        this.colorCorrection.threshold = FileBasedPrefs.GetFloat("Threshold");
        // Options 1 and 2 both use 640×480 and differ only in strength, 0.5 against 1. Any other
        // nonzero value leaves the shader's current settings unchanged.
        if (this.shaderOption == 0)
            this.shader.enabled = false;
        if (this.shaderOption == 1)
        {
            this.shader.enabled = true;
            this.shader.horizontalResolution = 640;
            this.shader.verticalResolution = 480;
            this.shader.strength = 0.5f;
        }
        if (this.shaderOption == 2)
        {
            this.shader.enabled = true;
            this.shader.horizontalResolution = 640;
            this.shader.verticalResolution = 480;
            this.shader.strength = 1f;
        }
        // Any nonzero CRT option turns the CRT shader on, but only 1 to 5 pick a preset; e.g. 6
        // enables it with whatever preset it already has.
        if (this.shaderCRTOption == 0)
            this.shaderCRT.enabled = false;
        else
            this.shaderCRT.enabled = true;
        if (this.shaderCRTOption == 1)
            this.shaderCRT.curPreset = this.shaderCRTPreset_CRT;
        if (this.shaderCRTOption == 2)
            this.shaderCRT.curPreset = this.shaderCRTPreset_LCD;
        if (this.shaderCRTOption == 3)
            this.shaderCRT.curPreset = this.shaderCRTPreset_Monitor;
        if (this.shaderCRTOption == 4)
            this.shaderCRT.curPreset = this.shaderCRTPreset_Retro;
        if (this.shaderCRTOption != 5)
            return;
        this.shaderCRT.curPreset = this.shaderCRTPreset_Custom;
    }

    public virtual void Main()
    {
    }
}
