/*
 * Plays landing sounds when a shell particle hits an object tagged Map or Snow. The first three
 * such hits play audioClip entries 0, 1 and 2 in turn, each at a random pitch from 0.9 to 1.1, and
 * later hits are silent.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_SHELL_SOUND : MonoBehaviour
{
    public AudioClip[] audioClip;
    public AudioSource audioSource;
    public int timesHit;
    public SCRIPT_SHELL_SOUND()
    {
    }

    public virtual void OnParticleCollision(GameObject other)
    {
        // The audio source is moved here before the tag check, so it moves even on hits that play
        // nothing.
        this.audioSource.transform.position = this.transform.position;
        if (other.tag == "Map" || other.tag == "Snow")
            HitParticle();
    }

    public virtual void HitParticle()
    {
        ++this.timesHit;
        if (this.timesHit == 1)
        {
            this.audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            this.audioSource.PlayOneShot(this.audioClip[0]);
        }
        if (this.timesHit == 2)
        {
            this.audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            this.audioSource.PlayOneShot(this.audioClip[1]);
        }
        if (this.timesHit != 3)
            return;
        this.audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        this.audioSource.PlayOneShot(this.audioClip[2]);
    }

    public virtual void Main()
    {
    }
}
