/*
 * Destroys its object four seconds after it is first seen without a parent; alreadyDone stops
 * later frames from starting another countdown.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SCRIPT_PARTICLE_STOP : MonoBehaviour {
    private bool alreadyDone = false;
    public void Update () {
        if (transform.parent==null && alreadyDone==false) {
            StartCoroutine(AutoDestruct());
            alreadyDone = true;
        }
    }
    public IEnumerator AutoDestruct () {
        yield return new WaitForSeconds(4);
        Destroy(gameObject);
    }
}
