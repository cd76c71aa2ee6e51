/*
 * Copies lives and the current level into UI texts on every physics step. A level button starts
 * the level whose number is its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class InterfaceLevelsNDLifes : MonoBehaviour {

    public Text PlayerLifes;
    public Text CurrentLevel;
    public MenuNavigate ButtonClicked;


    void FixedUpdate()
    {
        PlayerLifes.text = GameLevelProgress.playerLifes.ToString();
        CurrentLevel.text = GameLevelProgress.currLevel.ToString();
    }

    public void ButtonClick(Text txt)
    {
        // The label must be a plain integer, because int.Parse throws on anything else.
        GameLevelProgress.currLevel = int.Parse(txt.text);
        GameLevelProgress.LevelSelected = true;
        ButtonClicked.PlayAgainThisLevelYesButton();
    }
}
