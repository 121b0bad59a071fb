/*
 * Places the object by slot index, 51.2 units apart from -100, so slot 2 lands at x 2.4 and y -15.
 */
using UnityEngine;

namespace SpacePirates
{
    public class Background : MonoBehaviour
    {
        public int position;

        [ContextMenu("Place Object")]
        public void Place()
        {
            transform.localPosition = new Vector3(-100 + 51.2f*position, -15, 0);
        }
    }
}
