/*
 * Each frame, reads the stored "SinsEarsed" integer and shows it as a percentage in a TextMesh.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_HUB : MonoBehaviour
{
	public virtual void Update()
	{
		completitionValue = FileBasedPrefs.GetInt("SinsEarsed");
		completition.text = String.Empty + completitionValue + "%";
	}
	
	public virtual void Main()
	{
	}
	
	public TextMesh completition;
	
	public int completitionValue;
}
