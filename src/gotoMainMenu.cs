/*
 * On click, hides the settings canvas and re-enables whichever canvas opened it, through
 * menuHelper.exitSettings.
 */
using UnityEngine;
using UnityEngine.UI;

public class gotoMainMenu : MonoBehaviour
{
    public Button yourButton;

    void Start()
    {
        Button btn = yourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
            menuHelper.exitSettings();
    }
}
