/*
 * Hooks the assigned button so that a click loads the game scene through menuHelper.newGame.
 */
using UnityEngine;
using UnityEngine.UI;
public class newGameController : MonoBehaviour
{

    public Button yourButton;

    void Start()
    {
        Button btn = yourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        menuHelper.newGame();
    }
}
