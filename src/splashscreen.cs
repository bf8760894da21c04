/*
 * Shows a splash screen and loads sceneToLoad after 4 seconds, or at once on any key press. Each
 * frame it also copies the saved SFXVolume and MusicVolume values into the exposed mixer
 * parameters sfxVol and musicVol.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;
using UnityEngine.UI;

[System.Serializable]
public class splashscreen : MonoBehaviour
{
    public bool isIncreasing;
    public Image image;
    public string sceneToLoad;

    public AudioMixer sfxMixer;
    public AudioMixer musicMixer;
    public splashscreen()
    {
    }

    public virtual void Start() {
        this.StartCoroutine( this.loadAfterSeconds(4) );
    }



    public virtual void Update()
    {

        // The volumes are applied every frame, so the splash plays at the saved levels from its
        // first frame.
        sfxMixer.SetFloat("sfxVol", FileBasedPrefs.GetFloat("SFXVolume"));
        musicMixer.SetFloat("musicVol", FileBasedPrefs.GetFloat("MusicVolume"));

        if (
            Input.anyKey)
        {
            SceneManager.LoadScene(sceneToLoad);
        }
    }

    public virtual IEnumerator loadAfterSeconds( int amount ) {
        yield return new WaitForSeconds(amount);
        SceneManager.LoadScene(sceneToLoad);
    }
    
    public virtual void Main()
    {
    }

}
