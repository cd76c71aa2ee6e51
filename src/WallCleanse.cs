using UnityEngine;

public class WallCleanse : MonoBehaviour
{
	/// <summary>
	/// Parts still standing. WallTrigger calls Cleanse when this reaches 0.
	/// </summary>
	public int wallsAlive = 4;

	public void Cleanse()
	{
        // The int cast applies before /32, so the truncated position is divided: x = 100 gives
        // column 3.
        int xT = (int) gameObject.transform.position.x/32; //переводим позицию из GameObject в map[][]
        int yT = (int) gameObject.transform.position.y/32; //переводим позицию из GameObject в map[][]
        Map.map[yT, xT] = 0;
		gameObject.SetActive(false);
	}

    public void SetPositionOnMatrix()
    {
        int xT = (int)gameObject.transform.position.x / 32; //переводим позицию из GameObject в map[][]
        int yT = (int)gameObject.transform.position.y / 32; //переводим позицию из GameObject в map[][]
        // Writes 5 back into the grid cell under this object.
        Map.map[yT, xT] = 5;
    }
}
