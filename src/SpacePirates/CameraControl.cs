using UnityEngine;
using UnityEngine.SceneManagement;

namespace SpacePirates {
    public class CameraControl : MonoBehaviour
    {
        public float speed;
        public YSpeed ySpeed;

        public GameObject startImage;
        public ParticleSystem boostSystem;
        public GameObject bulletPrefab;

        public GameObject restartButton;

        private float _ySpeed;

        private bool _started;

        private int _tapCount;
        private float _lastTap;

        /// <summary>
        /// Static so the ship can set it on death; Start resets it because statics survive a scene
        /// reload.
        /// </summary>
        public static bool Dead{ get; set; }
    	// Use this for initialization
    	void Start()
    	{
            Dead = false;
            _started=false;
            startImage.SetActive(true);
    	}
    	
    	// Update is called once per frame
    	void Update()
        {
            // Exits if escape pressed
            if(Input.GetKeyDown(KeyCode.Escape))
                Application.Quit();

            // Freeze's view if player dies
            if(Dead)
            {
                if(!restartButton.activeInHierarchy)
                {
                    restartButton.SetActive(true);
                }
                return;
            }

            // Hides the start text and starts moving when space is pressed
            if(!_started)
            {
                // Before the first Space press nothing moves; the mouse cannot start the run.
                if (!Input.GetKeyDown(KeyCode.Space))
                    return;
                else
                {
                    _started = true;
                    startImage.SetActive(false);
                    // The Space press that starts the run falls through and also counts as the
                    // first tap below.
                    _lastTap = Time.time;
                }
            }

            // A press within 0.25 s of the previous one keeps adding to the count; a 0.25 s gap
            // with no press resets it to zero.
            if(Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
            {
                _tapCount++;
                _lastTap = Time.time;
                // Shoot if tapped once
                if(_tapCount == 1 && Ship.ShipType == 2)
                {
                    Shoot();
                }
            }
            else if(Time.time-_lastTap>0.25f)
                _tapCount=0; // Set's tap counter to "0" if player stops tapping

            // teleport forwards if tapped three times
            if(Ship.ShipType == 1 && _tapCount==3)
            {
                Teleport();
                _tapCount=0;
            }

            // Gravity and boost are applied per frame and are not scaled by deltaTime, so the
            // climb rate depends on frame rate.
            _ySpeed -= ySpeed.gravity;

            // Activate boost when holding space or clicking mouse left
            if(Input.GetKey(KeyCode.Space) || Input.GetMouseButton(0))
            {
                _ySpeed += ySpeed.boost;
                boostSystem.Play();
            }
            else if(boostSystem.isPlaying) // Stop boost system when inactive
                boostSystem.Stop();

            // Clamp y movement between two values
            _ySpeed = Mathf.Clamp(_ySpeed, ySpeed.min, ySpeed.max);

            // Move the transform
            transform.Translate(Time.deltaTime*100*speed,Time.deltaTime*100*_ySpeed,0);
        }

        // Move's ship by increasing x value
        private void Teleport()
        {
            transform.Translate(3,0,0);
        }

        // Shoot's little rockets
        private void Shoot()
        {
            // Two rockets per shot, each with a random upward force between 0 and 300.
            for(int i = 0; i<2; i++)
            {
                GameObject g = Instantiate(bulletPrefab,new Vector3(transform.position.x+1.5f,transform.position.y,0),Quaternion.identity);
                g.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000,Random.value*300));
            }
        }

        // Resets the camera to its orginal position
        [ContextMenu("Reset To Start")]
        public void ResetToStart() { transform.position = new Vector3(0,2.86f,-10); }

        // Resets the score and reloads the scene
        public void RestartCurrentScene()
        {
            // Score is static and outlives the reload, so it must be cleared here.
            GameController.Score=0;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
