using UnityEngine;
using UnityEngine.UI;

public class FullScreenController : MonoBehaviour
{

    

    public Toggle yourToggle;

    void Start()
    {
        Toggle btn = yourToggle.GetComponent<Toggle>();
        // The listener is added before isOn is set below, so syncing the toggle also calls
        // TaskOnSelect.
        btn.onValueChanged.AddListener(delegate
        {
            TaskOnSelect(btn.isOn);
        });
        // Shows the current screen mode when the menu opens.
        if (Screen.fullScreen)
        {
            btn.isOn = true;
        }
        else
        {
            btn.isOn = false;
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
