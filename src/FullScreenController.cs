/*
 * Keeps a UI toggle and the window's full-screen mode in step: the listener writes the toggle's
 * state to Screen.fullScreen, and Start then sets the toggle from the current mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreenController : MonoBehaviour
{

    

    public Toggle yourToggle;

    void Start()
    {
        Toggle toggle = yourToggle.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(delegate
        {
            TaskOnSelect(toggle.isOn);
        });
        // The listener is attached first, so if this assignment changes isOn, TaskOnSelect runs
        // and reapplies the same mode.
        if (Screen.fullScreen)
        {
            toggle.isOn = true;
        }
        else
        {
            toggle.isOn = false;
        }
    }

    void TaskOnSelect(bool value)
    {
        if (value)
        {
            Screen.fullScreen = true;
        }
        else
        {
            Screen.fullScreen = false;
        }
    }
}
