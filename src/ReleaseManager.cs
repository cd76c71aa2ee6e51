/*
 * Plays a tank's release animation. One frame after Start it sets the Animator's Release flag and
 * hides Player's first child. One second later it clears the flag and shows the child again. For
 * an object tagged Player, permissionActions is blocked and invul set during the animation.
 * Afterwards actions are restored, both fire flags on the parent's WeaponController are allowed,
 * and the shield animation runs for two more seconds before invul clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReleaseManager : MonoBehaviour
{
    public GameObject Player;
    public Transform shield;

    void Start()
    {
        StartCoroutine(SpawnTank());
    }

    public IEnumerator SpawnTank()
    {
        yield return null;

        GetComponent<Animator>().SetBool("Release", true);
        Player.transform.GetChild(0).gameObject.SetActive(false);

        if (Player.tag=="Player")
        {
            PlayerController.permissionActions = false;
            Player.GetComponent<PlayerController>().invul = true;
        }

		StartCoroutine(WaitTillEnd());
    }

    IEnumerator WaitTillEnd()
    {
        yield return new WaitForSeconds(1f);

        GetComponent<Animator>().SetBool("Release", false);
        Player.transform.GetChild(0).gameObject.SetActive(true);
        if (Player.tag=="Player")
        {
            PlayerController.permissionActions = true;
            transform.parent.gameObject.GetComponent<WeaponController>().permissionFire = true;
            transform.parent.gameObject.GetComponent<WeaponController>().permissionFire2 = true;
            shield.GetComponent<Animator>().SetBool("shieldActive", true);
            StartCoroutine(ShieldAfterRespawn());
        }
    }
    IEnumerator ShieldAfterRespawn()
    {
        yield return new WaitForSeconds(2f);
        Player.GetComponent<PlayerController>().invul = false;
        shield.GetComponent<Animator>().SetBool("shieldActive", false);
    }
}
