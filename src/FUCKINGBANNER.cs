/*
 * Moves the level-select cursor MenuNavigate.currLevelSelected over levels 1 to 36 when one of
 * four direction buttons is pressed. The levels are laid out in rows of seven, with 36 after the
 * last row. Start resets the cursor to 1. Each handler wraps at the edges; otherwise it moves only
 * when the PlayerPrefs int keyed by a level number followed by GameLevelProgress.currWorld is 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FUCKINGBANNER : MonoBehaviour {

	public GameObject menuUI;

    void Start () {
		MenuNavigate.currLevelSelected = 1;
	}
	
	public void leftBtn_Clicked()
    {
        // From 1 the cursor wraps to 36. From 5 it reads key "3" plus currWorld, and from 2 it
        // steps to 1 unchecked.
        if (MenuNavigate.currLevelSelected == 1)
        {
			MenuNavigate.currLevelSelected = 36;
        }
		else if (MenuNavigate.currLevelSelected-2 >= 1 && PlayerPrefs.GetInt((MenuNavigate.currLevelSelected - 2).ToString() + GameLevelProgress.currWorld) == 1)
        {
			MenuNavigate.currLevelSelected--;
        }
        else if ((MenuNavigate.currLevelSelected-2)==0)
        {
            MenuNavigate.currLevelSelected--;
        }
		Debug.Log ("leftBTn");
	}

	public void rightBtn_Clicked()
	{
        // From 36 it wraps to 1; otherwise the current level's own key decides, e.g. from 4 key
        // "4" must be 1 to reach 5.
        if (MenuNavigate.currLevelSelected == 36)
        {
			MenuNavigate.currLevelSelected = 1;
        }
        else if (PlayerPrefs.GetInt(MenuNavigate.currLevelSelected.ToString() + GameLevelProgress.currWorld) == 1)
        {
            MenuNavigate.currLevelSelected++;
        }
        Debug.Log ("rightBTn");
	}

	public void upBtn_Clicked()
    {
        // Up from 15 reads key "7" to reach 8, and from 8 it reaches 1 unchecked.
        if ((MenuNavigate.currLevelSelected >= 1 && MenuNavigate.currLevelSelected <= 7))
        {
			MenuNavigate.currLevelSelected = 36;
        }
        else if (MenuNavigate.currLevelSelected-8>=1 && PlayerPrefs.GetInt((MenuNavigate.currLevelSelected-8).ToString() + GameLevelProgress.currWorld) == 1)
        {
			MenuNavigate.currLevelSelected -=7;
        }
        else if ((MenuNavigate.currLevelSelected-8)==0)
        {
            MenuNavigate.currLevelSelected -= 7;
        }
		Debug.Log ("upBTn");
	}

	public void downBtn_Clicked()
    {
        // Down from 3 needs key "9" to reach 10.
        if (MenuNavigate.currLevelSelected >= 29 && MenuNavigate.currLevelSelected <= 35)
        {
            MenuNavigate.currLevelSelected = 36;
        }
        else if (MenuNavigate.currLevelSelected == 36)
        {
            MenuNavigate.currLevelSelected = 1;
        }
        else if (PlayerPrefs.GetInt((MenuNavigate.currLevelSelected + 6).ToString() + GameLevelProgress.currWorld) == 1)
        {
            MenuNavigate.currLevelSelected += 7;
        }
		
		Debug.Log ("downBtn");
	}
}
