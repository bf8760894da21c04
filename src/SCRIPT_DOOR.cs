/// <summary>
/// Drives a door or elevator that moves itself up or down along its local Y axis once one of
/// several opening triggers fires: a number of switches, the end of level entry, a button press
/// from a switch, walking into a trigger volume, or pressing Use with or without the matching key.
/// Every trigger flips isOpened or isOpenedSlow once and sets the alreadyDone latch. Update then
/// turns those flags into per-frame movement, timed by timePassed. Elevators ping-pong through
/// ManageElevator instead. Each time one finishes a trip, it hands its last switch back via
/// ResetState so that switch can be pressed again.
/// </summary>
[System.Serializable]
public class SCRIPT_DOOR : UnityEngine.MonoBehaviour {
    public bool opensOnLevelStart;
    public bool isBlueDoor;
    public bool isRedDoor;
    public bool isYellowDoor;
    public bool isDoorWithoutAKey;
    public bool isSlowDoor;
    public int scoreNeeded;
    public bool usesButton;
    public bool usesTrigger;
    public bool usesMultipleSwitches;
    /// <summary>
    /// Set by most triggers. It drives fast door movement, and for elevators it means "currently
    /// travelling".
    /// </summary>
    public bool isOpened;
    /// <summary>
    /// Set by level-start and slow doors. It drives the half-speed movement block in Update.
    /// </summary>
    public bool isOpenedSlow;
    public UnityEngine.AudioClip doorOpened;
    public UnityEngine.AudioClip doorClosed;
    public UnityEngine.AudioSource audioSource;
    public bool platform;
    public bool elevator;
    /// <summary>
    /// Travel time in seconds, not a distance. At 2 units per second, a value of 1.5 moves the
    /// elevator 3 units per trip.
    /// </summary>
    public float elevatorHeightAmount;
    /// <summary>
    /// Counted up by multi-switch SCRIPT_DOOR_SWITCH instances. The door opens once this reaches
    /// requiresThisManySwitches.
    /// </summary>
    public int switchedSwitches;
    public int requiresThisManySwitches;
    public bool opensDown;
    SCRIPT_DOOR_SWITCH lastUsedSwitch;
    /// <summary>
    /// Seconds of movement so far, compared against every stop threshold. Only ToggleDoor sets it
    /// back to zero, so a non-elevator door moves only once.
    /// </summary>
    float timePassed;
    /// <summary>
    /// One-shot latch. It keeps each opening path from firing again or replaying its sound every
    /// frame.
    /// </summary>
    bool alreadyDone;
    public bool doneOpening;
    public virtual void Update() {
        // With requiresThisManySwitches at 0, this opens on the very first frame.
        if (usesMultipleSwitches && switchedSwitches >= requiresThisManySwitches && !(alreadyDone)) {
            isOpened = true;
            PlayAudio();
            alreadyDone = true;
        }
        // Non-elevator level-start doors take the slow path.
        if (!(SCRIPT_PLAYER_SYSTEM.entering) && !(elevator) && opensOnLevelStart && !(alreadyDone)) {
            isOpenedSlow = true;
            PlayAudio();
            alreadyDone = true;
        }
        // Elevators that start on level entry use isOpened, so ManageElevator moves them.
        if (!(SCRIPT_PLAYER_SYSTEM.entering) && opensOnLevelStart && elevator && !(alreadyDone)) {
            isOpened = true;
            PlayAudio();
            alreadyDone = true;
        }
        // Rises 2 units per second until 0.95 s has passed, about 1.9 units in total. After that
        // it reports doneOpening.
        if (isOpened && !((timePassed >= 0.95f)) && !(opensDown)) {
            timePassed += UnityEngine.Time.deltaTime * 1;
            transform.Translate(0, 2f * UnityEngine.Time.deltaTime * 1, 0);
        } else {
            if (isOpened && !((timePassed < 0.95f))) {
                doneOpening = true;
            }
        }
        // Downward variant with a slightly longer 0.98 s window, about 1.96 units.
        if (isOpened && !((timePassed >= 0.98f)) && opensDown) {
            timePassed += UnityEngine.Time.deltaTime * 1;
            transform.Translate(0, -2f * UnityEngine.Time.deltaTime * 1, 0);
        } else {
            if (isOpened && !((timePassed < 0.98f))) {
                doneOpening = true;
            }
        }
        // Called every frame, but it returns at once unless this is an elevator.
        ManageElevator();
        // Moves at 1 unit per second for 1.9 s. That covers about the same 1.9 units as the fast
        // path, taking twice as long.
        if (isOpenedSlow && !((timePassed >= 1.9f))) {
            timePassed += UnityEngine.Time.deltaTime * 1;
            transform.Translate(0, (opensDown ? -1 : 1) * UnityEngine.Time.deltaTime * 1, 0);
        } else {
            if (isOpened && !((timePassed < 1.9f))) {
                doneOpening = true;
            }
        }
        // ToggleDoor sets usesButton on non-elevator doors, so the door opens on the next Update
        // after a switch press.
        if (usesButton && !(alreadyDone)) {
            isOpened = true;
            if (!(elevator)) {
                PlayAudio();
            } else {
                // Elevators loop the opening clip as a running sound, started only if nothing is
                // playing yet. The check below stops it when the trip ends.
                if (!(audioSource.isPlaying)) {
                    audioSource.clip = doorOpened;
                    audioSource.loop = true;
                    audioSource.Play();
                }
            }
            alreadyDone = true;
        }
        if (elevator && !(timePassed < elevatorHeightAmount)) {
            audioSource.Stop();
        }
    }

