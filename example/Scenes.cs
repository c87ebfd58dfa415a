/*
 * Builds the game's scenes in code and registers a builder for each of the three scene names that
 * menuHelper gives, so LoadScene can run them. Register first builds the shared canvases and the
 * fireball, then the registered builders run on each load. The builders create fresh root objects
 * and wire them to the shared objects through fields on MenuManager, gameManager and Player; the
 * end scene holds only a FinalPage. Some fields are filled by reflection: the yourButton of each
 * button controller and every public field that HUDManager declares.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the three scenes that menuHelper names, in code, with blank placeholder
/// art, and registers them with the SceneManager. The prefabs are built once, outside every scene.
/// </summary>
public static class Scenes
{
    static Canvas menuCanvas, settingsCanvas, pauseCanvas, hudCanvas, toolTipCanvas;
    static Fireball fireball;

    public static void Register()
    {
        // fireball is assigned last in BuildPrefabs, so it marks a finished build. A second call
        // returns without building or registering again.
        if (fireball != null)
        {
            return;
        }
        BuildPrefabs();
        SceneManager.Register(menuHelper.menuSceneName, BuildMenu);
        SceneManager.Register(menuHelper.gameSceneName, BuildGame);
        SceneManager.Register(menuHelper.endSceneName, () => Make("FinalPage", null, typeof(FinalPage)));
    }

    static GameObject Make(string name, GameObject parent, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        // The parent is set after construction, and a null parent leaves a root. Because the
        // transform keeps its zero local position, each child made here sits at its parent's world
        // position.
        g.transform.parent = parent?.transform;
        return g;
    }

    static GameObject Put(string name, float x, float y, params Type[] types)
    {
        GameObject g = Make(name, null, types);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static Sprite Blank(string name)
    {
        // Each call makes a new sprite, so two blank sprites with the same name are still
        // different objects.
        return new Sprite { name = name };
    }

    static GameObject Ui(string name, GameObject parent, params Type[] types)
    {
        // RectTransform is put first in the list, and GameObject then uses it as the transform in
        // place of a plain Transform.
        return Make(name, parent, types.Prepend(typeof(RectTransform)).ToArray());
    }

    /// <summary>A child with a Button that the controller's yourButton holds.</summary>
    static void AddButton(GameObject canvas, string name, Type controller)
    {
        GameObject b = Ui(name, canvas, typeof(Button), controller);
        // The controller must declare a public field named yourButton. Otherwise GetField returns
        // null and the SetValue call throws.
        controller.GetField("yourButton").SetValue(b.GetComponent<MonoBehaviour>(), b.GetComponent<Button>());
    }

    static void BuildPrefabs()
    {
        GameObject menu = Ui("MenuCanvas", null, typeof(Canvas), typeof(Image));
        AddButton(menu, "NewGame", typeof(newGameController));
        AddButton(menu, "Settings", typeof(SettingsController));
        AddButton(menu, "Credits", typeof(CreditsController));
        AddButton(menu, "Exit", typeof(ExitController));
        menuCanvas = menu.GetComponent<Canvas>();

        GameObject settings = Ui("SettingsCanvas", null, typeof(Canvas), typeof(Image));
        GameObject toggle = Ui("FullScreen", settings, typeof(Toggle), typeof(FullScreenController));
        toggle.GetComponent<FullScreenController>().yourToggle = toggle.GetComponent<Toggle>();
        GameObject slider = Ui("Volume", settings, typeof(Slider), typeof(VolumeSliderController));
        VolumeSliderController volume = slider.GetComponent<VolumeSliderController>();
        volume.yourSlider = slider.GetComponent<Slider>();
        // The slider starts at 1, the same as the starting value of AudioListener.volume.
        volume.yourSlider.value = 1;
        volume.yourVolumeText = Ui("VolumeText", settings, typeof(Text)).GetComponent<Text>();
        AddButton(settings, "Back", typeof(gotoMainMenu));
        settingsCanvas = settings.GetComponent<Canvas>();

        GameObject pause = Ui("PauseCanvas", null, typeof(Canvas), typeof(Image));
        AddButton(pause, "Resume", typeof(backToGameController));
        AddButton(pause, "Settings", typeof(SettingsController));
        AddButton(pause, "Exit", typeof(ExitController));
        pauseCanvas = pause.GetComponent<Canvas>();

        GameObject hud = Ui("HUDCanvas", null, typeof(Canvas), typeof(Text));
        // Adds eight images, Symbol0 to Symbol7, as children of the HUD canvas.
        for (int i = 0; i < 8; i++)
        {
            Ui("Symbol" + i, hud, typeof(Image));
        }
        hudCanvas = hud.GetComponent<Canvas>();

        GameObject tip = Ui("ToolTipCanvas", null, typeof(Canvas));
        tip.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 600);
        Ui("Box", tip, typeof(Image));
        Ui("Tip", tip, typeof(Text));
        toolTipCanvas = tip.GetComponent<Canvas>();
        // Its Canvas starts disabled, so Play.Show leaves the tooltip canvas out until a script
        // enables it.
        toolTipCanvas.enabled = false;

        fireball = Make("Fireball", null, typeof(Fireball), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer)).GetComponent<Fireball>();
    }

    static void BuildMenu()
    {
        // The MenuManager is the only object this scene builds itself. The canvases it is given
        // are the shared ones from BuildPrefabs.
        MenuManager manager = Make("MenuManager", null, typeof(MenuManager)).GetComponent<MenuManager>();
        manager.menuCanvas = menuCanvas;
        manager.settingsMenuCanvas = settingsCanvas;
        manager.menuBackdrop = Blank("Backdrop");
    }

    static void BuildGame()
    {
        // Fields set in these builders are already in place when Awake runs, because Engine.Load
        // wakes the root objects only after the builder returns.
        gameManager manager = Make("GameManager", null, typeof(gameManager)).GetComponent<gameManager>();
        manager.pauseMenuCanvas = pauseCanvas;
        manager.settingsMenuCanvas = settingsCanvas;
        manager.HUDCanvas = hudCanvas;
        manager.toolTipCanvas = toolTipCanvas;
        manager.menuBackdrop = Blank("Backdrop");

        HUDManager hud = Make("HUDManager", null, typeof(HUDManager)).GetComponent<HUDManager>();
        // Every public instance field declared on HUDManager itself gets a blank sprite named
        // after the field. A field of any type that cannot hold a Sprite would make SetValue
        // throw.
        foreach (FieldInfo f in typeof(HUDManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            f.SetValue(hud, Blank(f.Name));
        }

        // The hero is placed at (2, 5). Body, Head and Eyes are at the same world point, because
        // their local positions are zero.
        GameObject hero = Put("Hero", 2, 5, typeof(Player), typeof(Rigidbody2D), typeof(BoxCollider2D));
        GameObject body = Make("Body", hero, typeof(Animator), typeof(SpriteRenderer));
        Make("Eyes", Make("Head", body), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Blank("Eyes");
        manager.player = hero.GetComponent<Player>();
        manager.player.fireball = fireball;
        manager.player.blinkSprite = Blank("Blink");

        // The camera starts one unit above the hero and at z -10. With drag 5 and deltaTime 1/60,
        // the stub's physics step multiplies its velocity by 1 - 5/60 ≈ 0.917 each frame.
        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(Rigidbody2D), typeof(CameraController));
        // Camera.main finds the camera by this tag.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(2, 6, -10);
        camera.GetComponent<Camera>().orthographicSize = 5;
        camera.GetComponent<Rigidbody2D>().drag = 5;

        GameObject enemy = Put("Enemy", 10, 5, typeof(Enemy), typeof(Rigidbody2D), typeof(BoxCollider2D));
        enemy.tag = "Enemy";
        GameObject enemyBody = Make("Body", enemy, typeof(Animator), typeof(SpriteRenderer));
        Make("Head", enemyBody, typeof(SpriteRenderer));
        // Make returns the new object, so the nested calls build the chain Body/Arm/Hand/Spear,
        // with Spikes and a collider on Spear only.
        Make("Spear", Make("Hand", Make("Arm", enemyBody)), typeof(Spikes), typeof(BoxCollider2D));
        Make("Fire", enemy, typeof(ParticleSystem));

        Put("Spikes", 20, 4, typeof(Spikes), typeof(BoxCollider2D));
        Put("Checkpoint", 30, 5, typeof(Checkpoint), typeof(BoxCollider2D));
        // Mushroom and Ground have only a collider and a tag, so a script can tell them apart only
        // by their tags.
        Put("Mushroom", 40, 4, typeof(BoxCollider2D)).tag = "Mushroom";
        Put("Ground", 0, 4, typeof(BoxCollider2D)).tag = "terrain";
        Put("End", 186, 5, typeof(EndObject), typeof(BoxCollider2D));
        Put("Background", 0, 10, typeof(ParallaxBackground), typeof(SpriteRenderer)).GetComponent<ParallaxBackground>().repeats = 2;
        Put("Torch", 6, 5, typeof(animatedObject), typeof(SpriteRenderer)).GetComponent<animatedObject>().sprites = new[] { Blank("Torch0"), Blank("Torch1"), Blank("Torch2") };
    }
}
