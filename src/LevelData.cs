/*
 * Per-level enemy tank prefabs; SpawnManager reads the first 20 in spawn order.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelData : MonoBehaviour
{
	public List<GameObject> tankPrefabs = new List<GameObject>();
}
