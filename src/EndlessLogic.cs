/*
 * Runs endless mode as a loop of waves. Init opens a short pause, Update counts it down on screen
 * and then calls startWave, and spawnMonsters fills monsterList with one monster every two
 * seconds. While neither spawning nor a pause is active, Update polls checkIfWaveCompleted, and
 * once every listed monster is dead or destroyed, endWave reopens the pause and later destroys the
 * wave's objects. The spawning, betweenWaves and allKilled flags keep these stages from
 * overlapping, and Update refreshes the wave, monsters-left and score labels every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class EndlessLogic : MonoBehaviour {

	public int wave;
	public int monstersToKill;
	public int monstersLeft;
	public int upgradePoints;
	public bool allKilled;
	public float currentPauseTimer;
	public float timeBetweenWaves = 30;
	public bool betweenWaves;
	public bool spawning = false;

	public SCRIPT_BARREL[] barrels;
	public SCRIPT_BARREL_EXPLOSIVE[] barrelsExplosive;
	public Transform[] spawners;
	public GameObject[] monsters_level_1;
	public GameObject[] monsters_level_2;
	public GameObject[] monsters_level_3;
	public GameObject[] monsters_level_4;

	public List<GameObject> monsterList = new List<GameObject>();

	public Text waveUI;
	public Text leftMonstersUI;
	public Text scoreUI;
	public Text timeBetweenWavesUI;
	public SCRIPT_MANAGER_MUSIC musicManager;
	public AudioClip music_endless_medieval;
	public string music_endless_medieval_trackname = 
		"Medieval Outtake - Mercy";


	public Transform player;
	
	public void Init () {
		wave = 0;
		// The first pause is 5 seconds; startWave sets 30 for every later pause.
		timeBetweenWaves = 5;
		StartCoroutine(endWave());
		musicManager = (SCRIPT_MANAGER_MUSIC)GameObject.Find ("AUDIO_MUSIC")
			.GetComponent(typeof(SCRIPT_MANAGER_MUSIC));
		musicManager.SetMusicBetweenWaves(music_endless_medieval, 
		                            music_endless_medieval_trackname);
		musicManager.endlessLogic = this;
		player = GameObject.FindGameObjectWithTag("Player").transform;

		// score is static, so it carries over between runs unless it is reset here.
		SCRIPT_PLAYER_SYSTEM.score = 0;
	}

	public void Update () {
		if (!player || !player.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))) return; // check if the player is defeated

		if (!waveUI) waveUI = 
				((SCRIPT_PLAYER_SYSTEM)player.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)))
					.waveUI;
		if (!leftMonstersUI) leftMonstersUI = 
				((SCRIPT_PLAYER_SYSTEM)player.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)))
					.monstersLeftUI;
		if (!scoreUI) scoreUI = 
				((SCRIPT_PLAYER_SYSTEM)player.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)))
					.scoreUI;
		if (!timeBetweenWavesUI) timeBetweenWavesUI = 
				((SCRIPT_PLAYER_SYSTEM)player.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)))
					.timeBetweenWavesUI;

		// Completion is checked only after spawning ends, so killing a wave's early monsters
		// cannot finish it while the rest are still due.
		if (!spawning && (!betweenWaves && !allKilled))
			checkIfWaveCompleted();

		// The start check runs before the increment, so a wave begins on the frame after the timer
		// reaches the limit. The label shows whole seconds left: for example, 30 - 12.4 prints as
		// 18.
		if (betweenWaves && currentPauseTimer >= timeBetweenWaves)
		{
			startWave();
			currentPauseTimer = 0;
			timeBetweenWavesUI.text = "";
		}

		if (betweenWaves && !(currentPauseTimer >= timeBetweenWaves))
		{
			currentPauseTimer += Time.deltaTime * 1;
			timeBetweenWavesUI.text = "" + 
				(timeBetweenWaves - currentPauseTimer).ToString("0");
		}

		countLeftMonsters();

		/* UI */
		waveUI.text = LocalizationText.GetText("lblWave") + " " + wave;
		leftMonstersUI.text = LocalizationText.GetText("lblMonstersLeft") + " " 
			+ monstersLeft;
		scoreUI.text = LocalizationText.GetText("lblCurrentScore") + " " 
			+ SCRIPT_PLAYER_SYSTEM.score;
	}

	public void checkIfWaveCompleted () {
		// Starts by assuming all are dead and clears allKilled on the first living SCRIPT_ENEMY or
		// SCRIPT_ENEMY_GHOUL, so entries with neither component never block completion. An empty
		// list never completes a wave.
		if (monsterList != null && monsterList.Count > 0)
		{
			allKilled = true;
			for (int j = 0; j < monsterList.Count; j++)
			{
				// A destroyed entry (a monster whose death removes it) counts as dead.
				if (!monsterList[j])
					continue;

				if (((GameObject)monsterList[j]).GetComponent(typeof(SCRIPT_ENEMY)) != null)
				{
					if (!((SCRIPT_ENEMY)((GameObject)monsterList[j]).GetComponent(typeof(SCRIPT_ENEMY))).dead)
						allKilled = false;

				}
				else if (((GameObject)monsterList[j]).GetComponent(typeof(SCRIPT_ENEMY_GHOUL)) != null)
				{
					if (!((SCRIPT_ENEMY_GHOUL)((GameObject)monsterList[j]).GetComponent(typeof(SCRIPT_ENEMY_GHOUL))).dead)
						allKilled = false;
				}
			}
			// endWave sets betweenWaves before its first yield, so this check does not repeat on
			// the next frame.
			if (allKilled) StartCoroutine(endWave());
		}
	}

	/// <summary>
	/// Counts down from the wave's full size, so monsters not yet spawned count as left. With 22 to
	/// kill, 10 spawned and 3 of those dead or destroyed, monstersLeft is 19.
	/// </summary>
	public void countLeftMonsters () {
		// clearing the original value - killing the monster during spawn
		// causes wrong counting
		int monstersLeft1 = monstersToKill;
		for (int j = 0; j < monsterList.Count; j++)
		{
			if (monsterList[j] != null)
			{
				if (monsterList[j].GetComponent(typeof(SCRIPT_ENEMY)) != null)
				{
					if (((SCRIPT_ENEMY)monsterList[j].GetComponent(typeof(SCRIPT_ENEMY))).dead)
						monstersLeft1--;
				}
				else if (monsterList[j].GetComponent(typeof(SCRIPT_ENEMY_GHOUL)) != null)
				{
					if (((SCRIPT_ENEMY_GHOUL)monsterList[j].GetComponent(typeof(SCRIPT_ENEMY_GHOUL))).dead)
						monstersLeft1--;
				}

			}
			// A destroyed entry (a monster whose death removes it) counts as dead.
			else
				monstersLeft1--;
		}

		monstersLeft = monstersLeft1;
	}

	public void cleanup() {
		for (int j = 0; j < monsterList.Count; j++)
		{
			Destroy(monsterList[j]);
		}
	}

	public IEnumerator endWave () {
		betweenWaves = true;
		yield return new WaitForSeconds(3);
		cleanup();
	}

	public void startWave ()
	{
		ResetBarrels();
		timeBetweenWaves = 30;
		betweenWaves = false;
		wave++;
		// StartCoroutine runs spawnMonsters up to its first yield at once, so spawning is already
		// true when Update next checks for completion.
		StartCoroutine(spawnMonsters());
		allKilled = false;
	}

	public void ResetBarrels() {
		for (int i = 0; i < barrels.Length; i++) {
			barrels[i].ResetBarrel();
		}
		for (int i = 0; i < barrelsExplosive.Length; i++) {
			barrelsExplosive[i].ResetBarrel();
		}
	}

	public IEnumerator spawnMonsters () {
		// Wave 1 needs 22 kills and wave 10 needs 40. With a 2 second wait after each spawn,
		// spawning stays true for 2 seconds per monster, which is 44 seconds in wave 1.
		monstersToKill = 20 + wave * 2;

		float spawnDelay = 2;
		monsterList = new List<GameObject>();
		spawning = true;

		for (int i = 0; i < monstersToKill; i++)
		{
			// Random.Range with int bounds excludes the upper one, so every index is valid while
			// spawners is non-empty.
			Transform spawner = spawners[(int)Random.Range(0, spawners.Length)];
			GameObject monster = null;

			// Waves 2-3 use level 2 monsters, 4-6 level 3, later ones level 4.
			if (wave <= 1) {
				monster = (GameObject)Instantiate(
					monsters_level_1[(int)Random.Range(0, monsters_level_1.Length)], spawner.position, spawner.rotation);
			} else if (wave <= 3) {
				monster = (GameObject)Instantiate(
					monsters_level_2[(int)Random.Range(0, monsters_level_2.Length)], spawner.position, spawner.rotation);
			}else if (wave <= 6) {
				monster = (GameObject)Instantiate(
					monsters_level_3[(int)Random.Range(0, monsters_level_3.Length)], spawner.position, spawner.rotation);
			}else if (wave > 6) {
				monster = (GameObject)Instantiate(
					monsters_level_4[(int)Random.Range(0, monsters_level_4.Length)], spawner.position, spawner.rotation);
			} else {
				monster = (GameObject)Instantiate(
					monsters_level_1[(int)Random.Range(0, monsters_level_1.Length)], spawner.position, spawner.rotation);
			}
			monsterList.Insert(i, monster);


			yield return new WaitForSeconds(spawnDelay);
		}
		spawning = false;
	}
}
