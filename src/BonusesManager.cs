/*
 * Handles two of the shared pickup events. Bonus_Life adds one life. Bonus_UpTank raises the
 * player tank level, capped at 4, and moves the player Animator flag from the old level to the new
 * one. Each handler ignores every other type.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusesManager : MonoBehaviour {

    /// <summary>
    /// Static and shared: BonusesSpawn adds to it, and BonusesSpawn and BonusesTrigger walk it.
    /// </summary>
    public static List<GameObject> bonusSpawned = new List<GameObject>();

    void OnEnable()
    {
        BonusesTrigger.OnBonusPickedUp += LifeUP;
        BonusesTrigger.OnBonusPickedUp += UpTank;
    }

    void OnDisable()
    {
        BonusesTrigger.OnBonusPickedUp -= LifeUP;
        BonusesTrigger.OnBonusPickedUp -= UpTank;
    }

    void LifeUP (BonusesTrigger.Types type)
    {
        if (type == BonusesTrigger.Types.Bonus_Life)
            GameLevelProgress.playerLifes++;
    }

    void UpTank (BonusesTrigger.Types type)
    {
        if (type == BonusesTrigger.Types.Bonus_UpTank)
        {
            GameObject tank = GameObject.FindGameObjectWithTag("Player");
            if (GameLevelProgress.playerTankLevel < 4)
            {
                string animation = "isLevel" + GameLevelProgress.playerTankLevel.ToString();
                tank.GetComponent<Animator>().SetBool(animation, false);
                GameLevelProgress.playerTankLevel++;
            }
            // Example: at level 2, isLevel2 is cleared and isLevel3 is set; at level 4 nothing is
            // cleared and isLevel4 is simply set again.
            string anim = "isLevel" + GameLevelProgress.playerTankLevel.ToString();
            tank.GetComponent<Animator>().SetBool(anim, true);
        }
    }
}
