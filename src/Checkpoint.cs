/*
 * Sets playerHelper.checkpoint to this object's position when the player's collider enters its
 * trigger.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject == playerHelper.player.gameObject)
        {
            playerHelper.checkpoint = transform.position;
        }
    }
}
