/*
 * Manages the player's gun with two reusable bullets, created once and registered in
 * AIMovement.bullets. Fire picks a mode from playerTankLevel. Below 3 it allows one bullet in
 * flight with a 0.25 s cooldown; from 3 up, a second bullet follows 0.25 s after the first while
 * the shared BulletsFromPlayer count is under 2. FixedUpdate sets bullet speed from the tank
 * level, and RotateBullet places and launches a bullet.
 */
using System.Collections;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    public GameObject bulletPrefab;
    /// <summary>
    /// Pooled bullets: firing reactivates them and BulletTrigger deactivates them on impact, so no
    /// new bullets are instantiated.
    /// </summary>
    GameObject bulletInUse;
    GameObject bulletInUse2;
    public Transform gun;
    public bool permissionFire = true;
    public bool permissionFire2 = true;

    public AudioSource BulletFired;

    void Start()
    {

           Initialize();
      
       

    }

    void Initialize()
    {
        bulletInUse = Instantiate(bulletPrefab);
        bulletInUse.SetActive(false);

        bulletInUse2 = Instantiate(bulletPrefab);
        bulletInUse2.SetActive(false);

        AIMovement.bullets.Add(bulletInUse);
        AIMovement.bullets.Add(bulletInUse2);

    }

    private void FixedUpdate()
    {
        // Speed is re-applied every physics step; for example, level 1 gives 60 and levels 2 and
        // up give 80.
        if (GameLevelProgress.playerTankLevel > 1)
        {
            bulletInUse.GetComponent<BulletController>().bulletSpeed = 80;
            bulletInUse2.GetComponent<BulletController>().bulletSpeed = 80;
        }
        else
        {
            bulletInUse.GetComponent<BulletController>().bulletSpeed = 60;
            bulletInUse2.GetComponent<BulletController>().bulletSpeed = 60;
        }
    }

    public void Fire()
    {

        if(GameLevelProgress.playerTankLevel < 3)
        {
            // In this mode only the first bullet is used, and while it is active, further presses
            // do nothing.
            if(bulletInUse.activeSelf == true)
            {
                return;
            }
            if(permissionFire == true)
            {
                if(GameLevelProgress.sounds == true)
                {
                    BulletFired.Play();
                }
                // BulletTrigger lowers this count when the bullet hits something.
                BulletController.BulletsFromPlayer += 1;
                RotateBullet(bulletInUse);
                StartCoroutine(WaitTillPermission());
            }
            else
            {
                return;
            }
            
        }
        else if(GameLevelProgress.playerTankLevel > 2)
        {
            // This limit uses the shared static count, so two bullets in flight block any further
            // shot.
            if(BulletController.BulletsFromPlayer < 2)
            {
                // The count rises now, although the second bullet only appears after the delay.
                if (bulletInUse.activeSelf == true && bulletInUse2.activeSelf == false)
                {
                    if(permissionFire2 == true)
                    {
                        StartCoroutine(waitTillFireSecondBullet());
                        BulletController.BulletsFromPlayer += 1;
                    }
                   
                }
                else if(bulletInUse.activeSelf == false)
                {
                    // In this mode nothing resets permissionFire, so the first bullet is gated
                    // only by whether it is active.
                    if (permissionFire == true)
                    {
                        RotateBullet(bulletInUse);
                        BulletController.BulletsFromPlayer += 1;
                        if(GameLevelProgress.sounds == true)
                        {
                            BulletFired.Play();
                        }
                    }
                }
                else if(bulletInUse.activeSelf == true && bulletInUse2.activeSelf == true)
                {
                    return;
                }

            }
            else
            {
                return;
            }
           
        }
       

        

        // Early returns skip this. Marking both bullets as the player's lets BulletTrigger lower
        // the count and lets them pass through the player.
        bulletInUse.GetComponent<BulletController>().playerOwner = true;
        bulletInUse2.GetComponent<BulletController>().playerOwner = true;
    }

   

    IEnumerator WaitTillPermission()
    {
        permissionFire = false;
        yield return new WaitForSeconds(0.25f);
        permissionFire = true;
    }

    /// <summary>
    /// permissionFire2 stays false during the delay so repeated presses cannot queue a second
    /// launch; the bullet then leaves from wherever the gun is after 0.25 s.
    /// </summary>
    IEnumerator waitTillFireSecondBullet()
    {
        permissionFire2 = false;
        yield return new WaitForSeconds(0.25f);
        if(GameLevelProgress.sounds == true)
        {
            BulletFired.Play();
        }
        RotateBullet(bulletInUse2);

        permissionFire2 = true;
    }

    /// <summary>
    /// Position always follows the gun. Rotation is copied only when the gun faces one of the four
    /// axis angles; otherwise the bullet keeps its previous rotation.
    /// </summary>
    void RotateBullet(GameObject bulletInUse)
    {
        bulletInUse.transform.position = gun.position;

        if (gun.rotation == Quaternion.Euler(0, 0, 90))
        {
            bulletInUse.transform.rotation = Quaternion.Euler(0, 0, 90);
        }
        if (gun.rotation == Quaternion.Euler(0, 0, 0))
        {
            bulletInUse.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (gun.rotation == Quaternion.Euler(0, 0, 180))
        {
            bulletInUse.transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        if (gun.rotation == Quaternion.Euler(0, 0, 270))
        {
            bulletInUse.transform.rotation = Quaternion.Euler(0, 0, 270);
        }
        bulletInUse.SetActive(true);
    }
}
