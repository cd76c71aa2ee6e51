/*
 * Runs the base-defence bonus. When the shared pickup event reports Base_Defense, it reactivates
 * every wall in the static baseTexture list and this object's children, then makes those walls
 * invulnerable for 17 seconds. After that it blinks the state off and on every half second and
 * ends vulnerable 20 seconds after the pickup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaseManager : MonoBehaviour {

    public static List <Wall> baseTexture = new List <Wall>();

    void OnEnable()
    {
        BonusesTrigger.OnBonusPickedUp += ToogleState;
    }

    void OnDisable()
    {
        BonusesTrigger.OnBonusPickedUp -= ToogleState;
    }

    void ToogleState(BonusesTrigger.Types type)
    {
        switch(type)
        {
            case BonusesTrigger.Types.Base_Defense:
                // Stopping first makes a second pickup restart the whole sequence, so two
                // coroutines never toggle the walls against each other.
                StopAllCoroutines();
                StartCoroutine(Fortify());
                break;
        }
    }

    IEnumerator Fortify ()
    {
        foreach (Wall wl in baseTexture)
        {
            wl.gameObject.SetActive(true);
            wl.gameObject.GetComponent<WallCleanse>().wallsAlive = 4;
            wl.gameObject.GetComponent<WallCleanse>().SetPositionOnMatrix();
            // This loop sits inside the wall loop, so the children are reactivated once per list
            // entry, and not at all when the list is empty.
            foreach (Transform wall in transform)
            {
                wall.gameObject.SetActive(true);
            }
        }

        ToggleBaseFortifications(true);
        yield return new WaitForSeconds (17f);
        // From here the waits are six half-second steps: 17 + 6 × 0.5 = 20 seconds in all, and the
        // last call leaves the walls vulnerable.
        ToggleBaseFortifications(false);
        yield return new WaitForSeconds (0.5f);
        ToggleBaseFortifications(true);
        yield return new WaitForSeconds (0.5f);
        ToggleBaseFortifications(false);
        yield return new WaitForSeconds (0.5f);
        ToggleBaseFortifications(true);
        yield return new WaitForSeconds (0.5f);
        ToggleBaseFortifications(false);
        yield return new WaitForSeconds (0.5f);
        ToggleBaseFortifications(true);
        yield return new WaitForSeconds (0.5f);
        ToggleBaseFortifications(false);
    }

    void ToggleBaseFortifications (bool isInvulnarable)
    {
        foreach (Wall wl in baseTexture)
            wl.SetState(isInvulnarable);
    }
}
