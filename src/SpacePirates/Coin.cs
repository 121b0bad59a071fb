/*
 * Animates a coin by cycling through its sprite list, one frame every 0.2 seconds, for as long as
 * the object lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SpacePirates
{
    public class Coin : MonoBehaviour
    {
        public List<Sprite> sprites;

        private SpriteRenderer _spriteRenderer;
        private int _frame;

        // Initializes the coins
        private void Start()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
            _frame = 0;
            StartCoroutine(UpdateSprite());
        }

        // Apply's rotation to coin by changing frames
        // Repeats forever till destroyed 
        private IEnumerator UpdateSprite() 
        {
            while(true)
            {
                _frame++;
                // Wraps back to the first sprite after the last, so with 4 sprites the shown order
                // is 1, 2, 3, 0, 1.
                if (_frame >= sprites.Count)
                    _frame = 0;
                _spriteRenderer.sprite = sprites[_frame];
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
