/*
 * Localises the menu on start: text labels get strings looked up by key through
 * Localisation.GetString, and one object from each of three English/Russian pairs is shown.
 * Russian, Belarusian and Ukrainian system languages pick the Russian objects, and every other
 * language picks the English ones. Each branch sets both objects of every pair, so an object's
 * state from the scene does not carry over.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuLocalisation : MonoBehaviour {
    public Text Sound;
    public Text Vibro;
    public Text Passed;
    public Text Score;
    public Text ChooseCartridge;
    public Text closeGame;
    public Text Yes;
    public Text No;
    /// <summary>
    /// These are three pairs, and Start activates exactly one object of each.
    /// </summary>
    public GameObject FstEng;
    public GameObject FstRU;
    public GameObject SndEng;
    public GameObject SndRU;
    public GameObject TrdEng;
    public GameObject TrdRU;

	void Start () {
        closeGame.text = Localisation.GetString("CloseGame");
        Yes.text = Localisation.GetString("Yes");
        No.text = Localisation.GetString("No");

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            FstRU.SetActive(true);
            FstEng.SetActive(false);

            SndEng.SetActive(false);
            SndRU.SetActive(true);

            TrdEng.SetActive(false);
            TrdRU.SetActive(true);
        }
        else
        {
            FstRU.SetActive(false);
            FstEng.SetActive(true);

            SndEng.SetActive(true);
            SndRU.SetActive(false);

            TrdEng.SetActive(true);
            TrdRU.SetActive(false);
        }

        Sound.text = Localisation.GetString("Sound");
        Vibro.text = Localisation.GetString("Vibro");
        Passed.text = Localisation.GetString("Passed");
        Score.text = Localisation.GetString("Score");
        ChooseCartridge.text = Localisation.GetString("SelectCartridge");
	}
}
