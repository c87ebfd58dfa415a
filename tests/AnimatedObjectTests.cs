using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AnimatedObjectTests
{
    [Fact]
    public void StepsThroughItsSpritesAt15FpsAndWraps()
    {
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
        SceneManager.Register("torch", () => new GameObject("Torch", typeof(animatedObject), typeof(SpriteRenderer)).GetComponent<animatedObject>().sprites = sprites);
        SceneManager.LoadScene("torch");
        Engine.Frame();
        SpriteRenderer renderer = GameObject.Find("Torch").GetComponent<SpriteRenderer>();
        for (int step = 1; step <= 4; step++)
        {
            for (int i = 0; i < 5; i++) Engine.Frame();
            Assert.Same(sprites[step % 3], renderer.sprite);
        }
    }
}
