/*
 * Removes the ball and the bullet that hits it, and spawns the death effect where the ball was.
 */
using UnityEngine;

namespace SpacePirates
{
    public class SpickyBall : MonoBehaviour
    {
        public GameObject deathPrefab;

        // Destroys itself if it collides into a bullet
        void OnCollisionEnter2D(Collision2D col)
        {
            if(col.gameObject.tag == "Bullet")
            {
                Destroy(gameObject);
                Destroy(col.gameObject);
                // Destroy only takes effect at the end of the frame, so the transform can still be
                // read here.
                Instantiate(deathPrefab,transform.position,Quaternion.identity);
            }
        }
    }
}
