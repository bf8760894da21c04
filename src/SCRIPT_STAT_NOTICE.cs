/*
 * Shows this object's Image only while the linked player has unspent stat points.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_STAT_NOTICE : MonoBehaviour
	{
	public SCRIPT_PLAYER_SYSTEM playerScript;
	
    public void Update()
		{
		if(playerScript.statPoints>0) GetComponent<Image>().enabled = true;
        if(playerScript.statPoints==0) GetComponent<Image>().enabled = false;
		}
}
