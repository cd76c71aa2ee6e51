/*
 * Destroys its own GameObject one second after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScoreDestroy : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        StartCoroutine(waitTillDestroy());
    }

    IEnumerator waitTillDestroy()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
    }
}
