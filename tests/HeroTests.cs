/*
 * Checks the hero in the game scene: its start state, pausing, walking, jumping, cowering,
 * fireballs, death and checkpoints. Each test sends command strings through SceneTest.Run, then
 * reads velocities, positions, animator flags and the static helper fields back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : SceneTest
{
    /// <summary>
    /// xUnit makes a new instance for every Fact, so the game scene is loaded afresh before each
    /// test and no test sees another's moves.
    /// </summary>
    public HeroTests()
    {
        Load(menuHelper.gameSceneName);
    }

    [Fact]
    public void GameStartsWithHiddenMenusTheHudAndTheHeroAtItsCheckpoint()
    {
        Assert.False(menuHelper.helperPauseCanvas.enabled);
        Assert.False(menuHelper.helperSettingsCanvas.enabled);
        // Unity names instantiated copies with a "(Clone)" suffix, so the HUD canvas is created at
        // run time rather than placed in the scene.
        Assert.Equal("HUDCanvas(Clone)", HUDHelper.HUDCanvas.name);
        Assert.Same(Get<Player>("Hero"), playerHelper.player);
        Assert.Equal(new Vector3(2, 5, 0), playerHelper.checkpoint);
        Assert.Equal(12, HUDHelper.gunSymbols.Length);
        Assert.Equal("sceneBlueSaw", HUDHelper.gunSymbols[2].name);
        Assert.Equal("scenePinkSine", HUDHelper.gunSymbols[6].name);
        Assert.False(HUDHelper.HUDCanvas.transform.GetChild(7).gameObject.activeSelf);
        Assert.True(HUDHelper.HUDCanvas.transform.GetChild(6).gameObject.activeSelf);
    }

    [Fact]
    public void EscapeOrPPausesAndResumeGoesBack()
    {
        Run("key Escape");
        Assert.True(menuHelper.helperPauseCanvas.enabled);
        Assert.True(menuHelper.isPaused);
        Run("click Resume");
        Assert.False(menuHelper.helperPauseCanvas.enabled);
        Assert.False(menuHelper.isPaused);
        Run("key P");
        Assert.True(menuHelper.helperPauseCanvas.enabled);
    }

    [Fact]
    public void HeroWalksUpToWalkingSpeedAndFacesItsWay()
    {
        Run("key D 30");
        Assert.InRange(Velocity("Hero").x, 4f, 4.4f);
        Assert.True(Animator("Hero").GetBool("skipping"));
        Run("wait 1");
        Assert.False(Animator("Hero").GetBool("skipping"));
        Run("key LeftArrow");
        // Facing is the sign of localScale.x, so a negative scale means the hero has turned left.
        Assert.Equal(-1, Mathf.Sign(GameObject.Find("Hero").transform.localScale.x));
        Assert.True(Velocity("Hero").x < 4f);
    }

    [Fact]
    public void SpaceJumpsFromRestOnlyAndAMushroomGivesABriefExtraLift()
    {
        Run("key Space");
        // The third argument compares to three decimal places, so small float noise in the jump
        // speed of 6 is ignored.
        Assert.Equal(6f, Velocity("Hero").y, 3);
        Assert.True(Animator("Hero").GetBool("jumping"));
        // A second Space while already jumping leaves the speed at 6, so there is no jump in
        // mid-air.
        Run("key Space");
        Assert.Equal(6f, Velocity("Hero").y, 3);
        Run("touch Hero Mushroom", "key Space");
        Assert.Equal(7f, Velocity("Hero").y, 3);
        Run("wait 12", "key Space");
        Assert.Equal(7f, Velocity("Hero").y, 3);
    }

    [Fact]
    public void CoweringBlocksWalkingJumpingAndFire()
    {
        // The plus sign joins keys pressed together; with LeftControl among them, D, Space and
        // LeftShift must all have no effect.
        Run("key LeftControl+D+Space+LeftShift 5");
        Assert.True(Animator("Hero").GetBool("cowering"));
        Assert.Equal(Vector2.zero, Velocity("Hero"));
        Assert.Null(GameObject.Find("Fireball(Clone)"));
    }

    [Fact]
    public void FireballIsThrownForwardBouncesOnceAndBurnsAnEnemy()
    {
        Run("key LeftShift");
        Assert.True(Animator("Hero").GetBool("cast"));
        Assert.True(At("Fireball(Clone)").x > At("Hero").x);
        // The printed form rounds each component to two decimals, which hides float error; the
        // mirrored (-0.40, 0.40) below shows that the throw follows the hero's facing.
        Assert.Equal("(0.40, 0.40)", Velocity("Fireball(Clone)").ToString());
        // The first ground touch is the one bounce and keeps the fireball; the second removes it.
        Run("touch Fireball(Clone) Ground");
        Assert.NotNull(GameObject.Find("Fireball(Clone)"));
        Run("touch Fireball(Clone) Ground");
        Assert.Null(GameObject.Find("Fireball(Clone)"));

        Run("key A", "key LeftShift");
        Assert.True(At("Fireball(Clone)").x < At("Hero").x);
        Assert.Equal("(-0.40, 0.40)", Velocity("Fireball(Clone)").ToString());
        Run("touch Fireball(Clone) Enemy");
        Assert.Null(GameObject.Find("Fireball(Clone)"));
        Assert.True(Get<ParticleSystem>("Fire").isPlaying);
    }

    [Fact]
    public void SpikesKillOnlyWhileActiveAndAnyKeyRevivesAtTheCheckpoint()
    {
        Get<Spikes>("Spikes").active = false;
        Run("touch Spikes Hero");
        Assert.False(Animator("Hero").GetBool("Dead"));
        Get<Spikes>("Spikes").active = true;
        Run("touch Spikes Hero");
        Assert.True(Animator("Hero").GetBool("Dead"));
        Assert.Equal("You dead\nPress key to undead", HUDHelper.HUDCanvas.GetComponent<Text>().text);
        Run("key D");
        Assert.False(Animator("Hero").GetBool("Dead"));
        Assert.Equal("", HUDHelper.HUDCanvas.GetComponent<Text>().text);
        Assert.Equal(new Vector3(2, 5, 0), At("Hero"));

        // A hero placed at y -1 dies as well, with no spikes involved.
        Run("place Hero 2 -1");
        Assert.True(Animator("Hero").GetBool("Dead"));
    }

    [Fact]
    public void OnlyTheHeroEnteringACheckpointMovesTheRespawnPoint()
    {
        Run("enter Checkpoint Enemy");
        Assert.Equal(new Vector3(2, 5, 0), playerHelper.checkpoint);
        // Dying at (35, -1) and reviving with Space puts the hero at (30, 5, 0), the point set by
        // the hero's entry, while the enemy's entry left (2, 5, 0).
        Run("enter Checkpoint Hero", "place Hero 35 -1", "key Space");
        Assert.Equal(new Vector3(30, 5, 0), At("Hero"));
    }
}
