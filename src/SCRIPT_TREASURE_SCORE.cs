/*
 * A treasure pickup. Unless it is big treasure, it picks a random sprite at Start and sets isGem
 * or isMoney from that sprite's slot. When the Player touches it, the pickup sends ApplyScore with
 * scoreValue and PickupTreasure with 1 for gems, or 0 for money and big treasure. It then destroys
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_TREASURE_SCORE : MonoBehaviour
{  
    public int scoreValue = 300;
    public SpriteRenderer spriteRenderer;
    public Sprite[] treasure;
    public Sprite randomTreasure;
    public bool isBigTreasure;
    public bool isMoney;
    public bool isGem;
    
    public virtual void Start()
    {
        if(!isBigTreasure)
        {
            // Only arrays of exactly 5 or 7 sprites are handled. Any other length leaves the
            // sprite as set and both flags false, so a small treasure then gives nothing on touch.
            if(treasure.Length == 5)
            {
                randomTreasure = treasure[UnityEngine.Random.Range(0, treasure.Length)];
                spriteRenderer.sprite = randomTreasure;            
                // Sprites are compared by reference against each slot: slots 0 to 2 are gems and 3
                // to 4 money. For example, Range(0, 5) returning 4 sets isMoney.
                if(randomTreasure == treasure[0]) isGem = true;
                if(randomTreasure == treasure[1]) isGem = true;
                if(randomTreasure == treasure[2]) isGem = true;
                if(randomTreasure == treasure[3]) isMoney = true;
                if(randomTreasure == treasure[4]) isMoney = true;
            }

            if(treasure.Length == 7)
            {
                randomTreasure = treasure[UnityEngine.Random.Range(0, treasure.Length)];
                spriteRenderer.sprite = randomTreasure;            
                if(randomTreasure == treasure[0]) isGem = true;
                if(randomTreasure == treasure[1]) isGem = true;
                if(randomTreasure == treasure[2]) isGem = true;
                if(randomTreasure == treasure[3]) isMoney = true;
                if(randomTreasure == treasure[4]) isMoney = true;
                // The 7-sprite set adds slot 5 as a gem and slot 6 as money.
                if(randomTreasure == treasure[5]) isGem = true;
                if(randomTreasure == treasure[6]) isMoney = true;
            }
        }
    }
    
    public virtual void OnTriggerEnter( Collider col )
    {
        if(col.gameObject.tag == "Player")
        {
            // Big treasure skips the random choice in Start and reports type 0, the same as money.
            if(isBigTreasure)
            {
                col.SendMessage("ApplyScore", scoreValue);
                col.SendMessage("PickupTreasure", 0);
                Destroy(gameObject);
            }

            if(isMoney)
            {
                col.SendMessage("ApplyScore", scoreValue);
                col.SendMessage("PickupTreasure", 0);
                Destroy(gameObject);
            }

            if(isGem)
            {
                col.SendMessage("ApplyScore", scoreValue);
                col.SendMessage("PickupTreasure", 1);
                Destroy(gameObject);
            }
        }
    }
}
