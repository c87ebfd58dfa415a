/*
 * Reads keyboard input each frame to walk, jump, cower and cast fireballs, and drives the flags on
 * the first child's Animator. Falling below y 0, or a Die call from spikes or enemies, kills the
 * player. Any key while dead respawns the player at playerHelper.checkpoint. Stun blocks input for
 * 1 second. Touching a Mushroom-tagged object opens a 0.2-second window in which Space adds a
 * small upward push.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private Rigidbody2D rigidBody;

    private float acceleration = 20f;
    private float jumpHeight = 300f;

    private int dir = 1;

    private float maxWalkSpeed = 4.0f;

    private bool dead = false;

    public bool stunned = false;

    private float stunTimer = 0f;
    private float stunTime = 1f;

    private Vector3 startScale;

    private bool jumping;

    private bool bouncing = false;

    private float bounceTimer = 0f;

    private float bounceTime = 0.2f;

    private float firepower = 20f;

    public Fireball fireball;

    private bool cowering;

    private SpriteRenderer eyesRenderer;

    public Sprite blinkSprite;

    private Sprite eyeSprite;

    private float blinkTimer = 0f;

    private bool blinking;

    private float blinkTime = 0.3f;


    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        startScale = transform.localScale;
        // This child path must match the prefab. The original eye sprite is saved so it can be
        // restored after a blink.
        eyesRenderer = transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
        eyeSprite = eyesRenderer.sprite;
    }

    // Update is called once per frame
    void Update()
    {
        if (blinking && !dead && !cowering)
        {
            blinkTimer += Time.deltaTime;
            if (blinkTimer > blinkTime)
            {
                blinking = false;
                blinkTimer = 0;
                eyesRenderer.sprite = eyeSprite;
            }
        }
        else
        {
            if (!dead && !cowering)
            {
                // Random.Range with integers excludes the upper bound, giving 1 to 200, so each
                // frame has a 1-in-200 chance to start a blink.
                int blinkRoll = Random.Range(1, 201);
                if (blinkRoll == 1)
                {
                    eyesRenderer.sprite = blinkSprite;
                    blinking = true;
                }
            }
        }


        if (!dead)
        {
            if (transform.position.y < 0)
            {
                Die();
            }
        }

        
            

        Vector2 velocity = rigidBody.velocity;
        // Only an exactly zero vertical speed ends the jump animation, such as when standing on
        // ground.
        if (Mathf.Abs(velocity.y) == 0)
        {
            jumping = false;
            transform.GetChild(0).GetComponent<Animator>().SetBool("jumping",  false);
        }

        if (Input.GetKey(KeyCode.LeftControl))
        {
            cowering = true;
            transform.GetChild(0).GetComponent<Animator>().SetBool("cowering", true);
        }
        else
        {
            cowering = false;
            transform.GetChild(0).GetComponent<Animator>().SetBool("cowering", false);
        }


        if (!dead && !stunned && !cowering)
        {
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
            {
                dir = -1;
                
                // Force is added only while below 4 in that direction, which caps walking speed
                // near maxWalkSpeed.
                if (velocity.x > -maxWalkSpeed)
                {
                    rigidBody.AddForce(Vector2.left * acceleration);
                }
            }
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
            {
                dir = 1;
                if (velocity.x < maxWalkSpeed)
                {
                    rigidBody.AddForce(Vector2.right * acceleration);
                }
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                // A full jump needs a near-zero vertical speed (at most 0.1). In the air, a
                // mushroom bounce window instead grants a 50-unit boost.
                if (Mathf.Abs(rigidBody.velocity.y) <= 0.1f)
                {
                    rigidBody.AddForce(Vector2.up * jumpHeight);
                    jumping = true;
                }
                else if (bouncing)
                {
                    rigidBody.AddForce(Vector2.up * 50f);
                }
            }
            if (Input.GetKeyDown(KeyCode.LeftShift))
            {
                Fire();
            }
        }
        // dir persists after the keys are released, so the player keeps facing the last direction
        // moved.
        transform.localScale = new Vector3(startScale.x * dir, startScale.y, startScale.z);

        // Checked after movement, so the same key press that revives the player cannot also move
        // them this frame, because dead was still true above.
        if (dead & Input.anyKeyDown)
        {
          Revive();
        }
        // Animation priority is stunned, then jumping, then skipping. The Animator is re-enabled
        // once the 1-second stun ends.
        if (stunned)
        {
            stunTimer += Time.deltaTime;
            if (stunTimer >= stunTime)
            {
                stunned = false;
                stunTimer = 0f;
                transform.GetChild(0).GetComponent<Animator>().enabled = true;
            }
        }
        else if (jumping) 
        {
                transform.GetChild(0).GetComponent<Animator>().SetBool("jumping", true);
        }
        else if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D)) 
        {
            transform.GetChild(0).GetComponent<Animator>().SetBool("skipping", true);
            
        }
        else
        {
            transform.GetChild(0).GetComponent<Animator>().SetBool("skipping", false);
        }
        if (bouncing)
        {
            bounceTimer += Time.deltaTime;
            if (bounceTimer > bounceTime)
            {
                bouncing = false;
                bounceTimer = 0f;
            }
        }

    }

    public void Die()
    {
        dead = true;
        transform.GetChild(0).GetComponent<Animator>().SetBool("Dead", true);
        HUDHelper.Die();
        
    }
    /// <summary>
    /// Velocity is zeroed before the move, so the player respawns at the checkpoint at rest.
    /// </summary>
    void Revive()
    {
        dead = false;
        transform.GetChild(0).GetComponent<Animator>().SetBool("Dead", false);
        HUDHelper.Revive();
        rigidBody.velocity = Vector2.zero;
        rigidBody.position = playerHelper.checkpoint;
    }

    /// <summary>
    /// Disabling the Animator freezes the current pose until Update re-enables it after stunTime.
    /// </summary>
    public void Stun()
    {
        stunned = true;
        transform.GetChild(0).GetComponent<Animator>().enabled = false;
    }

    void Fire()
    {
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("cast");
        if (dir == 1)
        {
            // Spawns 0.35 units ahead and slightly low, then pushes it with (20, 20), so it leaves
            // diagonally up and forward.
            Fireball f = Instantiate(fireball, transform.position + new Vector3(0.35f, -0.08f, 0), new Quaternion());
            f.GetComponent<Rigidbody2D>().AddForce(Vector2.one * firepower);
        }
        else
        {
            Fireball f = Instantiate(fireball, transform.position + new Vector3(-0.35f, -0.08f, 0), new Quaternion());
            f.GetComponent<Rigidbody2D>().AddForce(new Vector2(-firepower, firepower));
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Mushroom")
        {
            bouncing = true;
        }
    }
}
