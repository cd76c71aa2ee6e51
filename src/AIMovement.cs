using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives an enemy tank over Map.map as PlayerController drives the player: a 2x2 footprint
/// (columns aiX and aiX+1, rows aiY and aiY-1) moving cell by cell at 4 cells a second. Blocked, it
/// snaps to its cell and turns to a random direction. Its one shell is fired along its direction
/// whenever the shell is not in flight, after a short random wait.
/// </summary>
public class AIMovement : MonoBehaviour
{
    public static AudioSource SMove;
    public static List<GameObject> sadasd = new List<GameObject>();
    /// <summary>
    /// Every shell in play: the player's two and one for each enemy tank.
    /// </summary>
    public static List<GameObject> bullets = new List<GameObject>();
    public bool invul;
    public GameObject bulletPrefab;
    public Transform gun;
    Transform tankSprite;
    GameObject bulletInUse;
    int aiX;
    int aiY;
    int dirX = 0;
    int dirY = -1;
    float fireWait;

    void Awake()
    {
        SMove = GetComponent<AudioSource>();
        tankSprite = transform.GetChild(0);
    }

    void Start()
    {
        // Like WeaponController, the shell is created once and reused.
        bulletInUse = Instantiate(bulletPrefab);
        bulletInUse.SetActive(false);
        bulletInUse.GetComponent<BulletController>().AIOwner = true;
        bullets.Add(bulletInUse);
        aiX = (int)(transform.position.x / 32);
        aiY = (int)(transform.position.y / 32);
        Turn(0, -1);
        fireWait = Random.Range(0.5f, 2f);
    }

    void Update()
    {
        // The release effect hides the sprite for the tank's first second.
        invul = !tankSprite.gameObject.activeSelf;
        if (invul || GameLevelProgress.timeStop) return;

        Vector3 cell = new Vector3(aiX * 32, aiY * 32, 0);
        if (transform.position == cell && Blocked(aiX + dirX, aiY + dirY))
        {
            transform.position = cell;
            int turn = Random.Range(0, 4);
            Turn(turn == 0 ? 1 : turn == 1 ? -1 : 0, turn == 2 ? 1 : turn == 3 ? -1 : 0);
        }
        else
        {
            Vector3 target = new Vector3((aiX + dirX) * 32, (aiY + dirY) * 32, 0);
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 32 * 4);
            if (transform.position == target)
            {
                aiX += dirX;
                aiY += dirY;
            }
            if (!SMove.isPlaying) SMove.Play();
        }

        fireWait -= Time.deltaTime;
        if (fireWait <= 0 && !bulletInUse.activeSelf)
        {
            // Placed at the gun and aimed as WeaponController.RotateBullet does.
            bulletInUse.transform.position = gun.position;
            bulletInUse.transform.rotation = gun.rotation;
            bulletInUse.SetActive(true);
            fireWait = Random.Range(0.5f, 2f);
        }
    }

    /// <summary>
    /// A footprint with its top-left cell at (x, y) is blocked past the field's edge, by the tile
    /// codes that stop the player, and by the player's mark 4.
    /// </summary>
    bool Blocked(int x, int y)
    {
        if (x < 0 || x + 1 >= Map.mapWidth || y - 1 < 0 || y >= Map.mapHeight) return true;
        foreach (int code in new[] { Map.map[y, x], Map.map[y, x + 1], Map.map[y - 1, x], Map.map[y - 1, x + 1] })
        {
            if (code == 1 || code == 2 || code == 3 || code == 4 || code == 5 || code == 7 || code == 9 || code == 11)
                return true;
        }
        return false;
    }

    void Turn(int x, int y)
    {
        dirX = x;
        dirY = y;
        // Sprite angles as PlayerController sets them: up 0, left 90, down 180, right 270.
        tankSprite.rotation = Quaternion.Euler(0, 0, y == 1 ? 0 : x == -1 ? 90 : y == -1 ? 180 : 270);
    }
}
