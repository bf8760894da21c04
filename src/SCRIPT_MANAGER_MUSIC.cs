/*
 * Chooses background music for the current scene or game state, plays it through one AudioSource,
 * and shows the current track's title on a UI label. selectTrack compares the active scene's name
 * with fixed scene names and assigns a clip and title, but it does not start playback; play starts
 * the source only when it is idle. In endless mode, Update watches endlessLogic.betweenWaves every
 * frame. When a between-waves phase begins, it plays the clip stored by SetMusicBetweenWaves. When
 * the phase ends, it assigns a random medieval clip, and the paused flag makes each switch happen
 * once. The other methods stop or pause the source, or swap in fixed clips for entering a boss
 * map, losing all lives and the intermission.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SCRIPT_MANAGER_MUSIC : MonoBehaviour {

    [Header("AUDIO MIXERS")]
    public int musicValue;
    /// <summary>
    /// The one source every method plays through. Each method that changes music replaces its clip,
    /// so only one track is loaded at a time.
    /// </summary>
    public AudioSource musicSource;
    public AudioMixer musicMixer;
    
    [Header("Music Medieval")]
    public AudioClip music_dungeons_1;
    public AudioClip music_dungeons_2;
    public AudioClip music_sewers_1;
    public AudioClip music_sewers_2;
    public AudioClip music_graveyard_1;
    public AudioClip music_graveyard_2;
    public AudioClip music_graveyard_3;
    public AudioClip music_castle_1;
    public AudioClip music_castle_2;
    public AudioClip music_castle_3;
    public AudioClip music_castle_4;
    public AudioClip music_boss_medieval;

    [Header("Music Antarctica")]
    public AudioClip music_icedeserts_1;
    public AudioClip music_icedeserts_2;
    public AudioClip music_icecaves_1;
    public AudioClip music_icecaves_2;
    public AudioClip music_abandonedbase_1;
    public AudioClip music_abandonedbase_2;
    public AudioClip music_abandonedbase_3;
    public AudioClip music_icelabs_1;
    public AudioClip music_icelabs_2;
    public AudioClip music_icelabs_3;
    public AudioClip music_icelabs_4;
    public AudioClip music_boss_arctic;

    [Header("Music Egypt")]
    public AudioClip music_sanddeserts_1;
    public AudioClip music_sanddeserts_2;
    public AudioClip music_ruins_1;
    public AudioClip music_ruins_2;
    public AudioClip music_temple_1;
    public AudioClip music_temple_2;
    public AudioClip music_temple_3;
    public AudioClip music_treasury_1;
    public AudioClip music_treasury_2;
    public AudioClip music_treasury_3;
    public AudioClip music_treasury_4;
    public AudioClip music_boss_egypt;

    [Header("Music Industrial")]
    public AudioClip music_blocks_1;
    public AudioClip music_blocks_2;
    public AudioClip music_city_1;
    public AudioClip music_city_2;
    public AudioClip music_factory_1;
    public AudioClip music_factory_2;
    public AudioClip music_factory_3;
    public AudioClip music_military_1;
    public AudioClip music_military_2;
    public AudioClip music_military_3;
    public AudioClip music_military_4;
    public AudioClip music_boss_industrial;

    [Header("Music Hell")]
    public AudioClip music_hellcastle_1;
    public AudioClip music_hellcastle_2;
    public AudioClip music_hellbase_1;
    public AudioClip music_hellbase_2;
    public AudioClip music_hellegypt_1;
    public AudioClip music_hellegypt_2;
    public AudioClip music_hellegypt_3;
    public AudioClip music_hellcity_1;
    public AudioClip music_hellcity_2;
    public AudioClip music_hellcity_3;
    public AudioClip music_boss_hell;

    [Header("Music Generic")]
    public AudioClip music_intro;
    public AudioClip music_hub;
    public AudioClip music_entering;
    public AudioClip music_intermission;
    public AudioClip music_nomorelives;

    /// <summary>
    /// Update copies this title into lblCurrentTrack every frame. playEntering and playIntermission
    /// leave it unchanged, so the label keeps showing the previous title while those clips play.
    /// </summary>
    public string currentTrackName;
    /// <summary>
    /// Update writes to this label on every frame before any other check, so it needs to be
    /// assigned whether or not endlessLogic is set.
    /// </summary>
    public Text lblCurrentTrack;

    [Header("Endless")]
    public bool paused;

    /// <summary>
    /// Optional. When it is null, Update only refreshes the label and no endless-mode switching
    /// happens.
    /// </summary>
    public EndlessLogic endlessLogic;
    /// <summary>
    /// Set through SetMusicBetweenWaves and played by playBetweenWaves, together with the title
    /// held in music_endless_trackname.
    /// </summary>
    public AudioClip music_endless;
    public string music_endless_trackname;

    /// <summary>
    /// Only stores the clip and its title. The new values are heard the next time playBetweenWaves
    /// runs, so a call made during a between-waves phase does not change the track already playing.
    /// </summary>
    public virtual void SetMusicBetweenWaves(AudioClip music, string trackname) {
        this.music_endless = music;
        this.music_endless_trackname = trackname;
    }

    /**Update the track name on the music manager*/
    public virtual void Update () {
        // Always true. Comparing betweenWaves with it is the same as testing betweenWaves
        // directly.
        bool betweenwaves = true;
        lblCurrentTrack.text = currentTrackName;
        if (endlessLogic != null) {
            // The between-waves music starts only on the first frame of a phase. For example, if
            // betweenWaves turns true while paused is false, the clip plays and paused becomes
            // true. On later frames this test fails, so Play is not called again and the clip is
            // not restarted every frame.
            if (endlessLogic.betweenWaves == betweenwaves && !paused) { 
                playBetweenWaves();
                paused = true;
            }
            // This is the reverse change. On the first frame where betweenWaves is false while
            // paused is still true, the flag is cleared and a medieval clip is chosen.
            // pickRandomMedievalTrack assigns the clip and title but does not call Play itself.
            if (!endlessLogic.betweenWaves && paused) {
                //--pick a medieval track again
                paused = false;
                pickRandomMedievalTrack();
            }
        }
        
    }

    /**Play the special music between waves in endless mode*/
    public virtual void playBetweenWaves() {
        // Replaces both the clip and the shown title with the values stored by
        // SetMusicBetweenWaves, then calls Play.
        musicSource.clip = music_endless;
        currentTrackName = music_endless_trackname;
        musicSource.Play();
    }

    /**Select a random music track to play in the medieval era*/
    public virtual void pickRandomMedievalTrack() {
        // The integer overload of Random.Range excludes its upper bound, so randomIndex is 0 to
        // 10, which gives eleven equally likely values. The cast to int has no effect. For
        // example, 10 matches none of the tests and reaches the final else, giving music_castle_4.
        int randomIndex = (int) UnityEngine.Random.Range(0,11);
        // Each index uses the same clip and title that selectTrack gives that medieval level, so
        // the label reads the same whether the track was chosen by scene or at random.
        if (randomIndex == 0) {
            musicSource.clip = music_dungeons_1;
            currentTrackName = "Medieval 01 - Oubliette";
        } else if (randomIndex == 1) {
            musicSource.clip = music_dungeons_2;
            currentTrackName = "Medieval 02 - Sable Scabbard";
        } else if (randomIndex == 2) {
            musicSource.clip = music_sewers_1;
            currentTrackName = "Medieval 03 - Portcullis";
        } else if (randomIndex == 3) {
            musicSource.clip = music_sewers_2;
            currentTrackName = "Medieval 04 - Chivalry";
        } else if (randomIndex == 4) {
            musicSource.clip = music_graveyard_1;
            currentTrackName = "Medieval 05 - Ceorl";
        } else if (randomIndex == 5) {
            musicSource.clip = music_graveyard_2;
            currentTrackName = "Medieval 06 - Bastille";
        } else if (randomIndex == 6) {
            musicSource.clip = music_graveyard_3;
            currentTrackName = "Medieval 07 - The Keep";
        } else if (randomIndex == 7) {
            musicSource.clip = music_castle_1;
            currentTrackName = "Medieval 08 - The Bishop";
        } else if (randomIndex == 8) {
            musicSource.clip = music_castle_2;
            currentTrackName = "Medieval 09 - Gatherum";
        } else if (randomIndex == 9) {
            musicSource.clip = music_castle_3;
            currentTrackName = "Medieval 10 - Ascension";
        } else {
            musicSource.clip = music_castle_4;
            currentTrackName = "Medieval 11 - The Chamber";
        }
    }

    /**Select a track based on the selected scene*/
    public virtual void selectTrack() {
        // Each level group is a separate if chain, so the scene name is compared against every
        // chain. Because all the names differ, at most one branch assigns a clip. If no name
        // matches, the clip and title keep their previous values. This method only assigns;
        // playback needs a separate call such as play.
        if (SceneManager.GetActiveScene().name.Equals ("SCENE_INTRO")) {
            musicSource.clip = music_intro;
            currentTrackName = "Track 02 - Uranium";
        }

        //------MEDIEVAL---------
        if (SceneManager.GetActiveScene().name.Equals ("DUNGEONS_LEVEL_1")) {
			musicSource.clip = music_dungeons_1;
			currentTrackName = "Medieval 01 - Oubliette";
		} else if (SceneManager.GetActiveScene().name.Equals ("DUNGEONS_LEVEL_2")) {
			musicSource.clip = music_dungeons_2;
			currentTrackName = "Medieval 02 - Sable Scabbard";
		} else if (SceneManager.GetActiveScene().name.Equals ("DUNGEONS_LEVEL_3")){
			musicSource.clip = music_sewers_1;
			currentTrackName = "Medieval 03 - Portcullis";
		} else if (SceneManager.GetActiveScene().name.Equals ("DUNGEONS_LEVEL_4")) {
			musicSource.clip = music_sewers_2;
			currentTrackName = "Medieval 04 - Chivalry";
		} else if (SceneManager.GetActiveScene().name.Equals ("GRAVEYARD_LEVEL_1")) {
			musicSource.clip = music_graveyard_1;
			currentTrackName = "Medieval 05 - Ceorl";
		} else if (SceneManager.GetActiveScene().name.Equals ("GRAVEYARD_LEVEL_2")) {
			musicSource.clip = music_graveyard_2;
			currentTrackName = "Medieval 06 - Bastille";
		} else if (SceneManager.GetActiveScene().name.Equals ("GRAVEYARD_LEVEL_3")) {
			musicSource.clip = music_graveyard_3;
			currentTrackName = "Medieval 07 - The Keep";
		} else if (SceneManager.GetActiveScene().name.Equals ("CASTLE_LEVEL_1")){
			musicSource.clip = music_castle_1;
			currentTrackName = "Medieval 08 - The Bishop";
		} else if (SceneManager.GetActiveScene().name.Equals ("CASTLE_LEVEL_2")) {
			musicSource.clip = music_castle_2;
			currentTrackName = "Medieval 09 - Gatherum";
		} else if (SceneManager.GetActiveScene().name.Equals ("CASTLE_LEVEL_3")) {
			musicSource.clip = music_castle_3;
			currentTrackName = "Medieval 10 - Ascension";
		} else if (SceneManager.GetActiveScene().name.Equals ("CASTLE_LEVEL_4")) {
			musicSource.clip = music_castle_4;
			currentTrackName = "Medieval 11 - The Chamber";
		} else if(SceneManager.GetActiveScene().name.Equals ("BOSS_MEDIEVAL")) {
			musicSource.clip = music_boss_medieval;
			currentTrackName = "Medieval 12 - Face To Face";
		}

		//------ANTARCTIC---------
		if (SceneManager.GetActiveScene().name.Equals ("ICEDESERTS_LEVEL_1")) {
			musicSource.clip = music_icedeserts_1;
			currentTrackName = "Antarctic 01 - Calm Before The Storm";
		} else if (SceneManager.GetActiveScene().name.Equals ("ICEDESERTS_LEVEL_2")) {
			musicSource.clip = music_icedeserts_2;
			currentTrackName = "Antarctic 02 - Ethereal";
		} else if (SceneManager.GetActiveScene().name.Equals ("ICECAVES_LEVEL_1")){
			musicSource.clip = music_icecaves_1;
			currentTrackName = "Antarctic 03 - Shards";
		} else if (SceneManager.GetActiveScene().name.Equals ("ICECAVES_LEVEL_2")) {
			musicSource.clip = music_icecaves_2;
			currentTrackName = "Antarctic 04 - The Frost";
		} else if (SceneManager.GetActiveScene().name.Equals ("ABANDONEDBASE_LEVEL_1")) {
			musicSource.clip = music_abandonedbase_1;
			currentTrackName = "Antarctic 05 - Erebus";
		} else if (SceneManager.GetActiveScene().name.Equals ("ABANDONEDBASE_LEVEL_2")) {
			musicSource.clip = music_abandonedbase_2;
			currentTrackName = "Antarctic 06 - Absolute Zero";
		} else if (SceneManager.GetActiveScene().name.Equals ("ABANDONEDBASE_LEVEL_3")) {
			musicSource.clip = music_abandonedbase_3;
			currentTrackName = "Antarctic 07 - Polar Winds";
		} else if (SceneManager.GetActiveScene().name.Equals ("ARCTICLABS_LEVEL_1")){
			musicSource.clip = music_icelabs_1;
			currentTrackName = "Antarctic 08 - Sons of Anak";
		} else if (SceneManager.GetActiveScene().name.Equals ("ARCTICLABS_LEVEL_2")) {
			musicSource.clip = music_icelabs_2;
			currentTrackName = "Antarctic 09 - That Thing";
		} else if (SceneManager.GetActiveScene().name.Equals ("ARCTICLABS_LEVEL_3")) {
			musicSource.clip = music_icelabs_3;
			currentTrackName = "Antarctic 10 - Roundabout";
		} else if (SceneManager.GetActiveScene().name.Equals ("ARCTICLABS_LEVEL_4")) {
			musicSource.clip = music_icelabs_4;
			currentTrackName = "Antarctic 11 - Elemental";
		} else if (SceneManager.GetActiveScene().name.Equals("BOSS_ARCTIC")) {
			musicSource.clip = music_boss_arctic;
			currentTrackName = "Antarctic 12 - The End";
		}

		//------EGYPT---------
		if (SceneManager.GetActiveScene().name.Equals ("SANDDESERTS_LEVEL_1")) {
			musicSource.clip = music_sanddeserts_1;
			currentTrackName = "Egypt 01 - The Pharoah";
		} else if (SceneManager.GetActiveScene().name.Equals ("SANDDESERTS_LEVEL_2")) {
			musicSource.clip = music_sanddeserts_2;
			currentTrackName = "Egypt 02 - Montu";
		} else if (SceneManager.GetActiveScene().name.Equals ("RUINS_LEVEL_1")){
			musicSource.clip = music_ruins_1;
			currentTrackName = "Egypt 03 - The Temple";
		} else if (SceneManager.GetActiveScene().name.Equals ("RUINS_LEVEL_2")) {
			musicSource.clip = music_ruins_2;
			currentTrackName = "Egypt 04 - Necropolis";
		} else if (SceneManager.GetActiveScene().name.Equals ("TEMPLE_LEVEL_1")) {
			musicSource.clip = music_temple_1;
			currentTrackName = "Egypt 05 - Sarcophagas";
		} else if (SceneManager.GetActiveScene().name.Equals ("TEMPLE_LEVEL_2")) {
			musicSource.clip = music_temple_2;
			currentTrackName = "Egypt 06 - Amun-Ra";
		} else if (SceneManager.GetActiveScene().name.Equals ("TEMPLE_LEVEL_3")){
			musicSource.clip = music_temple_3;
			currentTrackName = "Egypt 07 - Osiris";
		} else if (SceneManager.GetActiveScene().name.Equals ("TREASURY_LEVEL_1")) {
			musicSource.clip = music_treasury_1;
			currentTrackName = "Egypt 08 - Moon of Wisdom";
		} else if (SceneManager.GetActiveScene().name.Equals ("TREASURY_LEVEL_2")) {
			musicSource.clip = music_treasury_2;
			currentTrackName = "Egypt 09 - The Oracle";
		} else if (SceneManager.GetActiveScene().name.Equals ("TREASURY_LEVEL_3")) {
			musicSource.clip = music_treasury_3;
			currentTrackName = "Egypt 10 - The Feast of Opet";
		} else if (SceneManager.GetActiveScene().name.Equals ("TREASURY_LEVEL_4")) {
			musicSource.clip = music_treasury_4;
			currentTrackName = "Egypt 11 - Guilded Tomb";
		} else if (SceneManager.GetActiveScene().name.Equals("BOSS_EGYPT")) {
			musicSource.clip = music_boss_egypt;
			currentTrackName = "Egypt 12 - Sphinx";
		}

		//------INDUSTRIAL---------
		if (SceneManager.GetActiveScene().name.Equals ("BLOCKS_LEVEL_1")) {
			musicSource.clip = music_blocks_1;
			currentTrackName = "Industrial 01 - Fuse";
		} else if (SceneManager.GetActiveScene().name.Equals ("BLOCKS_LEVEL_2")) {
			musicSource.clip = music_blocks_2;
			currentTrackName = "Industrial 02 - Metallurgy";
		} else if (SceneManager.GetActiveScene().name.Equals ("CITY_LEVEL_1")){
			musicSource.clip = music_city_1;
			currentTrackName = "Industrial 03 - District 7";
		} else if (SceneManager.GetActiveScene().name.Equals ("CITY_LEVEL_2")) {
			musicSource.clip = music_city_2;
			currentTrackName = "Industrial 04 - Blue";
		} else if (SceneManager.GetActiveScene().name.Equals ("FACTORY_LEVEL_1")) {
			musicSource.clip = music_factory_1;
			currentTrackName = "Industrial 05 - Chemical Power";
		} else if (SceneManager.GetActiveScene().name.Equals ("FACTORY_LEVEL_2")) {
			musicSource.clip = music_factory_2;
			currentTrackName = "Industrial 06 - Forge";
		} else if (SceneManager.GetActiveScene().name.Equals ("FACTORY_LEVEL_3")){
			musicSource.clip = music_factory_3;
			currentTrackName = "Industrial 07 - Foundry";
		} else if (SceneManager.GetActiveScene().name.Equals ("MILITARY_LEVEL_1")) {
			musicSource.clip = music_military_1;
			currentTrackName = "Industrial 08 - Toxin II";
		} else if (SceneManager.GetActiveScene().name.Equals ("MILITARY_LEVEL_2")) {
			musicSource.clip = music_military_2;
			currentTrackName = "Industrial 09 - Devastation";
		} else if (SceneManager.GetActiveScene().name.Equals ("MILITARY_LEVEL_3")) {
			musicSource.clip = music_military_3;
			currentTrackName = "Industrial 10 - Gristle";
		} else if (SceneManager.GetActiveScene().name.Equals ("MILITARY_LEVEL_4")) {
			musicSource.clip = music_military_4;
			currentTrackName = "Industrial 11 - Quack";
		} else if (SceneManager.GetActiveScene().name.Equals("BOSS_INDUSTRIAL")) {
			musicSource.clip = music_boss_industrial;
			currentTrackName = "Industrial 12 - The Tank";
		}

		//------------HUB Scene (All That Glitters Is Gold)
		if (SceneManager.GetActiveScene().name.Equals ("SCENE_HUB")) {
			musicSource.clip = music_hub;
			currentTrackName = "HUB -  All That Glitters Is Gold";
		}

		//------HELL---------
		if (SceneManager.GetActiveScene().name.Equals ("HELLCASTLE_LEVEL_1")) {
			musicSource.clip = music_hellcastle_1;
			currentTrackName = "Hell 01 - Mors Mortis Lente";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLCASTLE_LEVEL_2")) {
			musicSource.clip = music_hellcastle_2;
			currentTrackName = "Hell 02 - Infernus";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLBASE_LEVEL_1")){
			musicSource.clip = music_hellbase_1;
			currentTrackName = "Hell 03 - Pit Lord";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLBASE_LEVEL_2")) {
			musicSource.clip = music_hellbase_2;
			currentTrackName = "Hell 04 - War Drum of Many Deaths";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLEGYPT_LEVEL_1")) {
			musicSource.clip = music_hellegypt_1;
			currentTrackName = "Hell 05 - Gravity Well";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLEGYPT_LEVEL_2")) {
			musicSource.clip = music_hellegypt_2;
			currentTrackName = "Hell 06 - Hellfire Cove";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLEGYPT_LEVEL_3")){
			musicSource.clip = music_hellegypt_3;
			currentTrackName = "Hell 07 - Purgatory";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLCITY_LEVEL_1")) {
			musicSource.clip = music_hellcity_1;
			currentTrackName = "Hell 08 - View From Phobos";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLCITY_LEVEL_2")) {
			musicSource.clip = music_hellcity_2;
			currentTrackName = "Hell 09 - Flight From Deimos";
		} else if (SceneManager.GetActiveScene().name.Equals ("HELLCITY_LEVEL_3")) {
			musicSource.clip = music_hellcity_3;
			currentTrackName = "Hell 11 - I am The End";
		} else if (SceneManager.GetActiveScene().name.Equals("BOSS_HELL")) {
			musicSource.clip = music_boss_hell;
			currentTrackName = "Hell 12 - The Judged";
		}

	}

	/**Stop music*/
	public virtual void Stop(){
		// Halts playback. The assigned clip stays on the source, so play can start it again.
		musicSource.Stop();
	}

	/**Pause the music*/
	public virtual void pause(){
		// Pauses the source without touching the clip, the title or the endless-mode paused flag.
		musicSource.Pause();
	}

	/**Start the music*/
	public virtual void play(){
		// Because of the isPlaying check, calling play while music is already running does not
		// restart the current track. This makes it safe to call right after selectTrack without
		// causing a second start.
		if (!musicSource.isPlaying) {
			musicSource.Play ();
		}
	}

	/** Decided to have special music when entering a boss map*/
	public virtual void playEntering(){
		// Switches clip and plays at once, but currentTrackName is not updated, so the label still
		// shows the title of the track that played before.
		musicSource.clip = music_entering;
		musicSource.Play();
	}

	/** Load the track for you lost all your lives*/
	public virtual void playNoMoreLives(){
		// This is the only direct-play method that also sets a title, so the label changes to
		// match the game-over clip.
		musicSource.clip = music_nomorelives;
		currentTrackName = "Track 05 - The Warlock is Dead";
		musicSource.Play();
	}

	/** A program was made to interact with this script to temporarily
	 * switch to a more peaceful track while the user is choosing between retrying
	 * the level ok LOADING the main menu.
	*/
	public virtual void playIntermission(){
		// Like playEntering, this leaves currentTrackName unchanged, so the label keeps the
		// previous title during the intermission.
		musicSource.clip = music_intermission;
		musicSource.Play();
	}

	/** Show the track name on the Music Manager GUI*/
	public virtual string getCurrentTrackName(){
		// Returns the same string that Update copies into lblCurrentTrack. It reflects the last
		// method that set a title, not necessarily the clip now on the source.
		return currentTrackName;
	}
}
