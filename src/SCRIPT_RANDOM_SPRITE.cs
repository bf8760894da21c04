/*
 * At start, shows a random entry of sprites on this object's SpriteRenderer; the exclusive upper
 * bound lets any index be picked.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_RANDOM_SPRITE : MonoBehaviour
{
    public Sprite[] sprites;
    public virtual void Start()
    {
        Sprite sprite = this.sprites[UnityEngine.Random.Range(0, ((Array) this.sprites).Length)];
        ((SpriteRenderer) this.GetComponent(typeof (SpriteRenderer))).sprite = sprite;
    }

    public virtual void Main()
    {
    }
}
