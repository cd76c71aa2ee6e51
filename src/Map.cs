/*
 * Loads the current level's grid on Awake and builds it in the scene. CreateMap instantiates the
 * prefab for each non-empty cell and records every clone in allObject. Walls with id 5 also go to
 * BaseManager.baseTexture, and spawn points with id 3 to spawnObjects. It then enables Menu, and
 * Pause one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Map : MonoBehaviour
{
	public static List<GameObject> allObject = new List<GameObject>();
	public static List<GameObject> spawnObjects = new List<GameObject>();
    public Loader loader;

	/// <summary>
	/// A separate load of the same level that CreateMap does not edit, so spawn cells keep id 3
	/// here.
	/// </summary>
	public static int[,] mapFPlayer;
	public static int[,] map;
	public static int mapWidth;
	public static int mapHeight;
    public Button Pause;
    public Button Menu;

    void Awake()
	{
        GameLevelProgress.gameOverState = false;
		map = loader.GetLevelMap(GameLevelProgress.currLevel);
        mapFPlayer = loader.GetLevelMap(GameLevelProgress.currLevel);
        mapWidth = map.GetLength(1);
		mapHeight = map.GetLength(0);
		StartCoroutine(CreateMap());
	}

	IEnumerator CreateMap()
	{
		for (int h = 0; h < mapHeight; h++)
        {
			for (int w = 0; w < mapWidth; w++)
			{
				GameObject prefab = loader.GetSpawnableObjectByMapId(map[h, w]);

				if (prefab == null) continue;

				// Cell (2, 5) lands at x = 160 + xOffset, y = 64, at 32 units per cell.
				Vector3 spawnPosition = new Vector3((prefab.GetComponent<Block>().xOffset) + (w*32), h*32, 0);
				GameObject clone = Instantiate(prefab, spawnPosition, Quaternion.identity);

				if (clone.GetComponent<Block>().mapId == 5)
                {
					BaseManager.baseTexture.Add(clone.GetComponent<Wall>());
                }
                if (clone.GetComponent<Block>().mapId == 3)
                {
                    spawnObjects.Add(clone);
                    // The spawn cell reads as empty in map once its object exists.
                    map[h, w] = 0;
                }
                allObject.Add(clone);
			}
        }
        StartCoroutine(CorPauseInter());
        Menu.interactable = true;
        yield return null;
	}
	IEnumerator CorPauseInter()
    {
		yield return new WaitForSeconds(1f);
        GameLevelProgress.RandomPermission = true;
        GameLevelProgress.timeStop = false;
		Pause.interactable = true;
    }
}
