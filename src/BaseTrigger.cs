/*
 * When a bullet enters this trigger, it plays the explosion, sets the destroyed animation flag and
 * sets the player's lives to zero.
 */
using UnityEngine;

public class BaseTrigger : MonoBehaviour {

    public AudioSource Explosion;
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            Explosion.Play();
            GetComponent<Animator>().SetBool("IsDestroyed", true);
            GameLevelProgress.playerLifes = 0;
        }
    }
}
