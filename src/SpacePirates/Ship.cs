/*
 * Tracks the player ship's tier in a static field so other scripts can read it, and reacts to
 * collisions by tag. Coins add 10 score, upgrades raise the tier, show a fading info image and
 * swap the sprite, and deadly objects end the run unless the ship is invulnerable. Start resets
 * the tier from the inspector value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace SpacePirates
{
    public class Ship : MonoBehaviour
    {
        public List<Sprite> shipSprites;
        public ParticleSystem deathSystem;
        public Image infoImage1;
        public Image infoImage2;
        public int startType;

        public bool invulnerable;
        
        private static int _shipType = 0;
        public static int ShipType { get{ return _shipType; } }

        private void Start()
        {
            // Keeps the tier between 0 and 2, so a startType of 5 gives tier 2.
            _shipType = Mathf.Clamp(startType, 0, 2);
            GetComponent<SpriteRenderer>().sprite = shipSprites[_shipType];
        }

        // Handles ship collisions
        // Add score
        // Add ship upgrade
        // Detect death
        void OnCollisionEnter2D(Collision2D col)
        {
            if(col.gameObject.tag == "Coin")
            {
                GameController.Score+=10;
                Destroy(col.gameObject);
            }
            else if(col.gameObject.tag == "ShipUpgrade")
            {
                UpgradeShip();
                Destroy(col.gameObject);
            }
            else if(col.gameObject.tag == "Deadly" && !invulnerable) // Don't die if invulnerable
            {
                // CameraControl reads this flag to stop moving and show the restart button.
                CameraControl.Dead=true;
                deathSystem.gameObject.SetActive(true);
                deathSystem.Play();
                Destroy(gameObject);
            }
        }

        // Upgrade ship sprite
        private void UpgradeShip()
        {
            // Raises the tier only while a higher sprite exists, and at the top it returns before
            // the sprite swap.
            if(_shipType < shipSprites.Count - 1)
            {
                _shipType++;
                // Play DOTween if ship is type 1 and show image
                if(_shipType==1)
                {
                    infoImage1.gameObject.SetActive(true);
                    // Fades the image's alpha to 0 over one second, then hides it.
                    DOTween.To(()=>infoImage1.color, x=>infoImage1.color = x, new Color(1, 1, 1, 0), 1).SetEase(Ease.InQuint).OnComplete(()=>infoImage1.gameObject.SetActive(false));
                }// Show ship2 info if ship is type 2
                else if(_shipType==2)
                {
                    infoImage2.gameObject.SetActive(true);
                    DOTween.To(()=>infoImage2.color, x=>infoImage2.color = x, new Color(1, 1, 1, 0), 1).SetEase(Ease.InQuint).OnComplete(()=>infoImage2.gameObject.SetActive(false));
                }
            }
            else // Ship is already fully upgraded
                return;

            GetComponent<SpriteRenderer>().sprite = shipSprites[_shipType];
        }
    }
}
