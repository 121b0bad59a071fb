/*
 * Spins the object one degree about z every frame.
 */
using UnityEngine;

namespace SpacePirates
{
    public class PickUp : MonoBehaviour
    {
        void Update()
        {
            transform.Rotate(new Vector3(0, 0, 1));
        }
    }
}
