/*
 * Runs when a bullet's 2D trigger touches something. It decides whether the contact counts as a
 * hit, spawns one of three explosion prefabs, records it in the shared AITrigger.blowList and
 * takes the bullet out of play. Enter and Stay apply nearly the same checks, but Stay deactivates
 * the bullet sooner in some cases. For player-owned bullets, both also lower the shared
 * BulletController.BulletsFromPlayer count, which WeaponController raises when it fires.
 */
using System.Collections;
using UnityEngine;

public class BulletTrigger : MonoBehaviour
{
    /// <summary>
    /// Explosion for every counted contact that is neither a breakable wall nor a vulnerable
    /// player, such as enemies or walls marked invulnerable.
    /// </summary>
    public GameObject blowforBullet;
    public GameObject wallBlow;
    public GameObject blowPlayer;

    /// <summary>
    /// The early returns also skip the counter decrement at the end, so a bullet that passes
    /// through an invulnerable enemy keeps counting as in flight.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Bullet-on-bullet contact hides the bullet at once and skips the explosion block, yet the
        // player counter below still drops.
        if (coll.tag == "Bullet")
        {
            gameObject.SetActive(false);
        }
        if (coll.tag == "Enemy")
        {
            // Enemies ignore bullets while invulnerable, and AI-owned bullets never hurt enemies.
            if (coll.GetComponent<AIMovement>().invul == true)
            {
                return;
            }
            if (gameObject.GetComponent<BulletController>().AIOwner == true)
            {
                return;
            }
        }

        if (coll.tag != "Bullet" && coll.tag != "Bonus")
        {
            if (coll.tag == "Player" && coll.GetComponent<PlayerController>().invul == true)
            {
                return;
            }
            if (coll.tag == "Player" && coll.GetComponent<PlayerController>().invul == true && gameObject.GetComponent<BulletController>().playerOwner == true)
            {
                return;
            }
            // A player is only hit by AI-owned bullets, so the player's own shots pass through the
            // player tank.
            if (coll.tag == "Player" && GetComponent<BulletController>().AIOwner == false)
            {
                return;
            }
            // A wall whose isInvulnarable flag is true falls through to the else branch and gets
            // the generic explosion.
            if (coll.tag == "wall" && coll.GetComponent<WallTrigger>().isInvulnarable == false)
            {
                GameObject o = Instantiate(wallBlow, transform.position, transform.rotation);
                AITrigger.blowList.Add(o);

                // Deactivation waits until the end of the frame through Lock, so the rest of this
                // callback still runs on an active object.
                StartCoroutine(Lock());
            }
            else if (coll.tag == "Player" && coll.GetComponent<PlayerController>().invul == false)
            {
                GameObject o = Instantiate(blowPlayer, transform.position, transform.rotation);
                AITrigger.blowList.Add(o);
                StartCoroutine(Lock());
            }
            else
            {
                GameObject o = Instantiate(blowforBullet, transform.position, transform.rotation);
                AITrigger.blowList.Add(o);
                StartCoroutine(Lock());
            }

        }
        
        // The > 0 guard keeps the count from going negative when several contacts arrive for one
        // shot; for example, 1 becomes 0 and later contacts leave it at 0.
        if (coll.tag != "Bonus" && GetComponent<BulletController>().playerOwner == true && BulletController.BulletsFromPlayer > 0)
        {
            BulletController.BulletsFromPlayer--;
        }

    }
    /// <summary>
    /// Unity calls this for every physics step while the overlap lasts, so the counter decrement
    /// can repeat, and the &gt; 0 guard stops it at zero.
    /// </summary>
    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            gameObject.SetActive(false);
        }
        if (coll.tag == "Enemy")
        {
            if (coll.GetComponent<AIMovement>().invul == true)
            {
                return;
            }
            if (gameObject.GetComponent<BulletController>().AIOwner == true)
            {
                return;
            }
        }

        if (coll.tag != "Bullet" && coll.tag != "Bonus")
        {
            // An invulnerable player absorbs an enemy bullet: it vanishes with no explosion.
            if (coll.tag == "Player" && coll.GetComponent<PlayerController>().invul == true && gameObject.GetComponent<BulletController>().playerOwner == false)
            {
                gameObject.SetActive(false);
                return;
            }
            else
            {
                if (coll.tag == "Player" && coll.GetComponent<PlayerController>().invul == true && gameObject.GetComponent<BulletController>().playerOwner == true)
                {
                    return;
                }
                if (coll.tag == "Player" && GetComponent<BulletController>().AIOwner == false)
                {
                    return;
                }
            }
            if (coll.tag == "wall" && coll.GetComponent<WallTrigger>().isInvulnarable == false)
            {
                GameObject o = Instantiate(wallBlow, transform.position, transform.rotation);
                AITrigger.blowList.Add(o);
                StartCoroutine(Lock());
            }
            else if (coll.tag == "Player" && coll.GetComponent<PlayerController>().invul == false)
            {
                GameObject o = Instantiate(blowPlayer, transform.position, transform.rotation);
                AITrigger.blowList.Add(o);
                // The bullet may already be inactive, for example from the bullet check above, and
                // Unity cannot start a coroutine on an inactive object.
                if (gameObject.activeSelf == true)
                {
                    StartCoroutine(Lock());
                }
            }
            else
            {
                GameObject o = Instantiate(blowforBullet, transform.position, transform.rotation);
                AITrigger.blowList.Add(o);
                // Unlike Enter, the generic case hides the bullet immediately rather than at the
                // end of the frame.
                gameObject.SetActive(false);
            }

        }

        if (coll.tag != "Bonus" && GetComponent<BulletController>().playerOwner == true && BulletController.BulletsFromPlayer > 0)
        {
            BulletController.BulletsFromPlayer--;
        }

    }
    
    /// <summary>
    /// Yields until the end of the current frame, then hides the bullet so it can be fired again.
    /// </summary>
    IEnumerator Lock()
    {
        yield return new WaitForEndOfFrame();
        gameObject.SetActive(false);
    }

}
