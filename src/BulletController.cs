/*
 * Moves a bullet along its local up axis each physics step and deactivates it once no camera
 * renders it.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public static int BulletsFromPlayer = 0;
    public bool AIOwner;
    public bool playerOwner;
    public float bulletSpeed = 60f;

    void FixedUpdate()
    {
        gameObject.transform.Translate(Vector3.up * Time.deltaTime * bulletSpeed * 8);
    }

    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
        if(playerOwner)
        {
            // The guard keeps the shared player bullet count from dropping below zero.
            if(BulletsFromPlayer > 0) BulletsFromPlayer -= 1;
        }
    }
}
