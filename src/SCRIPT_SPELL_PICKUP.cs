/*
 * A spell pickup in the world: it removes itself at load if the saved prefs mark its spell as
 * available. Otherwise a Player touching it receives spellName as a message, and the pickup is
 * destroyed.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_SPELL_PICKUP : MonoBehaviour
{
	public	string	spellName;
	
	void Awake ()
	{
		// For example "FooPickup" checks the key "AvailableFoo", with 0 used when the key is not
		// set.
		var id = spellName.Replace ("Pickup", "");
		if (FileBasedPrefs.GetInt ("Available" + id, 0) == 1)
			Destroy (gameObject);
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			col.SendMessage (spellName, SendMessageOptions.DontRequireReceiver);

			Destroy (gameObject);
		}
	}
}
