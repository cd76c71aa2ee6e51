/*
 * Plays a hit sound each time a bullet enters this border trigger.
 */
using UnityEngine;

public class BorderTrigger : MonoBehaviour {

    public AudioSource bulletHitted;
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet")
        {
            bulletHitted.Play();
        }
    }

}
