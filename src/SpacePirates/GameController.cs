/*
 * Holds the score shared across scripts and writes it into the score text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SpacePirates
{
    public class GameController : MonoBehaviour
    {
        public static int Score{ get; set; }
        
        public Text scoreText;
        
        void Update()
        {
            scoreText.text = "Score: " + Score;
        }
    }
}
