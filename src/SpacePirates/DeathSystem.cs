/*
 * Removes the object once its particle system has stopped emitting and has no live particles left.
 */
using UnityEngine;

namespace SpacePirates
{
    public class DeathSystem : MonoBehaviour
    {
        private ParticleSystem _ps;
        private void Start()
        {
            _ps = GetComponent<ParticleSystem>();
        }

        private void Update()
        {
            if(!_ps.IsAlive())
                Destroy(gameObject);
        }
    }
}
