using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class SCRIPT_START_LEVEL : MonoBehaviour 
	{
	public string levelName;
 	public GameObject spriteObject;
 	/// <summary>
 	/// The exact "Player" tag is required; any other collider entering the trigger is ignored.
 	/// </summary>
 	public virtual void  OnTriggerEnter ( Collider col  ){
 		if(col.gameObject.tag=="Player"){
 			//Save the state of the player before loading next level.
 			col.GetComponent<SCRIPT_PLAYER_SYSTEM>().SavePrefs();
			// Loads directly, without the loading screen and without setting CurrentLevel.
			SceneManager.LoadScene(levelName);
 		}
 	 	}
	}
