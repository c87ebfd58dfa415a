/*
 * Keeps static menu state: scene paths, the canvases that MenuManager publishes, a pause flag, and
 * the canvas that opened settings. settings records that opener and exitSettings restores it, so
 * settings must be called before exitSettings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class menuHelper
{
    /// <summary>
    /// SceneManager.LoadScene accepts a full asset path as well as a scene name.
    /// </summary>
    public static string gameSceneName = "Assets/Scenes/main.unity";
    public static string menuSceneName = "Assets/Scenes/MainMenuScene.unity";
    public static string endSceneName = "Assets/Scenes/EndScene.unity";
    public static Canvas helperMenuCanvas;
    public static Canvas helperSettingsCanvas;
    public static Canvas helperPauseCanvas;

    public static bool isPaused = false;

    static Canvas previousCanvas;

    public static void newGame()
    {
        SceneManager.LoadScene(gameSceneName);
        // LoadScene finishes on the next frame, so the log below still reports the scene that is
        // currently active.
        previousCanvas = null;
        Debug.Log(SceneManager.GetActiveScene().path);
        
    }

    public static void restartGame()
    {
        SceneManager.LoadScene(gameSceneName);
    }

    public static void exitGame()
    {
        Application.Quit();
    }

    public static void settings(Transform myObject)
    {
        // The caller's transform must carry a Canvas; it is hidden now and re-shown by
        // exitSettings.
        previousCanvas = myObject.GetComponent<Canvas>();
        helperSettingsCanvas.GetComponent<Canvas>().enabled = true;
        previousCanvas.GetComponent<Canvas>().enabled = false;
    }

    public static void credits()
    {
        SceneManager.LoadScene(endSceneName);
    }

    public static void exitSettings()
    {
        helperSettingsCanvas.GetComponent<Canvas>().enabled = false;
        previousCanvas.GetComponent<Canvas>().enabled = true;
    }

    public static void backToGame()
    {
        helperPauseCanvas.GetComponent<Canvas>().enabled = false;
    }

}
