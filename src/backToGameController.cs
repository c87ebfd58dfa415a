/*
 * On click, clears menuHelper.isPaused and then hides the pause canvas through
 * menuHelper.backToGame.
 */
using UnityEngine;
using UnityEngine.UI;
public class backToGameController : MonoBehaviour
{

    public Button yourButton;

    void Start()
    {
        Button btn = yourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        menuHelper.isPaused = false;
            menuHelper.backToGame();
    }
}
