using UnityEngine;
using DG.Tweening;

namespace SpacePirates
{
    public class Acid : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            // Random tilt in [-5, 2) degrees, so each acid piece rocks from a different angle.
            transform.Rotate(new Vector3(0, 0, Random.Range(-5f, 2f)));
            transform.DORotate(new Vector3(0, 0, 2), 1).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
