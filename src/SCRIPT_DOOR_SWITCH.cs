/// <summary>
/// A wall switch the player operates by pressing Use inside its trigger volume; it acts on the
/// SCRIPT_DOOR attached to doorToSwitch. Single switches call OpenDoor, which toggles the door and
/// flips the switch sprite. Multi-switches only add one to the door's switchedSwitches and leave
/// the opening to the door. Broken switches just play effects. An alreadyDone latch blocks repeat
/// use until the door calls ResetState.
/// </summary>
[System.Serializable]
public class SCRIPT_DOOR_SWITCH : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject doorToSwitch;
    public bool isBroken;
    public bool isMoreThanOneSwitch;
    public bool requiresBlueKey;
    public bool requiresRedKey;
    public bool requiresYellowKey;
    public bool isSecret;
    public UnityEngine.AudioClip switchOn;
    public UnityEngine.SpriteRenderer spriteRenderer;
    public UnityEngine.Sprite sprite0;
    public UnityEngine.Sprite sprite1;
    public UnityEngine.GameObject brokenParticles;
    public bool platform;
    /// <summary>
    /// Presses still needed after this one. Update recomputes it every frame from the door's
    /// counters.
    /// </summary>
    int switchesToGo;
    bool alreadyDone;
    public virtual void Start() {
        spriteRenderer.sprite = sprite0;
    }

    public virtual void Update() {
        if (isMoreThanOneSwitch) {
            // For example, requiresThisManySwitches 3 and switchedSwitches 1 give 3 - 1 - 1 = 1
            // more after this press.
            switchesToGo = ((SCRIPT_DOOR)(doorToSwitch.GetComponent(typeof(SCRIPT_DOOR)))).requiresThisManySwitches - ((SCRIPT_DOOR)(doorToSwitch.GetComponent(typeof(SCRIPT_DOOR)))).switchedSwitches - 1;
        }
    }

    public virtual void OnTriggerStay(UnityEngine.Collider col) {
        if (col.gameObject.tag == "Player") {
            // A broken switch plays its sound, sprite and particles once but never reaches the
            // door.
            if (hardInput.GetKeyDown("Use") && isBroken && !(alreadyDone)) {
                alreadyDone = true;
                ((UnityEngine.AudioSource)(GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(switchOn);
                spriteRenderer.sprite = sprite1;
                UnityEngine.Object.Instantiate(brokenParticles, transform.position, transform.rotation);
            }
            // Together with the next check, this covers a keyless switch whether or not platform
            // is set. Both call OpenDoor.
            if (hardInput.GetKeyDown("Use") && !(alreadyDone) && !(isMoreThanOneSwitch) && !(requiresBlueKey) && !(requiresRedKey) && !(requiresYellowKey) && !(isBroken) && !(platform)) {
                OpenDoor(col);
            }
            if (hardInput.GetKeyDown("Use") && !(alreadyDone) && !(isMoreThanOneSwitch) && !(requiresBlueKey) && !(requiresRedKey) && !(requiresYellowKey) && !(isBroken) && platform) {
                OpenDoor(col);
            }
            // Key switches do nothing at all while the player lacks the key; there is no locked
            // feedback here.
            if (hardInput.GetKeyDown("Use") && !(alreadyDone) && !(isMoreThanOneSwitch) && requiresBlueKey && !(isBroken) && SCRIPT_PLAYER_SYSTEM.hasBlueKey) {
                OpenDoor(col);
            }
            if (hardInput.GetKeyDown("Use") && !(alreadyDone) && !(isMoreThanOneSwitch) && requiresRedKey && !(isBroken) && SCRIPT_PLAYER_SYSTEM.hasRedKey) {
                OpenDoor(col);
            }
            if (hardInput.GetKeyDown("Use") && !(alreadyDone) && !(isMoreThanOneSwitch) && requiresYellowKey && !(isBroken) && SCRIPT_PLAYER_SYSTEM.hasYellowKey) {
                OpenDoor(col);
            }
            if (hardInput.GetKeyDown("Use") && !(alreadyDone) && isMoreThanOneSwitch && !(isBroken)) {
                // A keyed multi-switch counts only if the player holds one of the keys it
                // requires.
                if ((requiresYellowKey && SCRIPT_PLAYER_SYSTEM.hasYellowKey || requiresRedKey && SCRIPT_PLAYER_SYSTEM.hasRedKey || requiresBlueKey && SCRIPT_PLAYER_SYSTEM.hasBlueKey)) {
                    alreadyDone = true;
                    ((UnityEngine.AudioSource)(GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(switchOn);
                    ((SCRIPT_DOOR)(doorToSwitch.GetComponent(typeof(SCRIPT_DOOR)))).switchedSwitches = ((SCRIPT_DOOR)(doorToSwitch.GetComponent(typeof(SCRIPT_DOOR)))).switchedSwitches + 1;
                    col.SendMessage("SwitchWithManySwitches", switchesToGo, UnityEngine.SendMessageOptions.DontRequireReceiver);
                    spriteRenderer.sprite = sprite1;
                } else {
                    // Keyless multi-switch: counts on any Use press.
                    if (!(requiresYellowKey) && !(requiresRedKey) && !(requiresBlueKey)) {
                        alreadyDone = true;
                        ((UnityEngine.AudioSource)(GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(switchOn);
                        ((SCRIPT_DOOR)(doorToSwitch.GetComponent(typeof(SCRIPT_DOOR)))).switchedSwitches = ((SCRIPT_DOOR)(doorToSwitch.GetComponent(typeof(SCRIPT_DOOR)))).switchedSwitches + 1;
                        col.SendMessage("SwitchWithManySwitches", switchesToGo, UnityEngine.SendMessageOptions.DontRequireReceiver);
                        spriteRenderer.sprite = sprite1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// alreadyDone is false whenever this runs, so the flip latches the switch. The door clears it
    /// again through ResetState.
    /// </summary>
    public virtual void OpenDoor(UnityEngine.Collider col) {
        alreadyDone = !(alreadyDone);
        col.SendMessage("PlatformUsed", UnityEngine.SendMessageOptions.DontRequireReceiver);
        ((UnityEngine.AudioSource)(GetComponent(typeof(UnityEngine.AudioSource)))).PlayOneShot(switchOn);
        ((SCRIPT_DOOR)(doorToSwitch.GetComponent(typeof(SCRIPT_DOOR)))).ToggleDoor(this);
        spriteRenderer.sprite = sprite1;
        // Secret switches notify the player's SCRIPT_PLAYER_SYSTEM, which must exist on the
        // colliding object.
        if (isSecret) {
            ((SCRIPT_PLAYER_SYSTEM)(col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)))).SecretRevealed();
        }
    }

    /// <summary>
    /// Called by an elevator at the end of each trip. It restores the unpressed sprite and allows
    /// another press.
    /// </summary>
    public virtual void ResetState() {
        alreadyDone = false;
        spriteRenderer.sprite = sprite0;
    }
}
