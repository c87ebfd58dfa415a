using UnityEngine;
using UnityEngine.UI;

public class CreditsController : MonoBehaviour
{

    public Button yourButton;

    void Start()
    {
        // Fetches the Button component of the assigned button and wires the click handler once at
        // start.
        Button btn = yourButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        // credits loads the end scene, the final page.
        menuHelper.credits();
    }
}
