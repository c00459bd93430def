/*
 * Runs the start-of-level countdown and counts player deaths. Start caches the timer and UI
 * blocker and reads whether a cutscene is playing. Once cutscene turns false, FixedUpdate hides
 * every Cutscene-tagged object and calls GameStart, which chains Ready1, Ready2 and Ready3 through
 * Invoke. That chain shows the ready sprites, unpauses the player, starts the LevelTimer and
 * removes BlockUI. playerdead is a separate entry point that updates a stored death count and
 * unlocks an achievement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace MoreMountains.CorgiEngine
{
    public class ready : MonoBehaviour
    {

        private GameObject player;
        public bool cutscene;
        public bool GameStartBool;
        public bool GameStartBool2;
        public GameObject LevelCompleteSplash;
        public GameObject LevelCompleteSplash2;
        public GameObject wintext;
        public GameObject Achievement;
        private GameObject LevelTimer;
        private GameObject BlockUI;
        // Start is called before the first frame update
        void Start()
        {
            LevelTimer = GameObject.Find("LevelTimer");
            BlockUI = GameObject.Find("BlockUI");
            // The LevelRules on the main camera supplies the default, and skipcutscene or speedrun
            // set to 1 force it to true.
            cutscene = Camera.main.GetComponent<LevelRules>().cutscene;
            if (PlayerPrefs.GetInt("skipcutscene") == 1)
            {
                cutscene = true;
            }
            if (PlayerPrefs.GetInt("speedrun") == 1)
            {
                cutscene = true;
            }
            player = GameObject.FindGameObjectWithTag("Player");
        }

        public void playerdead()
        {
            // buzzkill accumulates in PlayerPrefs. At 10 or more the achievement is shown, and
            // achievement1 set to 1 stops it from showing again.
            int buzzkillcount = PlayerPrefs.GetInt("buzzkill") + 1;
            PlayerPrefs.SetInt("buzzkill", buzzkillcount);
            Debug.Log("deaths = " + PlayerPrefs.GetInt("achievement1"));
            if (PlayerPrefs.GetInt("buzzkill") >= 10 && PlayerPrefs.GetInt("achievement1") != 1)
            {
                PlayerPrefs.SetInt("achievement1", 1);
                Achievement.SetActive(true);
            GameObject.Find("AchieveHeader").GetComponent<Text>().text = "Buzzkill";
            GameObject.Find("AchieveBody").GetComponent<Text>().text = "Die 10 times";
            GameObject.Find("AchievementsSet (6)").GetComponent<achievements>().UpdateTrophy();
            }
        }

        void GameStart()
        {
            // GameStartBool2 makes GameStart run only once per instance.
            if (GameStartBool2)
            {
                return;
            }

            GameStartBool2 = true;
            if (SceneManager.GetActiveScene().name.Equals("Robot61"))
            {
                wintext.SetActive(true);
                iTween.PunchScale(wintext, new Vector3(1.1f, 1.1f, 1f), 1f);
            }
            // Invoke takes method names as strings, so renaming Ready1 to Ready3 breaks the chain.
            // Ready2 runs 1.5 s and Ready3 2.5 s after GameStart.
            Invoke("Ready1", 0.5f);
        }

        void Ready1()
        {
            Invoke("Ready2", 1f);
            GetComponent<Image>().sprite = GetComponent<refimage>().refimage2;
            iTween.PunchScale(gameObject, new Vector3(1.2f, 1.2f, 1f), 0.8f);
            if (!SceneManager.GetActiveScene().name.Equals("Robot61"))
            {
                GameObject.Find("CoinNumber").GetComponent<soundclips>().ReadySound();
            }
        }

        void Ready2()
        {
            // GameStartBool turns true in the same step that unpauses the player and starts the
            // LevelTimer.
            GameStartBool = true;
            Invoke("Ready3", 1f);
            player.GetComponent<Animator>().SetBool("PlayerPause", false);
            GetComponent<Image>().sprite = GetComponent<refimage>().refimage3;
            LevelTimer.GetComponent<countdown>().StartTimer();
            BlockUI.SetActive(false);
        }

        void Ready3()
        {
            GetComponent<Image>().sprite = GetComponent<refimage>().refimage1;
            GetComponent<Image>().enabled = false;
        }

        void FixedUpdate()
        {
            if (cutscene == false)
            {
                // Setting cutscene back to true first makes this block run only once each time the
                // field becomes false.
                cutscene = true;
                GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Cutscene");
                foreach (GameObject go in gameObjects)
                    go.SetActive(false);
                GameStart();
            }
        }
    }
}
