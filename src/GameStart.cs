/*
 * Sets up the scene on load. If a level was picked, it shows the level number, plays the start
 * sound and enables the backdrop matching currWorld "1", "2" or "3". Other values enable none of
 * them. After two seconds it hides the start banner and enables Scripts. With no level picked, it
 * shows the menu and leaves the firing and pause controls disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStart : MonoBehaviour
{

    public GameObject StartLevel;
    public GameObject menuBackground;
    public GameObject menuChangeLevel;
    public Button menuButton;
    public Button pauseButton;
    public Selectable Fire;
    public Selectable FireTILLENDOFTIMES;
    public Text currLevel;
    public GameObject Scripts;
    public AudioSource GameStartSound;
    public GameObject ScriptStartCartridgeMove;

    public GameObject Fst;
    public GameObject Snd;
    public GameObject Trd;

    public GameObject ButtonsForPeople;



    void Start()
    {
        if(GameLevelProgress.LevelSelected)
        {
            currLevel.text = "Level " + GameLevelProgress.currLevel.ToString();
            StartCoroutine(WaitNDStartLevel());
            GameStartSound.Play();

            if(GameLevelProgress.currWorld == "1")
            {
                Fst.SetActive(true);
            }
            else if(GameLevelProgress.currWorld == "2")
            {
                Snd.SetActive(true);
            }
            else if(GameLevelProgress.currWorld == "3")
            {
                Trd.SetActive(true);
            }
        }
        else
        {
            // Menu branch: StartLevel is hidden and Scripts is not enabled here, so the level does
            // not begin.
            ButtonsForPeople.SetActive(true);
            menuBackground.SetActive(true);
            menuChangeLevel.SetActive(true);
            StartLevel.SetActive(false);
            menuButton.interactable = true;
            pauseButton.interactable = false;
            Fire.interactable = false;
            FireTILLENDOFTIMES.interactable = false;
            ScriptStartCartridgeMove.SetActive(true);

        }
       
        
    } 

    /// <summary>
    /// Pause and menu stay disabled during the two-second intro, and Scripts is enabled only
    /// afterwards, so gameplay starts once the banner is gone.
    /// </summary>
    IEnumerator WaitNDStartLevel()
    {
        
            pauseButton.interactable = false;
            menuButton.interactable = false;
            yield return new WaitForSeconds(2);
            menuButton.interactable = true;
            pauseButton.interactable = true;
            StartLevel.SetActive(false);
            Scripts.SetActive(true);
        

    }

}
