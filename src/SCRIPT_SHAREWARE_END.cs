/*
 * Loading screen that loads levelName in the background and holds scene activation until the
 * player presses a key or controller button. Start begins the load, frees the cursor and sets time
 * to normal speed. Update mirrors load progress on the slider and swaps the slider for the
 * selected continue button once loading pauses. A key press after 0.3 seconds calls
 * plotWriter.setDelay while getDoneWriting() returns false.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_SHAREWARE_END : MonoBehaviour
{
    private float timer;
    public string levelName;
    public bool isEndGame;
    public SCRIPT_PLOTWRITER plotWriter;
    public GameObject btnContinue;
    public AudioMixer musicMixer;
    public EventSystem eventsystem;
    public AsyncOperation async;
    public Slider loadingBar;

    public SCRIPT_SHAREWARE_END()
    {
    }

    public virtual void Start()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        Time.timeScale = 1f;
        this.async = SceneManager.LoadSceneAsync(this.levelName);
        // With activation off, Unity holds progress at 0.9 until allowSceneActivation is set,
        // which is why Update tests for 0.9.
        this.async.allowSceneActivation = false;
        GameObject gameObject = this.loadingBar.gameObject;
        gameObject.SetActive(true);
        this.btnContinue.SetActive(false);
        this.eventsystem = (EventSystem) GameObject.Find("EventSystem").GetComponent(typeof (EventSystem));
        this.musicMixer.SetFloat("musicVol", FileBasedPrefs.GetFloat("MusicVolume"));
    }

    public virtual void Update()
    {
        this.loadingBar.value = this.async.progress;
        if ((double) this.timer < 0.400000005960464)
            this.timer += Time.deltaTime * 1f;
        if ((double) this.async.progress >= 0.899999976158142)
        {
            this.btnContinue.SetActive(true);
            GameObject gameObject = this.loadingBar.gameObject;
            gameObject.SetActive(false);
            this.eventsystem.SetSelectedGameObject(this.btnContinue);
            // By operator precedence, a controller button continues at once, while a keyboard or
            // mouse press also needs timer above 0.3 seconds.
            if (hardInput.AnyKeyCONTROLLER() != KeyController.NULL || Input.anyKeyDown && ((double) this.timer > 0.300000011920929))
                this.pressButtonToContinue();
        }
        if ((double) this.timer > 0.300000011920929 && Input.anyKeyDown && ((UnityEngine.Object) this.plotWriter != (UnityEngine.Object) null && !this.plotWriter.getDoneWriting()))
            this.plotWriter.setDelay();
    }

    public virtual void pressButtonToContinue() => this.async.allowSceneActivation = true;

    public virtual void Main()
    {
    }
}