    /// <summary>
    /// Called by SCRIPT_DOOR_SWITCH.OpenDoor. A non-elevator door only arms the button path. An
    /// elevator starts a new trip straight away from timePassed 0.
    /// </summary>
    public virtual void ToggleDoor(SCRIPT_DOOR_SWITCH doorSwitch) {
        if (elevator) {
            timePassed = 0;
            isOpened = true;
            // Flipped rather than set, so the button block in Update sees it only on alternate
            // presses while alreadyDone is still false.
            usesButton = !(usesButton);
            lastUsedSwitch = doorSwitch;
        } else {
            usesButton = true;
        }
    }


    /// <summary>
    /// Moves the elevator 2 units per second in the current direction until elevatorHeightAmount
    /// seconds have passed. It then reverses opensDown and stops, so the next toggle sends it back.
    /// </summary>
    public virtual void ManageElevator() {
        if (!(elevator)) {
            return;
        }
        if (opensDown) {
            if (isOpened && !((timePassed >= elevatorHeightAmount))) {
                timePassed += UnityEngine.Time.deltaTime * 1;
                transform.Translate(0, -2f * UnityEngine.Time.deltaTime * 1, 0);
            }
            if (isOpened && !((timePassed < elevatorHeightAmount))) {
                opensDown = false;
                isOpened = false;
                // Frees the switch that started this trip, so the player can call the elevator
                // again.
                if ((lastUsedSwitch != null)) {
                    lastUsedSwitch.ResetState();
                }
            }
        } else {
            if (isOpened && !((timePassed >= elevatorHeightAmount))) {
                timePassed += UnityEngine.Time.deltaTime * 1;
                transform.Translate(0, 2f * UnityEngine.Time.deltaTime * 1, 0);
            }
            if (isOpened && !((timePassed < elevatorHeightAmount))) {
                // Top reached: the next trip goes down.
                opensDown = true;
                isOpened = false;
                if ((lastUsedSwitch != null)) {
                    lastUsedSwitch.ResetState();
                }
            }
        }
    }

    /// <summary>
    /// Trigger-type doors open as soon as the Player tag enters the volume. No key or input is
    /// needed.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider col) {
        if (col.gameObject.tag == "Player" && usesTrigger && !(alreadyDone)) {
            isOpened = true;
            PlayAudio();
            alreadyDone = true;
        }
    }

    /// <summary>
    /// The player must stand inside the volume and press Use. Each door-type flag is checked
    /// separately, so a door with several flags runs each matching branch.
    /// </summary>
    public virtual void OnTriggerStay(UnityEngine.Collider col) {
        if (col.gameObject.tag == "Player" && !(alreadyDone)) {
            if (hardInput.GetKeyDown("Use")) {
                if (isSlowDoor) {
                    col.SendMessage("DoorOpened", UnityEngine.SendMessageOptions.DontRequireReceiver);
                    isOpenedSlow = true;
                    PlayAudio();
                    alreadyDone = true;
                }
                if (isDoorWithoutAKey) {
                    col.SendMessage("DoorOpened", UnityEngine.SendMessageOptions.DontRequireReceiver);
                    isOpened = true;
                    PlayAudio();
                    alreadyDone = true;
                }
                if (isBlueDoor) {
                    if (SCRIPT_PLAYER_SYSTEM.hasBlueKey) {
                        col.SendMessage("DoorOpened", UnityEngine.SendMessageOptions.DontRequireReceiver);
                        isOpened = true;
                        PlayAudio();
                        alreadyDone = true;
                    } else {
                        // No key: plays the locked clip and tells the player which key is missing,
                        // as 0 for blue, 1 for red, 2 for yellow.
                        PlayAudioLocked();
                        col.SendMessage("DoorLocked", 0, UnityEngine.SendMessageOptions.DontRequireReceiver);
                    }
                }
                if (isRedDoor) {
                    if (SCRIPT_PLAYER_SYSTEM.hasRedKey) {
                        col.SendMessage("DoorOpened", UnityEngine.SendMessageOptions.DontRequireReceiver);
                        isOpened = true;
                        PlayAudio();
                        alreadyDone = true;
                    } else {
                        PlayAudioLocked();
                        col.SendMessage("DoorLocked", 1, UnityEngine.SendMessageOptions.DontRequireReceiver);
                    }
                }
                if (isYellowDoor) {
                    if (SCRIPT_PLAYER_SYSTEM.hasYellowKey) {
                        col.SendMessage("DoorOpened", UnityEngine.SendMessageOptions.DontRequireReceiver);
                        isOpened = true;
                        PlayAudio();
                        alreadyDone = true;
                    } else {
                        PlayAudioLocked();
                        col.SendMessage("DoorLocked", 2, UnityEngine.SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    /// <summary>
    /// One-shot, so it overlaps with any looping elevator sound instead of replacing it.
    /// </summary>
    public virtual void PlayAudio() {
        audioSource.PlayOneShot(doorOpened);
    }

    /// <summary>
    /// Plays the doorClosed clip as the locked-door feedback sound.
    /// </summary>
    public virtual void PlayAudioLocked() {
        audioSource.PlayOneShot(doorClosed);
    }
}
