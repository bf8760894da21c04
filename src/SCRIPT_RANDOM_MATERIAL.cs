/*
 * At start, sets the material's main texture to an entry of sprites picked at random; sprites must
 * not be empty.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_RANDOM_MATERIAL : MonoBehaviour
{
    public Texture2D[] sprites;
    public Material material;
    public virtual void Start()
    {
        Texture2D texture2D = this.sprites[UnityEngine.Random.Range(0, ((Array) this.sprites).Length)];
        this.material.mainTexture = (Texture) texture2D;
    }

    public virtual void Main()
    {
    }
}
