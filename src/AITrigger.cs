using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Kills the enemy tank on a player's shell or the grenade pickup.
/// </summary>
public class AITrigger : MonoBehaviour
{
    /// <summary>
    /// Every explosion of the level, for the cleanup.
    /// </summary>
    public static List<GameObject> blowList = new List<GameObject>();
    public bool bonus;
    public GameObject blowAI;

    void OnEnable()
    {
        BonusesTrigger.OnBonusPickedUp += Grenade;
    }

    void OnDisable()
    {
        BonusesTrigger.OnBonusPickedUp -= Grenade;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet" && coll.GetComponent<BulletController>().playerOwner && !GetComponent<AIMovement>().invul)
        {
            Die();
        }
    }

    void Grenade(BonusesTrigger.Types type)
    {
        if (type == BonusesTrigger.Types.Bonus_DestroyAI)
            Die();
    }

    /// <summary>
    /// The tank is deactivated, not destroyed: SpawnManager.tanks keeps it for the cleanup.
    /// </summary>
    void Die()
    {
        GameObject blow = Instantiate(blowAI, transform.GetChild(0).position, Quaternion.identity);
        blowList.Add(blow);
        GameLevelProgress.score += 100;
        GameLevelProgress.aiCount--;
        GameLevelProgress.AIAlive--;
        if (bonus) FindObjectOfType<BonusesSpawn>().BonusMethod();
        gameObject.SetActive(false);
    }
}
