/*
 * Plain data holder for a map id, a colour and an x offset.
 */
using UnityEngine;

public class Block :MonoBehaviour
{
    public int mapId;
    public Color32 colorId;
    public float xOffset;
}
