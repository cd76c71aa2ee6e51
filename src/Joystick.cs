/*
 * Turns pointer presses and drags on a background image into a direction vector of length at most
 * 1, and moves the knob image to match. OnPointerDown reuses the drag logic, while OnPointerUp and
 * Zero reset both the vector and the knob. Horizontal and Vertical return that vector, falling
 * back to the Horizontal and Vertical input axes on a zero component. The four direction objects
 * are switched so that at most one is active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    public Image joystickIMg;
    public Image bgImg;
    public GameObject joyHa;
    private Vector3 inputVector;
    private Touch touch;

    public GameObject LeftClickJoystick;
    public GameObject RightClickJoystick;
    public GameObject UpClickJoystick;
    public GameObject DownClickJoystick;
    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 position;
        // Converts the screen point into the background's local space; if the conversion fails,
        // the previous vector and knob position stay as they were.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out position))
        {
            // Dividing by the size and then doubling scales the offset, e.g. 50 units on a
            // 200-wide image gives 0.25 * 2 = 0.5; the screen y is stored in z.
            position.x = position.x / bgImg.rectTransform.sizeDelta.x;
            position.y = position.y / bgImg.rectTransform.sizeDelta.y;
            inputVector = new Vector3(position.x * 2, 0, position.y * 2);
            // Longer vectors are normalized, so a diagonal (1, 0, 1) becomes about (0.71, 0,
            // 0.71).
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;
            // The knob moves at most a third of the background size away from its anchor.
            joystickIMg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImg.rectTransform.sizeDelta.x / 3), inputVector.z * (bgImg.rectTransform.sizeDelta.y / 3));
        }
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        inputVector = Vector3.zero;
        joystickIMg.rectTransform.anchoredPosition = Vector3.zero;
    }
    public void Zero()
    {
        inputVector = Vector3.zero;
        joystickIMg.rectTransform.anchoredPosition = Vector3.zero;
    }
    public float Horizontal()
    {
        // A component of exactly zero falls back to the input axis, so keyboard or gamepad input
        // only applies while the stick is centred on that axis.
        if (inputVector.x != 0) return inputVector.x;
        else return Input.GetAxis("Horizontal");
    }
    public float Vertical()
    {
        if (inputVector.z != 0) return inputVector.z;
        else return Input.GetAxis("Vertical");
    }

    public void LeftClick()
    {
        LeftClickJoystick.SetActive(true);
        RightClickJoystick.SetActive(false);
        DownClickJoystick.SetActive(false);
        UpClickJoystick.SetActive(false);
    }
    public void RightClick()
    {
        LeftClickJoystick.SetActive(false);
        RightClickJoystick.SetActive(true);
        DownClickJoystick.SetActive(false);
        UpClickJoystick.SetActive(false);
    }
    public void UpClick()
    {
        LeftClickJoystick.SetActive(false);
        RightClickJoystick.SetActive(false);
        DownClickJoystick.SetActive(false);
        UpClickJoystick.SetActive(true);
    }
    public void DownClick()
    {
        LeftClickJoystick.SetActive(false);
        RightClickJoystick.SetActive(false);
        DownClickJoystick.SetActive(true);
        UpClickJoystick.SetActive(false);
    }
    public void UnClickAll()
    {
        LeftClickJoystick.SetActive(false);
        RightClickJoystick.SetActive(false);
        DownClickJoystick.SetActive(false);
        UpClickJoystick.SetActive(false);
    }
}
