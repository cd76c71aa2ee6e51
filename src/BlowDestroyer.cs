/*
 * Optionally plays the death sound when it starts, then deactivates its own object two seconds
 * later instead of destroying it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlowDestroyer : MonoBehaviour
{
    public AudioSource SoundDieAI;
    public bool permissionSoundAIDie = false;

    void Start()
    {
        StartCoroutine(Destroyer());
    }

    IEnumerator Destroyer()
    {
        if(permissionSoundAIDie) SoundDieAI.Play();
        yield return new WaitForSeconds(2);
        gameObject.SetActive(false);
    }
}
