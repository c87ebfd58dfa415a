/*
 * Limits a fireball's life: it survives one bounce off a terrain-tagged object, and a hit on an
 * Enemy-tagged object burns that enemy and destroys the fireball.
 */
using UnityEngine;

public class Fireball : MonoBehaviour
{
    private int bounces = 0;
    private int maxBounces = 1;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "terrain")
        {
        bounces += 1;
            // The first terrain hit makes bounces 1, which survives; the second makes it 2, which
            // exceeds maxBounces, so the fireball is destroyed.
            if (bounces > maxBounces)
            {
            Destroy(gameObject);
            }
        }
        else if (coll.gameObject.tag == "Enemy")
        {
            coll.gameObject.GetComponent<Enemy>().Burn();
            Destroy(gameObject);
        }
    }
}
