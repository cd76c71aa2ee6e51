/*
 * Holds session state in static fields and, each physics step, checks whether the level has ended.
 * When aiCount or playerLifes reaches 0, it sets gameOverState and starts one cleanup coroutine.
 * After 1 second (cleared) or 5 seconds (lives lost), that coroutine destroys every object in the
 * static lists of Map, AIMovement, AITrigger, SpawnManager, InterfaceAI, BonusesManager and
 * BaseManager. It then empties those lists and swaps the play view for the score screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLevelProgress : MonoBehaviour
{
    public GameObject ScreenScore;
    public GameObject PlayController;
    public GameObject GameOverSprite;

    // ТЕКУЩИЕ ХП, "УРОВЕНЬ УГРОЗЫ", И УРОВЕНЬ СЛОЖНОСТИ
    public static int playerLifes = 3;
    public static int playerBase = 1;
    public static int playerTankLevel = 1;
    /// <summary>
    /// InitializeMenu replaces this default only with a stored score above 20000.
    /// </summary>
    public static int HiScore = 20000;
    public static int currLevel = 1;
    public static bool gameOverState = false;
    /// <summary>
    /// Loader reads "1", "2" or "3" as a level bank; a menu button's name sets this, and game over
    /// overwrites it with "0".
    /// </summary>
    public static string currWorld;
    /// <summary>
    /// Keeps the world that was active before currWorld became "0".
    /// </summary>
    public static string lastWorld;
	// ТЕКУЩИЕ ХП, "УРОВЕНЬ УГРОЗЫ", И УРОВЕНЬ СЛОЖНОСТИ


    // ПРОЧЕЕ
    public static bool shield;
    public static int score = 0;
    /// <summary>
    /// Reaching 0 ends the level as cleared.
    /// </summary>
    public static int aiCount = 20;
    /// <summary>
    /// SpawnManager stops activating tanks once this reaches 20.
    /// </summary>
    public static int AIalreadySpawned = 0;
    /// <summary>
    /// SpawnManager pauses spawning while 4 are alive.
    /// </summary>
    public static int AIAlive = 0;
    public static int FirstAIDead = 0;
    public static int SecondAIDead = 0;
    public static int ThirdAIDead = 0;
    public static int FourthAIDead = 0;
    public static bool LevelSelected = false;
    public static int passedLevels = 0;
    public static bool timeStop;
    public static bool sounds = true;
	public static bool RandomPermission = true;
    //ПРОЧЕЕ
    void FixedUpdate()
    {
        // These checks repeat every step after the end, so clearStarted stops the coroutine from
        // starting twice, while the lines outside the guard keep running.
        if (aiCount == 0)
        {
            gameOverState = true;

            if (!clearStarted)
            {
                StartCoroutine(WaitTillClear());
            }
            AIMovement.SMove.Stop();
        }
        // If both counters hit 0 in the same step, the first branch has already set clearStarted,
        // so the game-over coroutine never starts and currWorld is left unchanged.
        if (playerLifes == 0)
        {
            gameOverState = true;
        
			if (!clearStarted)
			{
				StartCoroutine(WaitTillClearGameOver());
                // Inside the guard, so a later step cannot copy "0" into lastWorld.
                lastWorld = currWorld;
                currWorld = "0";			
			}
            PlayerController.permissionActions = false;
            LevelSelected = false;
        }        
    }
    /// <summary>
    /// Never reset here, so each instance runs at most one cleanup.
    /// </summary>
    bool clearStarted = false;

    IEnumerator WaitTillClear()
    {
        clearStarted = true;
		
        // The cleared level is torn down after one second; the game-over path waits five.
        yield return new WaitForSeconds(1f);
		
		foreach (GameObject go in Map.allObject)
        {
            Destroy(go);
        }
        foreach (GameObject go in AIMovement.sadasd)
        {
            Destroy(go);
        }
        foreach (GameObject go in AITrigger.blowList)
        {
            Destroy(go);
        }
        foreach (GameObject go in SpawnManager.tanks)
        {
            Destroy(go);
        }
        foreach (GameObject go in Map.spawnObjects)
        {
            Destroy(go);
        }
        foreach (GameObject go in InterfaceAI.InterfaceAIList)
        {
            Destroy(go);
        }
        foreach (GameObject go in AIMovement.bullets)
        {
            Destroy(go);
        }
		foreach (GameObject go in BonusesManager.bonusSpawned)
        {
            Destroy(go);
        }
		// baseTexture holds Wall components, so this destroys components; their GameObjects are
		// also listed in Map.allObject.
		foreach (Wall wall in BaseManager.baseTexture)
        {
            Destroy(wall);
        }
        // The static lists outlive the scene, so they are emptied to start the next level with
        // none of these objects.
        BaseManager.baseTexture.Clear();
        BonusesManager.bonusSpawned.Clear();
        AIMovement.bullets.Clear();
        InterfaceAI.InterfaceAIList.Clear();
        Map.spawnObjects.Clear();
        Map.allObject.Clear();
        AIMovement.sadasd.Clear();
        AITrigger.blowList.Clear();
        SpawnManager.tanks.Clear();

        // permissionActions goes back to true, undoing the false set on game over.
        PlayController.SetActive(false);
        PlayerController.permissionActions = true;
        GameOverSprite.SetActive(false);
        ScreenScore.SetActive(true);
    }

    /// <summary>
    /// Same teardown as WaitTillClear after five seconds; both bodies must list the same
    /// collections.
    /// </summary>
    IEnumerator WaitTillClearGameOver()
    {
        clearStarted = true;

        yield return new WaitForSeconds(5f);

        foreach (GameObject go in Map.allObject)
        {
            Destroy(go);
        }
        foreach (GameObject go in AIMovement.sadasd)
        {
            Destroy(go);
        }
        foreach (GameObject go in AITrigger.blowList)
        {
            Destroy(go);
        }
        foreach (GameObject go in SpawnManager.tanks)
        {
            Destroy(go);
        }
        foreach (GameObject go in Map.spawnObjects)
        {
            Destroy(go);
        }
        foreach (GameObject go in InterfaceAI.InterfaceAIList)
        {
            Destroy(go);
        }
        foreach (GameObject go in AIMovement.bullets)
        {
            Destroy(go);
        }
        foreach (GameObject go in BonusesManager.bonusSpawned)
        {
            Destroy(go);
        }
        foreach (Wall wall in BaseManager.baseTexture)
        {
            Destroy(wall);
        }
        BaseManager.baseTexture.Clear();
        BonusesManager.bonusSpawned.Clear();
        AIMovement.bullets.Clear();
        InterfaceAI.InterfaceAIList.Clear();
        Map.spawnObjects.Clear();
        Map.allObject.Clear();
        AIMovement.sadasd.Clear();
        AITrigger.blowList.Clear();
        SpawnManager.tanks.Clear();

        PlayController.SetActive(false);
        PlayerController.permissionActions = true;
        GameOverSprite.SetActive(false);
        ScreenScore.SetActive(true);
    }
}
