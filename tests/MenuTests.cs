/*
 * Checks the menu scene's canvases, buttons and settings controls, and the Settings canvas opened
 * from the game's pause canvas. With no shared setup, each test loads its own scene and then
 * drives clicks, toggles and slides through SceneTest.Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuOpensWithItsBackdropAndSettingsHidden()
    {
        Load(menuHelper.menuSceneName);
        Assert.True(menuHelper.helperMenuCanvas.enabled);
        Assert.Equal("Backdrop", menuHelper.helperMenuCanvas.GetComponent<Image>().sprite.name);
        Assert.False(menuHelper.helperSettingsCanvas.enabled);
    }

    [Fact]
    public void NewGameLoadsTheGameScene()
    {
        Load(menuHelper.menuSceneName);
        Run("click NewGame");
        Assert.Equal(menuHelper.gameSceneName, ScenePath);
    }

    [Fact]
    public void SettingsBackReturnsToTheCanvasThatOpenedIt()
    {
        Load(menuHelper.menuSceneName);
        Run("click Settings");
        Assert.True(menuHelper.helperSettingsCanvas.enabled);
        Assert.False(menuHelper.helperMenuCanvas.enabled);
        Run("click Back");
        Assert.False(menuHelper.helperSettingsCanvas.enabled);
        Assert.True(menuHelper.helperMenuCanvas.enabled);

        Load(menuHelper.gameSceneName);
        // Opened from the pause canvas, Settings hides that canvas, and Back restores it instead
        // of the main menu.
        Run("key Escape", "click Settings");
        Assert.False(menuHelper.helperPauseCanvas.enabled);
        Run("click Back");
        Assert.True(menuHelper.helperPauseCanvas.enabled);
        Assert.False(menuHelper.helperSettingsCanvas.enabled);
    }

    [Fact]
    public void FullScreenToggleShowsTheModeAndSetsIt()
    {
        // Screen.fullScreen is set before each load because the toggle takes its state from the
        // screen mode when the scene loads.
        Screen.fullScreen = false;
        Load(menuHelper.menuSceneName);
        Assert.False(Get<Toggle>("FullScreen").isOn);
        Screen.fullScreen = true;
        Load(menuHelper.menuSceneName);
        Assert.True(Get<Toggle>("FullScreen").isOn);
        Run("toggle FullScreen");
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void VolumeSliderSetsTheVolumeAndShowsAWholePercent()
    {
        Load(menuHelper.menuSceneName);
        Run("slide Volume 0.456");
        Assert.Equal(0.456f, AudioListener.volume);
        // 0.456 shows as 45%, not 46%, so the percentage is truncated to a whole number rather
        // than rounded.
        Assert.Equal("45%", Get<Text>("VolumeText").text);
    }

    [Fact]
    public void CreditsLoadsTheEndPageAndExitQuits()
    {
        Load(menuHelper.menuSceneName);
        Run("click Credits");
        Assert.Equal(menuHelper.endSceneName, ScenePath);

        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Load(menuHelper.menuSceneName);
        Run("click Exit");
        // The handler is removed before the assert, so a failure cannot leave it attached to the
        // static quitting event for later tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
