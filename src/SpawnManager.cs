/*
 * Releases a level's 20 enemy tanks. One second after Start it creates them all inactive at Map's
 * spawn points. SpawnFormula then loops on a level-based delay, activating the next tank while
 * fewer than 20 are out and spawning is allowed. Spawning pauses at 4 alive, and the component
 * disables itself on game over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public List<LevelData> levels = new List<LevelData>();
    public static List<GameObject> tanks = new List<GameObject>();
    int curSpawn = 0;
    int curTank = 0;
    bool permissionSpawn = true;
    void FixedUpdate()
    {
        if (GameLevelProgress.gameOverState)
        {
            gameObject.SetActive(false);
        }
    }
    void Start ()
    {
        StartCoroutine(WaitSec());
        StartCoroutine(SpawnFormula());
    }

    IEnumerator SpawnFormula()
    {
        // Re-allowed only if fewer than 4 are alive at the start of a cycle, before the wait.
        if (GameLevelProgress.AIAlive < 4)
        {
            permissionSpawn = true;
        }
        
        // Level 1 waits (100 - 2) * 60 / 1000 = 5.88 s; level 10 waits 4.8 s.
        yield return new WaitForSeconds((100f-(GameLevelProgress.currLevel*2f))* 60f/1000f); //формула спавна из финального доки на английском по геймдизайну   
        if (GameLevelProgress.AIalreadySpawned < 20 && permissionSpawn)
        {
            tankSetActive();
        }
        StartCoroutine(SpawnFormula());
    }

    private void tankSetActive()
    {
        if (GameLevelProgress.AIalreadySpawned < 20)
        {
            GameLevelProgress.AIalreadySpawned++;

            tanks[curTank].SetActive(true);

            // Icons are hidden from the end of the list, so tank 0 hides icon 19.
            InterfaceAI.InterfaceAIList[19 - curTank].SetActive(false);

            // The 4th, 11th and 18th tanks released carry a bonus.
            if (curTank == 3 || curTank == 10 || curTank == 17)
            {
                tanks[curTank].GetComponent<Animator>().SetBool("BonusSpawn", true);
                tanks[curTank].GetComponent<AITrigger>().bonus = true;
            }
            GameLevelProgress.AIAlive++;

            if (GameLevelProgress.AIAlive == 4)
            {
                permissionSpawn = false;
            }
            if (curTank < 19)
            {
                curTank++;
            }
        }
    }
    void spawnTanks()
    {
        for (int i = 0; i < 20; i++)
        {
            // Incremented before use and reset to -1 after 2, so tanks 0 to 5 take points 1, 2, 0,
            // 1, 2, 0.
            curSpawn++;
            Vector3 spawnPosition = Map.spawnObjects[curSpawn].transform.position;

            GameObject tank = Instantiate(levels[GameLevelProgress.currLevel - 1].tankPrefabs[i], spawnPosition, Quaternion.identity);
            tank.SetActive(false);
            tanks.Add(tank);

            if (curSpawn == 2)
            {
                curSpawn = -1;
            }
        }
    }
    IEnumerator WaitSec()
    {
        yield return new WaitForSeconds(1f);
        spawnTanks();

    }
}
