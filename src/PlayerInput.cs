/*
 * Broadcasts a button name to every OnPlayerInput subscriber, then shows the pressed-state object
 * for Fire1, or the second button's object for any other name; UnClickFire1 and UnClick hide them
 * again.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    public delegate void Input(string buttonName);
    public static event Input OnPlayerInput;
    public GameObject ButtonFireClicked;
    public GameObject ButtonFireClicked2;

    public void PressButton(string buttonName)
    {
        // With no subscribers the event is null, so the check keeps the call from throwing.
        if (OnPlayerInput != null)
            OnPlayerInput(buttonName);
        if (buttonName == "Fire1") Fire1();
        else Fire2();
    }
    private void Fire1()
    {
        ButtonFireClicked.SetActive(true);
    }
    public void UnClickFire1()
    {
        ButtonFireClicked.SetActive(false);
    }
    private void Fire2()
    {
        ButtonFireClicked2.SetActive(true);
    }
    public void UnClick()
    {
        ButtonFireClicked2.SetActive(false);
    }
}
