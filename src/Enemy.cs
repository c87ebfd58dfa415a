/*
 * Runs an enemy that reacts only while the player is within one unit vertically. It stabs within
 * 2.5 units horizontally, walks toward the player within 5 units but at most 3 units past its
 * start X, and turns to face the player. Touching the player knocks them back and stuns them.
 * Burn, called by Fireball, starts a 3-second dying phase that disables its colliders and spikes
 * and darkens its sprites. After that phase the enemy is marked dead and stops reacting.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private Rigidbody2D rigidBody;

    private float startX;
    
    private float acceleration = 20f;
    private float maxWalkSpeed = 2.0f;


    private float sight = 5f;

    private float bounceBack = 350f;

    private float stabDistance = 2.5f;

    private float walkRange = 3f;

    private float dir = -1f;

    private bool dying = false;

    private bool dead = false;
    private float deathTimer = 0f;

    private float deathTime = 3f;

    private Color bodyColor;

    public Texture2D normal;
    public Texture2D attack;

    private bool touchKill = false;

    private bool stabbing;

    private Vector3 startScale;

    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        startScale = transform.localScale;
        startX = transform.position.x;
        // Caches the first child's sprite color; the dying phase darkens this copy a little each
        // frame and applies it.
        bodyColor = transform.GetChild(0).GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 difVector = playerHelper.player.transform.position - transform.position;

        Vector3 horDifVector = new Vector3(difVector.x,0,0);

        // The facing direction is recomputed every frame from the side the player is on;
        // Mathf.Sign returns 1 for a gap of exactly zero.
        dir = Mathf.Sign(difVector.x);

        if (Mathf.Abs(difVector.y) < 1f && !dying && !dead)
        {
            if (horDifVector.magnitude <= stabDistance)
            {
                stabbing = true;
            }
            else
            {
                stabbing = false;
            }
            transform.GetChild(0).GetComponent<Animator>().SetBool("stabbing", stabbing);
            

            if (horDifVector.magnitude <= sight)
            {
                // The product is how far the enemy already stands past its start toward the
                // player. With startX 10, x 12.5 and the player to the right, the value is 2.5,
                // which is at most 3, so it keeps walking; at 13.1 it stops. Walking back toward
                // the start gives a negative product, so that is always allowed.
                if ((transform.position.x - startX) * dir <= walkRange)
                {
                    horDifVector.Normalize();
                    Vector2 velocity = rigidBody.velocity;
                    // Force is added only while speed is under 2, so walk speed is capped only
                    // loosely.
                    if (velocity.magnitude < maxWalkSpeed)
                    {
                        rigidBody.AddForce(horDifVector * acceleration);
                    }
                }
            }

            // Any nonzero velocity, including falling or being pushed, turns on the walking
            // animation.
            if (rigidBody.velocity.magnitude > 0)
            {
                transform.GetChild(0).GetComponent<Animator>().SetBool("walking", true);
            }
            else
            {
                transform.GetChild(0).GetComponent<Animator>().SetBool("walking", false);
            }

            // When the player is to the right, the start scale is mirrored on X; otherwise it is
            // restored.
            if (dir == 1f)
            {
                transform.localScale = new Vector3(-startScale.x, startScale.y, startScale.z);
            }
            else if (dir == -1f)
            {
                transform.localScale = new Vector3(startScale.x, startScale.y, startScale.z);
            }
        }

        if (dying)
        {
            deathTimer += Time.deltaTime;
            if (deathTimer >= deathTime)
            {
                dying = false;
                dead = true;
            }
            else
            {
                // Keeps child 1, the particle system started by Burn, pinned at a fixed offset
                // from the body while it burns.
                transform.GetChild(1).position = transform.GetChild(0).position + new Vector3(0.08f, -0.27f, 0);
                // Darkens by 0.003 per frame, so the total depends on frame rate. For example, 3
                // seconds at 60 fps is about 180 frames, or 0.54 per channel.
                bodyColor.r = bodyColor.r - 0.003f;
                bodyColor.g = bodyColor.g - 0.003f;
                bodyColor.b = bodyColor.b - 0.003f;
                transform.GetComponentInChildren<SpriteRenderer>().color = bodyColor;
                SpriteRenderer[] renderers = transform.GetChild(0).GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer r in renderers)
                {
                    r.color = bodyColor;
                }
            }
        }


    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject == playerHelper.player.gameObject && !dying && !dead)
        {
            if (!playerHelper.player.stunned)
            {
                // The knockback uses the horizontal gap for X and its absolute value for Y, so the
                // push goes diagonally up and away. A gap of -2 gives (-2, 2), normalized and then
                // scaled by 350. It is skipped while the player is already stunned, so repeated
                // hits do not stack.
                float dir = (playerHelper.player.transform.position - transform.position).x;
                Vector2 bounceBackDir = new Vector2(dir, Mathf.Abs(dir));
                playerHelper.player.GetComponent<Rigidbody2D>().AddForce(bounceBackDir.normalized * bounceBack);
            }
            // touchKill chooses between killing the player outright and stunning them.
            if (touchKill)
            {
                playerHelper.player.Die();
            }
            else
            {
                playerHelper.player.Stun();
            }
        }
    }

    public void Burn()
    {
        dying = true;
        transform.GetChild(1).GetComponent<ParticleSystem>().Play();
        transform.GetChild(0).GetComponent<Animator>().SetBool("dying", true);
        // This child path must match the prefab hierarchy to reach the enemy's Spikes. Setting
        // active to false stops those spikes from killing the player during the dying phase.
        transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<Spikes>().active = false;
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().gravityScale = 0;
        // Zero gravity plus Sleep freezes the body in place while it burns, since its box collider
        // is already off.
        GetComponent<Rigidbody2D>().Sleep();
        transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
    }

    public void Kill()
    {
        Destroy(gameObject);
    }
}
