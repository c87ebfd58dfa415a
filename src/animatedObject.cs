using UnityEngine;
using UnityEngine.UI;

public class animatedObject : MonoBehaviour
{
    public Sprite[] sprites; //stores sequence of sprites
    private float timer; //timer for the sprites
    private int fps = 15; //speed of animation in fps
    private int frame; //current frame

    private SpriteRenderer spriteRenderer;

    public bool random; //set to true for non-sequential animations, such as bubbles

    public int layerOffset;

    private bool lm_unset = true;

    public bool running = true;

    public void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void Update()
    {
        if (running)
        {
            timer += Time.deltaTime;

            // At 15 fps each frame lasts about 0.067 seconds, and at most one frame advances per
            // Update.
            if (timer > 1.0f / fps)
            {
                timer = 0;

                if (random)
                {
                    int current = frame;
                    // Redraws until the frame changes; the length check prevents an endless loop
                    // with a single sprite. The int upper bound is exclusive.
                    while (frame == current && sprites.GetLength(0) > 1)
                        frame = Random.Range(0, sprites.GetLength(0));
                }
                else
                {
                    frame++;
                    if (frame >= sprites.GetLength(0))
                        frame = 0;
                }

                spriteRenderer.sprite = sprites[frame];
            }
        }
    }
}
