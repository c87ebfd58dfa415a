/*
 * Kills the player on collision while active is true; Enemy.Burn clears active so a dying enemy's
 * spikes stop killing.
 */
using UnityEngine;

public class Spikes : MonoBehaviour
{
    public bool active = true;

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject == playerHelper.player.gameObject && active)
        {
            playerHelper.player.Die();
        }
    }
}
