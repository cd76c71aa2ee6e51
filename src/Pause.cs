using UnityEngine;

/// <summary>
/// The pause button stops game time, which holds PlayerController and every WaitForSeconds;
/// UnPause starts it again.
/// </summary>
public class Pause : MonoBehaviour
{
    public void PauseGame()
    {
        Time.timeScale = 0;
    }

    public void UnPause()
    {
        Time.timeScale = 1;
    }
}
