/*
 * Spawns one random bonus. BonusMethod first moves every still-active earlier bonus far off
 * screen. The coroutine then picks one of the first six prefabs, places it on a random cell of a
 * 25 by 25 grid and records it in the shared list.
 */
using UnityEngine;
using System.Collections;

public class BonusesSpawn : MonoBehaviour {

    public GameObject[] BonusPrefabs;
    public static GameObject prefabToSpawn;
    public AudioSource SoundSpawnBonus;

    public void BonusMethod()
    {
        foreach (GameObject go in BonusesManager.bonusSpawned)
        {
            if (go.activeSelf)
                go.transform.position = new Vector3(5000,5000,0);
        }

        StartCoroutine(SpawnBonus());
    }

    IEnumerator SpawnBonus()
    {
        SoundSpawnBonus.Play();
        int RandomBonus = Random.Range(0, 6);
        prefabToSpawn = BonusPrefabs[RandomBonus];
        int randomX = Random.Range(0, 25);
        int randomY = Random.Range(0, 25);

        // Example: randomX 3 and randomY 2 give (112, 64, 0); only x gets the 16-unit offset.
        Vector3 SpawnPos = new Vector3(randomX * 32 + 16, randomY*32, 0);
        GameObject Spawn = Instantiate(prefabToSpawn, SpawnPos, Quaternion.identity);

        BonusesManager.bonusSpawned.Add (Spawn);

        yield return null;
    }
}
