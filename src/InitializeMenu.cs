/*
 * Sets up the main menu. On Start it resizes the screen toward a supported aspect ratio and shows
 * the percentage of levels passed and the high score from PlayerPrefs. It also locks rotation to
 * landscape and applies the stored sound and vibration flags ("00" off, "01" on). The handlers
 * pick a world and toggle sound and vibration. They also show, hide or act on an exit prompt that
 * opens while Escape is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitializeMenu : MonoBehaviour
{
    public static int currScore = 0;
    public GameObject ExitFromGame;
    public Text SoundText;
    public Text VibroText;
    public Text PassedPercent;
    public Text Hiscore;

    /// <summary>
    /// Text form of the passed percentage, kept so it can be cut to four characters.
    /// </summary>
    string passedlevels;

    bool interShow = false;

    void Start()
    {

        //ЭТИ КОНСТАНТЫ БЫЛИ ПОЛУЧЕНЫ ЭКСПЕРИМЕНТАЛЬНЫМ ПУТЕМ

        float aspectCalculate = (float)Screen.width / Screen.height; //высчитываем текущее разрешение экрана

        // Exact float comparison against 3:2, 5:3, 16:9, 1024:600, 4:3 and 16:10. Any other ratio
        // runs the fixes below, each of which re-reads Screen, so more than one can match.
        if (aspectCalculate != 1.5f && aspectCalculate != 1.6666666f && aspectCalculate != 1.7777778f && aspectCalculate != 1.7066667f && aspectCalculate != 1.3333334f && aspectCalculate != 1.6f)
        {
            //Разные телефоны имеют разные разрешения, но наша игра разработана под разрешение экрана 3:2, 5:3, 16:9, 171:100
            //из-за этого картинка в игре растягивалась, или приплюснулась, теперь сравнивая текущее разрешение с этими, мы 
            //изменяем его в случае если оно не подходит игре
            if (Screen.width != 480 && Screen.height == 320)
            {
                // Height is derived from width at 3:2, e.g. width 540 gives 540 / 3 * 2 = 360.
                Screen.SetResolution(Screen.width, (int)(((float)Screen.width / 3) * 2), true);
            }
            if ((Screen.width < 750 && Screen.height == 480))
            {
                Screen.SetResolution(Screen.width, (int)(((float)Screen.width / 5) * 3), true);
            }
            if (Screen.width < 854 && Screen.width > 750 && Screen.height == 480)
            {
                Screen.SetResolution(Screen.width, (int)(((float)Screen.width / 16) * 9), true);
            }
            if (Screen.width != 1024 && Screen.height == 600)
            {
                // 128:75 is 1024:600 reduced; width 1100 gives 1100 / 128 * 75 = 644.53, truncated
                // to 644.
                Screen.SetResolution(Screen.width, (int)(((float)Screen.width / 128) * 75), true);
            }
            if (Screen.width != 1024 && Screen.height == 768)
            {
                Screen.SetResolution(Screen.width, (int)(((float)Screen.width / 4) * 3), true);
            }
            if (Screen.width != 1280 && Screen.height == 800)
            {
                Screen.SetResolution(Screen.width, (int)(((float)Screen.width / 16) * 10), true);
            }
            if (Screen.width != 1280 && Screen.height == 720)
            {
                Screen.SetResolution(Screen.width, (int)(((float)Screen.width / 16) * 9), true);
            }
            if (Screen.width == 480 && Screen.height != 320)
            {
                // Here width is derived from height, e.g. 480 by 300 becomes 300 / 2 * 3 = 450 by
                // 300.
                Screen.SetResolution((int)(((float)Screen.height / 2) * 3), Screen.height, true);
            }
            if (Screen.width == 800 && Screen.height != 480)
            {
                Screen.SetResolution((int)(((float)Screen.height / 3) * 5), Screen.height, true);
            }
            if (Screen.width == 854 && Screen.height != 480)
            {
                Screen.SetResolution((int)(((float)Screen.height / 9) * 16), Screen.height, true);
            }
            if (Screen.width == 1024 && Screen.height < 600)
            {
                Screen.SetResolution((int)(((float)Screen.height / 75) * 128), Screen.height, true);
            }
            if (Screen.width == 1024 && Screen.height < 768 && Screen.height>600)
            {
                Screen.SetResolution((int)(((float)Screen.height / 3) * 4), Screen.height, true);
            }
            if (Screen.width == 1280 && Screen.height != 800)
            {
                // At 1280 wide with another height, nothing is resized; only CameraAspect's flag
                // is set.
                CameraAspect.aspectSamsung = true;
            }
        }
        // A missing key also reads as 0, so the percentage is skipped and passedLevels keeps its
        // current value.
        if (PlayerPrefs.GetInt("PassedLevelsInt") == 0)
        {
            PassedPercent.text = "0%";
        }
        else
        {
			// Share of 105 levels, matching Loader's three banks of 35; 7 passed gives 6.666667,
			// shown as "6.66%".
			passedlevels = ((PlayerPrefs.GetInt("PassedLevelsInt") / 105f) * 100).ToString(); //ВЫВОДИМ ОТКРЫТЫЕ УРОВНИ		
			PassedPercent.text = (passedlevels.Length > 4 ? passedlevels.Substring(0, 4) : passedlevels) + "%";
			GameLevelProgress.passedLevels = PlayerPrefs.GetInt("PassedLevelsInt");
		}

        // A stored score of 20000 or less shows the default text with a space.
        if (PlayerPrefs.GetInt("HiScore") > 20000)
        {
            GameLevelProgress.HiScore = PlayerPrefs.GetInt("HiScore"); //ВЫВОДИМ ХАЙ-СКОРС В СЛУЧАЕ ЕСЛИ ОН ПРЕВОСХОДИТ ДВАДЦАТЬ ТЫСЯЧ
            Hiscore.text = GameLevelProgress.HiScore.ToString();
        }
        else
        {
            Hiscore.text = "20 000"; //ЕСЛИ ТЫ БЫЛ ЛОХОМ, ВЫВОДИ ХАЙ-СКОРС РАВНЫЙ 20 000
        }
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        // Anything but "00", including a missing key, counts as on and is written back as "01".
        if (PlayerPrefs.GetString("Sound") == "00")
        {
            AudioListener.volume = 0;
            SoundText.text = Localisation.GetString("Off");
        }
        else
        {
            AudioListener.volume = 1;
            SoundText.text = Localisation.GetString("On");
            PlayerPrefs.SetString("Sound", "01");
        }
        if (PlayerPrefs.GetString("Vibro") == "00")
        {
            VibroText.text = Localisation.GetString("Off");
        }
        else
        {
            VibroText.text = Localisation.GetString("On");
            PlayerPrefs.SetString("Vibro", "01");
        }
    }
	void FixedUpdate()
	{
		// Polled each physics step while Escape is held; only ButtonReturnToGame hides the prompt.
		if (Input.GetKey("escape"))
		{
            ExitFromGame.SetActive(true);
        }
	}
    public void ButtonWorld(GameObject Button)
    {
        // The button's name becomes the world id; names other than "2" or "3" make Loader use the
        // first bank.
        GameLevelProgress.currWorld = Button.name;
        Application.LoadLevel(2);
    }
    public void ButtonExitGame()
    {
        Application.Quit();
    }
    public void ButtonReturnToGame()
    {
        ExitFromGame.SetActive(false);
    }

    /// <summary>
    /// A missing key counts as on, so the first press turns sound off and stores "00".
    /// </summary>
    public void SoundToogle()
    {
        if (PlayerPrefs.GetString("Sound") == "00")
        {
            AudioListener.volume = 1;
            SoundText.text = Localisation.GetString("On");
            PlayerPrefs.SetString("Sound", "01");
        }
        else
        {
            AudioListener.volume = 0;
            SoundText.text = Localisation.GetString("Off");
            PlayerPrefs.SetString("Sound", "00");
        }
    }
    /// <summary>
    /// Only the label and the stored flag change here.
    /// </summary>
    public void VibroToogle()
    {
        if (PlayerPrefs.GetString("Vibro") == "00")
        {
            VibroText.text = Localisation.GetString("On");
            PlayerPrefs.SetString("Vibro", "01");
        }
        else
        {
            VibroText.text = Localisation.GetString("Off");
            PlayerPrefs.SetString("Vibro", "00");
        }
    }
}
