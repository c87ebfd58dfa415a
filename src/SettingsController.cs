/*
 * Opens the settings canvas on click and passes this button's parent, so menuHelper can hide that
 * canvas and return to it later.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsController : MonoBehaviour
{

    public Button yourButton;

    void Start()
    {
        Button btn = yourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
            menuHelper.settings(transform.parent);
    }
}
