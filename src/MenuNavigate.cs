using UnityEngine;

/// <summary>
/// Level-select cursor and the restart of the current level.
/// </summary>
public class MenuNavigate : MonoBehaviour
{
    public static int currLevelSelected = 1;

    /// <summary>
    /// Restarts GameLevelProgress.currLevel: the level counters go back, the lists a level fills are
    /// emptied (the scene load destroys their objects), and after a game over the lives and the
    /// world come back.
    /// </summary>
    public void PlayAgainThisLevelYesButton()
    {
        GameLevelProgress.aiCount = 20;
        GameLevelProgress.AIalreadySpawned = 0;
        GameLevelProgress.AIAlive = 0;
        BulletController.BulletsFromPlayer = 0;

        BaseManager.baseTexture.Clear();
        BonusesManager.bonusSpawned.Clear();
        AIMovement.bullets.Clear();
        InterfaceAI.InterfaceAIList.Clear();
        Map.spawnObjects.Clear();
        Map.allObject.Clear();
        AIMovement.sadasd.Clear();
        AITrigger.blowList.Clear();
        SpawnManager.tanks.Clear();

        if (GameLevelProgress.currWorld == "0")
        {
            GameLevelProgress.playerLifes = 3;
            GameLevelProgress.currWorld = GameLevelProgress.lastWorld;
        }
        GameLevelProgress.LevelSelected = true;
        Application.LoadLevel(2);
    }
}
