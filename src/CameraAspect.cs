using UnityEngine;

public class CameraAspect : MonoBehaviour {

	public Camera mainCam;
	public static bool aspectSamsung = false;
	
	private float windowaspect;
	private float targetaspect;

	
	void Start () {
		windowaspect = (float)Screen.width / Screen.height;
		if (aspectSamsung)
		{
			targetaspect = 1.6f;
			windowaspect = 1.6f;
			mainCam.transform.position = new Vector3(470, 430, -10);
			mainCam.orthographicSize = 482;
		}
		else
			targetaspect = 1.7066667f;



		// Letterboxing example: a 4:3 screen gives 1.333 / 1.7067 ≈ 0.78, so the viewport is 78%
		// tall and centred vertically. A wider screen is pillarboxed the same way.
		float scaleheight = windowaspect / targetaspect;

		if (scaleheight == 1)
		{
			mainCam.rect = new Rect(0, 0, 1, 1);
		}
		else if (scaleheight < 1)
		{
			float scalewidth = 1 - scaleheight;
			mainCam.rect = new Rect(0,scalewidth/2,1,1-scalewidth);
		}
		else
		{
			float scalewidth = 1 / scaleheight;
			mainCam.rect = new Rect((1-scalewidth)/2,0,scalewidth,1);
		}
	}
}
