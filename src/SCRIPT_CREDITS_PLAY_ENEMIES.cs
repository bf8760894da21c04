/*
 * Runs a credits sequence on start, going through the enemies in array order. For each one it
 * awaits the idle, three move, attack, three move and death animations in turn, then pauses 0.5 s
 * before the next.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SCRIPT_CREDITS_PLAY_ENEMIES : MonoBehaviour
{
    public SCRIPT_CREDITS_MONSTER[] enemies;

    public virtual IEnumerator Start()
    {
        for (int i = 0; i < this.enemies.Length; i++)
        {
            // Yielding the started coroutine makes this one wait until that animation ends, so
            // steps never overlap.
            yield return this.StartCoroutine(this.enemies[i].playIdle());
            yield return this.StartCoroutine(this.enemies[i].playMove());
            yield return this.StartCoroutine(this.enemies[i].playMove());
            yield return this.StartCoroutine(this.enemies[i].playMove());
            yield return this.StartCoroutine(this.enemies[i].playAttack());
            yield return this.StartCoroutine(this.enemies[i].playMove());
            yield return this.StartCoroutine(this.enemies[i].playMove());
            yield return this.StartCoroutine(this.enemies[i].playMove());
            yield return this.StartCoroutine(this.enemies[i].playDeath());
            yield return new WaitForSeconds(0.5f);
        }
    }

    public virtual void Main()
    {
    }
}
