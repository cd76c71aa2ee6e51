/*
 * Sits on each spawned bonus. When the Player touches it, it adds 500 points, shows a floating
 * score, moves the bonus away and raises OnBonusPickedUp. Time stop is the exception: this class
 * handles it itself by setting the GameLevelProgress flags for 15 seconds. Apart from pickup,
 * every bonus moves off screen after 30 seconds and is deactivated 30 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BonusesTrigger : MonoBehaviour {

    public enum Types
    {
        Base_Defense,
        Bonus_DestroyAI,
        Bonus_Kaska,
        Bonus_Life,
        Bonus_TimeStop,
        Bonus_UpTank
    }

    public delegate void BonusDelegate (Types type);
    /// <summary>
    /// Static multicast delegate; the managers add their handlers in OnEnable and remove them in
    /// OnDisable.
    /// </summary>
    public static BonusDelegate OnBonusPickedUp;

    public GameObject unWall;
    public GameObject Score;
    public Types type;
    public AudioSource SoundBonusPickUP;

    void Start()
    {
        StartCoroutine(WaitTillOff());
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            GameLevelProgress.score += 500;
            SendEvent();
            GameObject score = Instantiate (Score, this.gameObject.transform.position, Quaternion.identity);
            score.GetComponent<Canvas>().GetComponentInChildren<Text>().transform.position = 
                new Vector3(score.transform.position.x, score.transform.position.y, 0);
            score.GetComponent<Canvas>().GetComponentInChildren<Text>().text = 500.ToString();
            // The object is moved rather than deactivated, so its coroutines keep running;
            // WaitTimeStop needs this to clear the flags after 15 seconds.
            this.gameObject.transform.position = new Vector3(3500, 3500, 0);
            SoundBonusPickUP.Play();
        }
    }

    void SendEvent ()
    {
        if (OnBonusPickedUp != null && this.type != Types.Bonus_TimeStop)
        {
            OnBonusPickedUp (this.type);
        }
        if (this.type == Types.Bonus_TimeStop)
        {
            StartCoroutine(WaitTimeStop());
        }
    }

    IEnumerator WaitTimeStop()
    {
        // Both flags match only while a time stop is running. In that case the other
        // Bonus_TimeStop objects are stopped and deactivated, so their pending resets cannot end
        // this new 15-second period early.
        if (GameLevelProgress.timeStop && GameLevelProgress.RandomPermission == false)
        {
            foreach (GameObject go in BonusesManager.bonusSpawned)
            {
                if (go.GetComponent<BonusesTrigger> ().type == BonusesTrigger.Types.Bonus_TimeStop
                    && go != this.gameObject)
                {
                    go.GetComponent<BonusesTrigger>().StopAllCoroutines();
                    go.gameObject.SetActive (false);
                }
            }
        }

        GameLevelProgress.timeStop = true;
        GameLevelProgress.RandomPermission = false;
        yield return new WaitForSeconds(15);
        GameLevelProgress.timeStop = false;
        GameLevelProgress.RandomPermission = true;
    }

    IEnumerator WaitTillOff()
    {
        yield return new WaitForSeconds(30);
        // Start plus 30 seconds: moved off screen. offBonus then deactivates it 60 seconds after
        // Start.
        this.gameObject.transform.position = new Vector3(3500, 3500, 0);
        StartCoroutine (offBonus ());
    }

    IEnumerator offBonus()
    {
        yield return new WaitForSeconds(30);
        this.gameObject.SetActive(false);
    }



}
