using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scripts keep their state in statics, as in Unity: each test starts the example afresh and
/// sets what it relies on.
/// </summary>
public abstract class GameTest
{
    protected static void Boot(string culture = "en-US")
    {
        CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1024, 600, true);
        Time.timeScale = 1;
        SceneManager.quit = false;
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Input.SetKey("escape", false);
        CameraAspect.aspectSamsung = false;
        GameLevelProgress.playerLifes = 3;
        GameLevelProgress.playerTankLevel = 1;
        GameLevelProgress.score = 0;
        GameLevelProgress.timeStop = false;
        GameLevelProgress.LevelSelected = false;
        PlayerController.permissionActions = true;
        Scenes.Register();
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// From the start to the cartridge screen of a world.
    /// </summary>
    protected static void Cartridge(string world = "1", string culture = "en-US")
    {
        Boot(culture);
        Do("wait 3.02", "click " + world, "wait 0.06");
    }

    /// <summary>
    /// From the start into a level, 3 s after its objects started: the tank's release is over.
    /// </summary>
    protected static void Play(int level = 1)
    {
        Cartridge();
        Do("click " + level, "wait 5.2");
    }

    protected static GameObject Shell => AIMovement.bullets[0];

    /// <summary>
    /// Fires the player's first shell upward and puts it 11 units below a point, so that it meets
    /// the point in its next step at either speed.
    /// </summary>
    protected static void ShootAt(float x, float y)
    {
        Do("click Fire1");
        Shell.transform.position = new Vector3(x, y - 11, 0);
        Do("wait 0.02");
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Command(line);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static T One<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();

    protected static GameObject Player => Find("Player");

    protected static GameObject[] Active(string name) => SceneManager.Objects().Where(go => go.name == name).ToArray();
}
