/*
 * Vertical speed limits plus the gravity and boost applied each frame.
 */
using UnityEngine;

namespace SpacePirates
{
    [System.Serializable]
    public struct YSpeed
    {
        public float min;
        public float max;
        public float gravity;
        public float boost;
    }
}
