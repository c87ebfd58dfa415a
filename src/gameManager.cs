/*
 * Sets up the UI and player at startup and handles pause and debug-zoom input each frame. Awake
 * swaps each prefab canvas for a scene instance, hides both menus, gives them the backdrop sprite
 * and publishes the canvases and player through static helper fields, which are therefore set only
 * once Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameManager : MonoBehaviour {
    public Canvas pauseMenuCanvas;
    public Canvas settingsMenuCanvas;
    public Canvas HUDCanvas;
    public Canvas toolTipCanvas;
    public Sprite menuBackdrop;
    private float startCameraSize;

    public Player player;

    private float zoom = 1.0f;

    void Awake() {
        // The fields start as prefab references, and the copies replace them so the helpers below
        // receive the live instances.
        pauseMenuCanvas = Object.Instantiate(pauseMenuCanvas);
        settingsMenuCanvas = Object.Instantiate(settingsMenuCanvas);
        HUDCanvas = Object.Instantiate(HUDCanvas);
        toolTipCanvas = Object.Instantiate(toolTipCanvas);

        menuHelper.helperPauseCanvas = pauseMenuCanvas;
        pauseMenuCanvas.GetComponent<Canvas>().enabled = false;
        menuHelper.helperSettingsCanvas = settingsMenuCanvas;
        settingsMenuCanvas.GetComponent<Canvas>().enabled = false;

        pauseMenuCanvas.GetComponent<Image>().sprite = menuBackdrop;
        settingsMenuCanvas.GetComponent<Image>().sprite = menuBackdrop;

        HUDHelper.HUDCanvas = HUDCanvas;
        HUDHelper.toolTipCanvas = toolTipCanvas;

        startCameraSize = Camera.main.orthographicSize;

        playerHelper.player = player;
        playerHelper.checkpoint = player.transform.position;
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P)) {
            menuHelper.isPaused = true;
            pauseMenuCanvas.GetComponent<Canvas>().enabled = true;
        }

        if (playerHelper.debug) {
            if (Mathf.Abs(Input.mouseScrollDelta.y) > 0) {
                // This zooms only while the size stays positive: at size 1, a scroll of 1 would
                // reach 0, so it is skipped.
                if (Camera.main.orthographicSize - Input.mouseScrollDelta.y > 0) {
                    Camera.main.orthographicSize -= Input.mouseScrollDelta.y;
                }
            }
        }
    }
}
