/*
 * Holds one monster's sprite sequences for the credits screen and plays each one as a coroutine
 * that swaps the Image sprite every 0.06 seconds. Each routine waits before every frame, so a
 * sequence of n sprites takes n × 0.06 s and its first frame appears after one delay. The last
 * sprite stays shown when a routine ends. playIdle also sets the name label from localized text
 * and plays any init frames before the idle ones.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_CREDITS_MONSTER : MonoBehaviour
{
    public Sprite[] attackSprites;
    public Sprite[] deathSprites;
    public Sprite[] idleSprites;
    [Header("Monster")]
    public Image image;
    public Sprite[] initSprites;
    public Text lblName;
    public string monsterName;
    public Sprite[] moveSprites;

    public virtual IEnumerator playAttack()
    {
        for (int i = 0; i < this.attackSprites.Length; i++)
        {
            yield return new WaitForSeconds(0.06f);
            this.image.sprite = this.attackSprites[i];
        }
    }

    public virtual IEnumerator playDeath()
    {
        for (int i = 0; i < this.deathSprites.Length; i++)
        {
            yield return new WaitForSeconds(0.06f);
            this.image.sprite = this.deathSprites[i];
        }
    }

    public virtual IEnumerator playIdle()
    {
        this.lblName.text = LocalizationText.GetText(this.monsterName);
        // With no init sprites, the idle frames start straight after the label is set.
        if (this.initSprites.Length > 0)
        {
            for (int i = 0; i < this.initSprites.Length; i++)
            {
                yield return new WaitForSeconds(0.06f);
                this.image.sprite = this.initSprites[i];
            }
        }
        for (int j = 0; j < this.idleSprites.Length; j++)
        {
            yield return new WaitForSeconds(0.06f);
            this.image.sprite = this.idleSprites[j];
        }
    }

    public virtual IEnumerator playMove()
    {
        for (int i = 0; i < this.moveSprites.Length; i++)
        {
            yield return new WaitForSeconds(0.06f);
            this.image.sprite = this.moveSprites[i];
        }
    }

    public virtual void Main()
    {
    }
}
