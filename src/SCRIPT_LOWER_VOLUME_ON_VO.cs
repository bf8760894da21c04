/*
 * A script with no behaviour beyond an empty Main method.
 */
using System;

[Serializable]
public class SCRIPT_LOWER_VOLUME_ON_VO : UnityEngine.MonoBehaviour
{
	public virtual void Main()
	{
	}
}
