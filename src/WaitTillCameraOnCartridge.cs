/*
 * Sets up the cartridge intro shown before a level. On Start it unpauses the game and uses the
 * Russian-text variants when the system language is Russian, Belarusian or Ukrainian. It then
 * activates three objects chosen by currWorld "1", "2" or "3". Next it swaps the main camera for
 * the cartridge camera. After 0.5 seconds it activates the cartridge object, and 0.2 seconds later
 * it enables the Animator on AnimatorGameObject.
 */
using UnityEngine;
using System.Collections;

public class WaitTillCameraOnCartridge : MonoBehaviour {


    public GameObject Fst;
    public GameObject Snd;
    public GameObject Trd;

    //-------

    public GameObject FstRU;
    public GameObject SndRU;
    public GameObject TrdRU;

    //-------
    //-------

    public GameObject FFst;
    public GameObject FSnd;
    public GameObject FFstRU;
    public GameObject FSndRU;

    public GameObject TSnd;
    public GameObject TTrd;
    public GameObject TSndRU;
    public GameObject TTrdRu;

    //-------

    public GameObject ScriptCartridge;
    public GameObject AnimatorGameObject;

    public GameObject mainCam;
    public GameObject CartridgeCam;
    public Pause scriptPause;

    /// <summary>
    /// False by default; only the language check in Start sets it.
    /// </summary>
    bool ru;

    void Start()
    {
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
            ru = true;
        scriptPause.UnPause();
        // Each world turns on its own first object plus one from each later group: world 1 uses
        // FSnd and TTrd, world 2 uses FFst and TTrd, and world 3 uses FFst and TSnd.
        if (GameLevelProgress.currWorld == "1")
        {
            if (ru)
            {
                FstRU.SetActive(true);
                FSndRU.SetActive(true);
                TTrdRu.SetActive(true);
            }
            else
            {
                Fst.SetActive(true);
                FSnd.SetActive(true);
                TTrd.SetActive(true);
            }
        }

        if (GameLevelProgress.currWorld == "2")
        {
            if (ru)
            {
                SndRU.SetActive(true);
                FFstRU.SetActive(true);
                TTrdRu.SetActive(true);
            }
            else
            {
                Snd.SetActive(true);
                FFst.SetActive(true);
                TTrd.SetActive(true);
            }
        }

        if (GameLevelProgress.currWorld == "3")
        {
            if (ru)
            {
                TrdRU.SetActive(true);
                FFstRU.SetActive(true);
                TSndRU.SetActive(true);
            }
            else
            {
                Trd.SetActive(true);
				FFst.SetActive(true);
				TSnd.SetActive(true);
            }
        }
        // The cameras swap whatever the world. With any other currWorld, none of the text objects
        // are activated, but the intro still runs.
        mainCam.SetActive(false);
        CartridgeCam.SetActive(true);

        StartCoroutine(WaitTillStart());
    }


    IEnumerator WaitTillStart()
    {
        yield return new WaitForSeconds(0.5f);
        ScriptCartridge.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        AnimatorGameObject.GetComponent<Animator>().enabled = true;
    }
}
