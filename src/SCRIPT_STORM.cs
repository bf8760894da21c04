/*
 * Runs a storm area that tracks enemy-tagged colliders inside its trigger and strikes random ones
 * with lightning at intervals until its lifetime runs out. Update raises the shared timer and
 * counts lifetime down, destroying the object at zero. OnTriggerStay checks the timer and calls
 * attack once it passes MAX_TIMER. Enter and Stay add colliders to triggerList, and Exit removes
 * them. setProperties can replace damage, lifetime and bolt count after spawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SCRIPT_STORM : MonoBehaviour
{
    public float damage = 10;
    public LineRenderer[] lightning;
    public SCRIPT_RAIL_DECREASE[] lightningFlash;
    public GameObject sparks;
    public AudioSource audioSource;
    public AudioClip[] audioThunder;
    public int maxLightning = 1;
    public float lifetime = 10.0f;
    /// <summary>
    /// Awake replaces this default with MAX_TIMER, so the first strike can come as soon as any time
    /// has passed, not after a full interval.
    /// </summary>
    public float timer = 1;
    public float MAX_TIMER = 0.3f;
    /// <summary>
    /// Colliders eligible for a strike; attack also prunes entries that are null or whose
    /// NavMeshAgent is disabled.
    /// </summary>
    public List<Collider> triggerList = new List<Collider>();
    public SCRIPT_BLOOD_MANAGER bloodManager;

    public virtual void setProperties( float stormDuration, float stormDamage, int maxParallelBolts )
    {
        damage = stormDamage;
        lifetime = stormDuration;
        maxLightning = maxParallelBolts;
    }

    public virtual void Awake()
    {
        timer = MAX_TIMER;
        bloodManager = (SCRIPT_BLOOD_MANAGER) GameObject.Find("BLOODMANAGER").GetComponent(typeof(SCRIPT_BLOOD_MANAGER));
    }

    public virtual void Update()
    {
        // Counts up here and is reset to 0 by OnTriggerStay after each strike, so with MAX_TIMER
        // 0.3 strikes come roughly every 0.3 seconds while enemies stay inside.
        timer += Time.deltaTime * 1.0f;
        lifetime -= Time.deltaTime * 1.0f;
        if(lifetime <= 0)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void OnTriggerEnter( Collider col )
    {
        if(!triggerList.Contains(col) && col.gameObject.tag.Contains("Enemy"))   
        {
           triggerList.Add(col);
        }
    }

   public virtual void OnTriggerExit( Collider col )
   {  
       if(triggerList.Contains (col) ) 
       {
           triggerList.Remove(col);
       }
   }

   public virtual void OnTriggerStay( Collider col )
   {
        // The Contains check keeps one entry per collider, and the tag test is a substring match,
        // so any tag containing "Enemy" qualifies.
        if(!triggerList.Contains(col) && col.gameObject.tag.Contains("Enemy"))   
        {
           triggerList.Add(col);
        }
        // OnTriggerStay runs once per overlapping collider. Resetting timer on the first call
        // stops the other calls in that step from striking again.
        if(timer > MAX_TIMER)
        {
            timer = 0;
            if(triggerList.Count > 0)
            {
                attack();
            }
        }
        if(timer < 0)
        {
            timer = MAX_TIMER;
        }
   }

   public virtual void attack()
   {
        // Each pass picks any listed collider, so with maxLightning 3 and two enemies one enemy
        // can be hit twice; bolt i uses lightning[i] and lightningFlash[i], so both arrays need
        // maxLightning entries.
        for(int i = 0; i < maxLightning; i++)
        {
            // Removing an entry inside the loop shrinks the list; once it is empty the strike
            // ends.
            if(triggerList.Count == 0)
            {
                break;
            }
            int j = UnityEngine.Random.Range(0, triggerList.Count);
            if(triggerList[j] != null) 
            {
                // A disabled agent removes the collider but still uses up this pass, so fewer
                // bolts fire in that strike.
                if(((UnityEngine.AI.NavMeshAgent) triggerList[j].GetComponent(typeof(UnityEngine.AI.NavMeshAgent))).enabled) 
                {
                    triggerList[j].SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                    bloodManager.InstantiateBloodVector(triggerList[j], triggerList[j].transform, false);
                    Instantiate(sparks, triggerList[j].transform.position, triggerList[j].transform.rotation);
                    // The bolt line runs from the storm's own position to the target.
                    lightning[i].SetPosition(0, transform.position);
                    lightning[i].SetPosition(1, triggerList[j].transform.position);
                    lightningFlash[i].PlayRail();
                    audioSource.PlayOneShot(audioThunder[UnityEngine.Random.Range(0, audioThunder.Length)]);
                }
                else 
                {
                    triggerList.Remove(triggerList[j]);
                }
            }
            else 
            {
                // Null entries for destroyed colliders are removed here, and the pass is used up.
                triggerList.Remove(triggerList[j]);
            } 
        }  
    }
}
