/*
 * Clones the menu and settings canvas prefabs and publishes the clones through menuHelper. It
 * shows only the main menu and gives both canvases the same backdrop sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public Canvas menuCanvas;
    public Canvas settingsMenuCanvas;

    public Sprite menuBackdrop;

    

    // Start is called before the first frame update
    void Start()
    {
        // The fields are replaced with the scene instances, so later changes and menuHelper calls
        // act on the copies, not on the prefabs.
        menuCanvas = Instantiate<Canvas>(menuCanvas);
        settingsMenuCanvas = Instantiate<Canvas>(settingsMenuCanvas);

        menuHelper.helperMenuCanvas = menuCanvas;
        menuHelper.helperSettingsCanvas = settingsMenuCanvas;

        menuCanvas.GetComponent<Canvas>().enabled = true;
        settingsMenuCanvas.GetComponent<Canvas>().enabled = false;

        menuCanvas.GetComponent<Image>().sprite = menuBackdrop;
        settingsMenuCanvas.GetComponent<Image>().sprite = menuBackdrop;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
