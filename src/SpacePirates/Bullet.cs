using UnityEngine;

namespace SpacePirates
{
    public class Bullet : MonoBehaviour
    {
        public float lifetime;
        private float _spawnTime;
        // Start is called before the first frame update
        public void Start()
        {
            _spawnTime = Time.time;
        }

        // Update is called once per frame
        public void Update()
        {
            // Lifetime is in seconds from Start; a lifetime of zero or less destroys the bullet on
            // its first Update.
            if(Time.time-_spawnTime > lifetime)
            {
                Destroy(gameObject);
            }
        }
    }
}
