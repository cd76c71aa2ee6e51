using UnityEngine;

public class WallTrigger : MonoBehaviour
{
    public Sprite brickSprite;
    public Sprite steelSprite;
    public bool isInvulnarable;
    public AudioSource InvulbrickHitted;
    public AudioSource brickHitted;
	
//МАТРИЦА ПРЕВРАЩАЕТСЯ В 0 В ТОЙ СИТУАЦИИ, КОГДА ВСЕ СТЕНКИ БУДУТ СЛОМАНЫ
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Bullet" && !isInvulnarable)
        {
            brickHitted.Play();
            this.gameObject.SetActive(false);
            GetComponentInParent<WallCleanse>().wallsAlive--;

            if (GetComponentInParent<WallCleanse>().wallsAlive == 0)
            {
                GetComponentInParent<WallCleanse>().Cleanse();
            }
        }
        else if (coll.tag == "Bullet" && isInvulnarable && GameLevelProgress.playerTankLevel == 4 && (coll.GetComponent<BulletController>().playerOwner))
        {
            InvulbrickHitted.Play();
            // Clears the whole block at once without counting down wallsAlive.
            GetComponentInParent<WallCleanse>().Cleanse();
        }
        else if (coll.tag == "Bullet" && isInvulnarable)
        {
            InvulbrickHitted.Play();
        }
    }
    /// <summary>
    /// Turning to steel re-enables parts that were already broken, so the wall is whole again and
    /// counts its four parts alive.
    /// Turning back to brick does not.
    /// </summary>
    public void ChangeState(bool isInvulnarable)
    {
        this.isInvulnarable = isInvulnarable;
        if (!isInvulnarable)
        {
            GetComponent<SpriteRenderer>().sprite = brickSprite;
        }
        else { 
            GetComponent<SpriteRenderer>().sprite = steelSprite;
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                GetComponentInParent<WallCleanse>().wallsAlive = 4;
            }
        }
    }
}
