/*
 * Moves the camera by physics rather than by setting its position. Each frame it pushes its
 * Rigidbody2D toward a point one unit above the player, and scales that force up to 50 once the
 * gap is more than 0.5 units. Along either axis, it stops pushing at the minX/maxX or minY/maxY
 * bound.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    Rigidbody2D rigidBody;
    float speed = 50f;

    float minX;

    Player player;

    private float minY = 4f;
    private float maxY = 40f;

    private float maxX = 186f;

    private Vector3 offset = new Vector3(0,1,0);

    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (player == null)
        {
            // The player is fetched from playerHelper.player on the first frame that finds it
            // null, and is reused after that.
            player = playerHelper.player;
        }
        Vector3 difVector = (player.transform.position + offset) - transform.position;
        Vector2 dirVector = new Vector2(difVector.x, difVector.y);
        // Inside 0.5 units the raw gap is used as the force, so the pull fades near the target.
        // For example, a gap of 0.3 gives force 0.3, while a gap of 2 gives 50.
        if (dirVector.magnitude > 0.5f)
        {
            dirVector = dirVector.normalized * speed;
        }

        // At a vertical bound, while still pushing outward, both the force and the existing
        // vertical velocity are zeroed, so momentum cannot carry the camera past the bound.
        if (transform.position.y <= minY && dirVector.y < 0 || transform.position.y >= maxY && dirVector.y > 0)
        {
            dirVector = new Vector2(dirVector.x, 0);
            rigidBody.velocity = new Vector2(rigidBody.velocity.x,0);
        }
        if (transform.position.x <= minX && dirVector.x < 0 || transform.position.x >= maxX && dirVector.x > 0)
        {
            dirVector = new Vector2(0, dirVector.y);
            rigidBody.velocity = new Vector2(0, rigidBody.velocity.y);
        }

        rigidBody.AddForce(dirVector);
    }
}
