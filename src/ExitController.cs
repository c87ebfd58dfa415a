/*
 * Hooks the assigned button so that a click quits the application through menuHelper.exitGame.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExitController : MonoBehaviour
{

    public Button yourButton;

    void Start()
    {
        Button btn = yourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        menuHelper.exitGame();
    }
}
