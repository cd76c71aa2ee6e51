/*
 * Fills the pause-menu texts with localised strings on Start. The sound and vibration labels read
 * PlayerPrefs, where "00" means off. The sound setting also sets the global AudioListener volume
 * to 0 or 1 to match. The world label maps currWorld "1" to "3" to three level-set names.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLocalisation : MonoBehaviour {

	public Text Menu;
	public Text Continue;
	public Text PlayAgain;
	public Text SelectLevel;
	public Text Sound;
	public Text Vibro;
	public Text CloseGame;
	public Text currWorld;
	public Text changeWorld;
	public Text AreUSure;
	public Text Yes;
	public Text No; 
	//-----------------------------
	public Text YesPlayAgain;
	public Text NoPlayAgain;
	public Text PlayAgainSure;

	void Start () {
		// Any stored value other than "00" counts as on, including a key that was never saved.
		if (PlayerPrefs.GetString("Sound") == "00")
		{
			Sound.text = Localisation.GetString("Sound") + ": " + Localisation.GetString("Off");
			// This mutes all audio in the game, not only the label.
			AudioListener.volume = 0;
		}
		else 
		{
			Sound.text = Localisation.GetString("Sound") + ": " + Localisation.GetString("On");
			AudioListener.volume = 1;
		}
		
		if (PlayerPrefs.GetString("Vibro") == "00")
		{
            Vibro.text = Localisation.GetString("Vibro") + ": " + Localisation.GetString("Off");
		}
		else
		{
            Vibro.text = Localisation.GetString("Vibro") + ": " + Localisation.GetString("On");
		}

        // Any currWorld other than "1", "2" or "3" leaves this label's text as it is.
        if (GameLevelProgress.currWorld == "1")
            currWorld.text = Localisation.GetString("ClassicLevels");
        else if (GameLevelProgress.currWorld == "2")
            currWorld.text = Localisation.GetString("Bonus1");
        else if (GameLevelProgress.currWorld == "3")
            currWorld.text = Localisation.GetString("Bonus2");

        Menu.text = Localisation.GetString("Menu");
        Continue.text = Localisation.GetString("Resume");
        PlayAgain.text = Localisation.GetString("PlayAgain");
        SelectLevel.text = Localisation.GetString("SelectLevel");
        CloseGame.text = Localisation.GetString("CloseGame");
        changeWorld.text = Localisation.GetString("SelectAnotherWorld");
        AreUSure.text = Localisation.GetString("ExitToMenu");
        Yes.text = Localisation.GetString("Yes");
        No.text = Localisation.GetString("No");
		
        // The confirm prompt reuses the PlayAgain string with a question mark added.
        PlayAgainSure.text = Localisation.GetString("PlayAgain") + "?";
        YesPlayAgain.text = Localisation.GetString("Yes");
        NoPlayAgain.text = Localisation.GetString("No");
            

	}
}
