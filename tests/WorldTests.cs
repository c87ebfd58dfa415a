/*
 * Checks the world around the hero: the enemy burning, walking and pushing, the camera and
 * background, the torch, zoom, the end trigger, tool tips, layers and restart. The constructor
 * reloads the game scene before every test. The static playerHelper.debug outlives the scene, so
 * the test that clears it sets it back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
    public WorldTests()
    {
        Load(menuHelper.gameSceneName);
    }

    /// <summary>
    /// This reads child 0, the enemy's body, the same child that the Animator helper uses.
    /// </summary>
    static Color EnemyColour => GameObject.Find("Enemy").transform.GetChild(0).GetComponent<SpriteRenderer>().color;

    [Fact]
    public void BurningEnemyStaysPutDarkensAndIsDeadAfterThreeSeconds()
    {
        Run("place Hero 6 5", "key LeftShift", "touch Fireball(Clone) Enemy");
        Assert.True(Get<ParticleSystem>("Fire").isPlaying);
        // Once the enemy burns, its spear stops hurting and both colliders are off, so neither can
        // be touched.
        Assert.False(Get<Spikes>("Spear").active);
        Assert.False(Get<BoxCollider2D>("Enemy").enabled);
        Assert.False(Get<BoxCollider2D>("Spear").enabled);
        Vector3 burnt = At("Enemy");
        Run("place Hero 8 5", "wait 60");
        Assert.Equal(burnt, At("Enemy"));
        Assert.True(EnemyColour.r < 1f);
        Run("wait 120");
        // The colour after 120 more waits must equal the colour 10 waits later, so the darkening
        // has stopped.
        string dead = EnemyColour.ToString();
        Run("wait 10");
        Assert.Equal(dead, EnemyColour.ToString());
        Assert.False(Animator("Enemy").GetBool("stabbing"));

        GameObject.Find("Enemy").GetComponent<Enemy>().Kill();
        // The wait gives the removal by Kill a frame to take effect before Find is checked.
        Run("wait 1");
        Assert.Null(GameObject.Find("Enemy"));
    }

    [Fact]
    public void EnemyInSightWalksTowardTheHeroWithinItsRangeAndStabsClose()
    {
        Run("wait 5", "place Hero 6 7", "wait 5");
        Assert.Equal(Vector2.zero, Velocity("Enemy"));
        Run("place Hero 6 5");
        Assert.True(Velocity("Enemy").x < 0);
        Assert.True(GameObject.Find("Enemy").transform.localScale.x > 0);
        Assert.False(Animator("Enemy").GetBool("stabbing"));
        Run("place Hero 12 5");
        // For the enemy, a positive localScale.x goes with walking left, so the flip to negative
        // means it now faces the hero at x 12.
        Assert.True(GameObject.Find("Enemy").transform.localScale.x < 0);
        Assert.True(Animator("Enemy").GetBool("stabbing"));
        Run("place Hero 4.5 5", "place Enemy 6.5 5");
        Assert.Equal(Vector2.zero, Velocity("Enemy"));
    }

    [Fact]
    public void EnemyTouchPushesTheHeroAwayAndStunsItForASecond()
    {
        Run("place Hero 8 5", "place Enemy 10 5", "touch Enemy Hero");
        Vector2 push = Velocity("Hero");
        // -4.95 and 4.95 are equal in size, so the push is up and to the left at 45 degrees, away
        // from the enemy at the larger x.
        Assert.Equal(-4.95, push.x, 2);
        Assert.Equal(4.95, push.y, 2);
        Assert.False(Animator("Hero").enabled);
        Run("touch Enemy Hero");
        Assert.Equal(push, Velocity("Hero"));
        Run("wait 60");
        Assert.True(Animator("Hero").enabled);
    }

    [Fact]
    public void CameraIsPushedTowardTheHeroAndStopsAtItsBounds()
    {
        Run("place Hero 20 5");
        Assert.True(Velocity("Main Camera").x > 0);
        GameObject.Find("Main Camera").transform.position = new Vector3(186, 4, -10);
        Run("place Hero 190 1");
        // With the camera at x 186 and the hero further right at 190, the camera has no speed, so
        // 186 is at or past its bound.
        Assert.Equal(Vector2.zero, Velocity("Main Camera"));
    }

    [Fact]
    public void BackgroundFollowsTheCameraOnXOnly()
    {
        GameObject.Find("Main Camera").transform.position = new Vector3(50, 6, -10);
        Run("place Hero 50 5");
        Transform background = GameObject.Find("Background").transform;
        float x = background.position.x;
        Run("wait 1");
        // The expected x is 50 minus 2.7 times 2/100 of the old x; an old x of 10 gives 50 - 0.54
        // = 49.46.
        Assert.Equal(50 - x * 2 / 100 * 2.7f, background.position.x, 3);
        Assert.Equal(new Vector2(10, 0), new Vector2(background.position.y, background.position.z));
    }

    [Fact]
    public void TorchStepsThroughItsSpritesInOrderAndWrapsOrChangesAtRandom()
    {
        SpriteRenderer torch = Get<SpriteRenderer>("Torch");
        string seen = "";
        for (int i = 0; i < 20; i++)
        {
            Sprite before = torch.sprite;
            Run("wait 1");
            seen += torch.sprite != before ? torch.sprite.name.Substring(5) : "";
        }
        // Four changes in 20 waits, to 1, 2, 0 and 1, so the sequence wraps from the sprite ending
        // in 2 back to 0.
        Assert.Equal("1201", seen);

        Get<animatedObject>("Torch").random = true;
        int changes = 0;
        for (int i = 0; i < 60; i++)
        {
            Sprite before = torch.sprite;
            Run("wait 1");
            changes += torch.sprite != before ? 1 : 0;
        }
        // 12 changes in 60 waits is the same rate as four in 20 above.
        Assert.Equal(12, changes);
    }

    [Fact]
    public void MouseWheelZoomsButNeverToZero()
    {
        Run("scroll 2");
        Assert.Equal(3, Camera.main.orthographicSize);
        Run("scroll 3");
        Assert.Equal(3, Camera.main.orthographicSize);
        // Debug is set back before the assert, so a failing check cannot leave this static flag
        // false for later tests.
        playerHelper.debug = false;
        Run("scroll 1");
        playerHelper.debug = true;
        Assert.Equal(3, Camera.main.orthographicSize);
    }

    [Fact]
    public void TouchingTheEndLoadsTheEndPageAndAnyKeyReturnsToTheMenu()
    {
        Run("touch End Enemy");
        Assert.Equal(menuHelper.gameSceneName, ScenePath);
        Run("touch End Hero", "wait 3");
        Assert.Equal(menuHelper.endSceneName, ScenePath);
        Run("key Space");
        Assert.Equal(menuHelper.menuSceneName, ScenePath);
    }

    [Fact]
    public void ToolTipShowsTheTipAtTheScaledViewportPointAndHides()
    {
        Vector3 camera = At("Main Camera");
        HUDHelper.showToolTip("Jump", camera.x, camera.y);
        Transform tip = HUDHelper.toolTipCanvas.transform;
        Assert.True(HUDHelper.toolTipCanvas.enabled);
        Assert.Equal("Jump", tip.GetChild(1).GetComponent<Text>().text);
        // A point at the camera's own x and y lies at viewport (0.5, 0.5), and 400 and 300 are
        // that point times 800 and 600.
        Assert.Equal(new Vector3(400, 300, 0), tip.GetChild(0).position);
        Assert.Equal(new Vector3(400, 300, 0), tip.GetChild(1).position);
        HUDHelper.hideToolTip();
        Assert.False(HUDHelper.toolTipCanvas.enabled);
    }

    [Fact]
    public void LowerObjectsGetHigherLayersAndRestartReloadsTheGame()
    {
        Assert.Equal(50, layerHelper.Get_Layer(new Vector3(0, 20, 0)));
        GameObject hero = GameObject.Find("Hero");
        Run("place Hero 8 5");
        menuHelper.restartGame();
        Run("wait 1");
        // After restartGame and one frame, Find returns a new hero at (2, 5, 0) rather than the
        // one moved to (8, 5).
        Assert.NotSame(hero, GameObject.Find("Hero"));
        Assert.Equal(new Vector3(2, 5, 0), At("Hero"));
    }
}
