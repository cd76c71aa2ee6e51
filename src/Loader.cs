/*
 * Turns a level image into a grid of block ids and maps ids back to prefabs. GetLevelMap loads
 * Resources texture Levels/N, with N offset by 35 for world "2" and 70 for "3". Each pixel's
 * colour is matched against the blocks list to give its mapId, or 0 when no block matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class Loader : MonoBehaviour
{
	public List<Block> blocks = new List<Block>();

	public int[,] GetLevelMap(int levelId)
    {
        if (GameLevelProgress.currWorld == "1")
        {
            return ConvertTextureMapToArrayMap((Texture2D)Resources.Load("Levels/" + levelId));
        }
        else if (GameLevelProgress.currWorld == "2")
        {
            return ConvertTextureMapToArrayMap((Texture2D)Resources.Load("Levels/" + (levelId + 35)));
        }
        else if (GameLevelProgress.currWorld == "3")
        {
            return ConvertTextureMapToArrayMap((Texture2D)Resources.Load("Levels/" + (levelId + 70)));
        }
        else
        {
            return ConvertTextureMapToArrayMap((Texture2D)Resources.Load("Levels/" + levelId));
        }
    }
	
	private int[,] ConvertTextureMapToArrayMap(Texture2D mapTexture)
	{
		// Rows follow pixel y, which Unity counts from the bottom, so row 0 is the texture's
		// bottom row.
		int[,] map = new int[mapTexture.height, mapTexture.width];

		for (int h = 0; h < mapTexture.height; h++)
		for (int w = 0; w < mapTexture.width; w++)
		map[h, w] = ConvertColorIdToMapId(mapTexture.GetPixel(w, h));

		return map;
	}

	private int ConvertColorIdToMapId(Color colorId)
	{
		// Alpha clamps to 255 in Color32, so only red, green and blue decide the match.
		colorId.a = 255f;

		foreach (Block block in blocks)
		if (block.colorId.Equals((Color32)colorId)) return block.mapId;

		return 0;
	}

	public GameObject GetSpawnableObjectByMapId(int mapId)
	{
		foreach (Block block in blocks)
		if (block.mapId == mapId) return block.gameObject;

		return null;
	}
}
