/*
 * Flips the level between two layouts in time with the background music. Each time the music's
 * playback reaches a new whole second, Update alternates between Move1 and Move2. Each move swaps
 * which kill-zone group and which one-way-platform group sits at the origin and which is parked
 * 100 units up. It also toggles a glow tilemap, fires the projectile spawners and restarts the
 * buzzsaws, briefly tinting them with Material2 until whiteoff restores Material1. Start shows the
 * first layout at once, and tracking of the music begins only after DelayStart runs.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using MoreMountains.Tools;
using UnityEngine.UI;
using MoreMountains.CorgiEngine;

namespace MoreMountains.CorgiEngine
{	
	public class MovingTiles : MonoBehaviour
    {
        /// <summary>
        /// Last whole second of music time that triggered a move; because it starts at 0, second 0
        /// never triggers one.
        /// </summary>
        private int movecount = 0;
        /// <summary>
        /// Toggled before each beat-driven move: true runs Move2 and false runs Move1, so the two
        /// layouts alternate.
        /// </summary>
        private bool firstMove = false;
        /// <summary>
        /// Keeps Update idle until DelayStart has found the music source.
        /// </summary>
        private bool startbool = false;
        private bool refreshed;
        private AudioSource gameaudio;
        private GameObject[] spawners;
        private GameObject[] buzzsaws;
        private GameObject Glow1;
        private GameObject KillOnTouch1;
        private GameObject KillOnTouch2;
        private GameObject OneWayPlatforms1;
        private GameObject OneWayPlatforms2;
        public Material Material1;
        public Material Material2;

        // Use this for initialization
        void Start()
        {
            spawners = GameObject.FindGameObjectsWithTag("Projectile");
            buzzsaws = GameObject.FindGameObjectsWithTag("Buzzsaw");

            Glow1 = GameObject.Find("Glow1");
            KillOnTouch1 = GameObject.Find("KillOnTouch1");
            KillOnTouch2 = GameObject.Find("KillOnTouch2");
            OneWayPlatforms1 = GameObject.Find("OneWayPlatforms1");
            OneWayPlatforms2 = GameObject.Find("OneWayPlatforms2");

            
            // The music source is looked up 0.1 s later rather than here, and Update returns early
            // until then.
            Invoke("DelayStart", 0.1f);
            Move1();
        }

        private void DelayStart()
        {
            gameaudio = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
            // Reset so that the first beat-driven move, at second 1, flips this to true and runs
            // Move2, following the Move1 that Start already applied.
            firstMove = false;
            startbool = true;
        }

        // Update is called once per frame
        void Update()
        {
            if (!startbool)
            {
                return;
            }
            // Only playback times below 180 s can match an i here, so moves stop after that point;
            // for example, time 2.7 casts to 2 and matches i = 2.
            for (int i = 0; i < 180; i++)
            {
                if ((int)gameaudio.time == i)
                {
                    // Many frames fall within the same second, and this check allows just one move
                    // per second.
                    if (movecount == (int)gameaudio.time)
                    {
                        return;
                    }
                    movecount = (int)gameaudio.time;
                    firstMove = !firstMove;
                    if (!firstMove)
                    {
                        Move1();
                    }
                    else
                    {
                        Move2();
                    }
                    break;
                }
            }
        }

        private void Move1()
        {
            Glow1.GetComponent<TilemapRenderer>().enabled = true;
            // Parking a group 100 units up takes it out of play, and Move2 swaps the two groups
            // back.
            KillOnTouch1.transform.position = new Vector3(0, 100, 0);
            KillOnTouch2.transform.position = new Vector3(0, 0, 0);
            OneWayPlatforms1.transform.position = new Vector3(0, 100, 0);
            OneWayPlatforms2.transform.position = new Vector3(0, 0, 0);

            foreach (GameObject spawner in spawners)
            {
                spawner.transform.parent.GetComponent<SpriteRenderer>().material = Material2;
                spawner.GetComponent<PathedProjectileSpawner>().Fire();
            }

            foreach (GameObject buzzsaw in buzzsaws)
            {
                // Only saws that were stopped get the Material2 tint before being set moving
                // again, but whiteoff resets every saw to Material1.
                if (buzzsaw.GetComponent<PathMovement>().MovementStopped)
                {
                    buzzsaw.transform.GetChild(0).GetComponent<SpriteRenderer>().material = Material2;
                }
                buzzsaw.GetComponent<PathMovement>().MovementStopped = false;
            }

            // Clears the tint after 0.1 s, so it shows as a brief flash.
            Invoke("whiteoff", 0.1f);
        }

        private void Move2()
        {
            Glow1.GetComponent<TilemapRenderer>().enabled = false;
            KillOnTouch1.transform.position = new Vector3(0, 0, 0);
            KillOnTouch2.transform.position = new Vector3(0, 100, 0);
            OneWayPlatforms1.transform.position = new Vector3(0, 0, 0);
            OneWayPlatforms2.transform.position = new Vector3(0, 100, 0);

            foreach (GameObject spawner in spawners)
            {
                // Unlike Move1, only spawners flagged doubleshot get tinted here, though every
                // spawner calls Fire2.
                if (spawner.GetComponent<PathedProjectileSpawner>().doubleshot)
                {
                    spawner.transform.parent.GetComponent<SpriteRenderer>().material = Material2;
                }
                spawner.GetComponent<PathedProjectileSpawner>().Fire2();
            }

            foreach (GameObject buzzsaw in buzzsaws)
            {
                if (buzzsaw.GetComponent<PathMovement>().MovementStopped)
                {
                    buzzsaw.transform.GetChild(0).GetComponent<SpriteRenderer>().material = Material2;
                }
                buzzsaw.GetComponent<PathMovement>().MovementStopped = false;
            }
            Invoke("whiteoff", 0.1f);

        }

        /// <summary>
        /// Runs 0.1 s after each move to put Material1 back on every spawner's parent and on every
        /// buzzsaw's first child.
        /// </summary>
        void whiteoff()
        {
            foreach (GameObject spawner in spawners)
            {
                spawner.transform.parent.GetComponent<SpriteRenderer>().material = Material1;
            }

            foreach (GameObject buzzsaw in buzzsaws)
            {
                buzzsaw.transform.GetChild(0).GetComponent<SpriteRenderer>().material = Material1;
            }
        }
    }
}
