using System;
using UnityEngine;

[Serializable]
public class SCRIPT_SPELLBOOK : MonoBehaviour
{
	// While the spellbook's insta-gib mode is on, every normal death gibs. Nothing turns it on yet.
	public static bool instaGibActive;
}
