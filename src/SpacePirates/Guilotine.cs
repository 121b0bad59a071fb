using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace SpacePirates
{
    public class Guilotine : MonoBehaviour
    {
        public float dropAmount;
        private Vector3 _startPos;


        // Start is called before the first frame update
        void Start()
        {
            _startPos = transform.position;
            StartCoroutine(Drop());
        }

        // Moves guilotine downwards every 3 seconds and rewinds when the drop completes
        public IEnumerator Drop()
        {
            while (true)
            {
                yield return new WaitForSeconds(3);
                // The end point is local but _startPos is a world position, so the two match only
                // when the parent adds no offset.
                transform.DOLocalMove(new Vector3(_startPos.x, _startPos.y - dropAmount, _startPos.z), 0.5f).SetEase(Ease.OutBounce).OnComplete(() => Rewind());
            }
        }

        // Rewind guilotine to orginal position
        public void Rewind()
        {
            transform.DOLocalMove(_startPos, 0.15f);
        }
    }
}
