/*
 * Assigns one randomly chosen texture from the array to this object's material when it wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class GetRandomTexture : MonoBehaviour
{
    public Texture[] textures;
    public float rndNr;

    public virtual void Awake()
    {
        // Ceiling minus one maps the random value to an index: with 3 textures, 0.5 gives
        // ceil(1.5)=2, index 1.
        rndNr = Mathf.Ceil(UnityEngine.Random.value * textures.Length);
        rndNr -= 1;
        GetComponent<Renderer>().material.mainTexture = textures[(int) rndNr];
    }

    public virtual void Update()
    {
    }
}
