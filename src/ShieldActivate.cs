/*
 * While enabled, it listens for bonus pickups. A Bonus_Kaska pickup turns on the shield animation
 * and sets invul on the PlayerController found on this object or a parent, and ShieldWait turns
 * both off 10 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShieldActivate : MonoBehaviour
{
    private void OnEnable()
    {
        BonusesTrigger.OnBonusPickedUp += Shield;
    }

    private void OnDisable()
    {
        // Removing the handler on disable keeps the static event from calling into this object
        // while it is inactive.
        BonusesTrigger.OnBonusPickedUp -= Shield;
    }

    private void Shield(BonusesTrigger.Types type)
    {
        if (type == BonusesTrigger.Types.Bonus_Kaska)
        {
            GetComponent<Animator>().SetBool("shieldActive",true);
            GetComponentInParent<PlayerController>().invul = true;
            // A new pickup stops the earlier timer, so the shield lasts 10 s from the latest one.
            StopAllCoroutines();
            StartCoroutine(ShieldWait());
        }
    }

    IEnumerator ShieldWait()
    {
        yield return new WaitForSeconds(10f);
        GetComponent<Animator>().SetBool("shieldActive", false);
        GetComponentInParent<PlayerController>().invul = false;
    }
}
