/*
 * Runs a one-second level countdown and draws the remaining seconds as two digit sprites. Start
 * caches the UI blocks, the player and the level end object, so it must run before StartTimer,
 * which unlocks the player and schedules Countdown every second. At zero, speedrun mode reloads
 * the scene; otherwise the player dies and the loss splash is shown.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace MoreMountains.CorgiEngine
{
	public class countdown : MonoBehaviour
	{

		/// <summary>
		/// Starting count in seconds, lowered once per tick, so the first tick shows this value
		/// minus one.
		/// </summary>
		public int seconds = 60;

		private GameObject player;

		private GameObject win;

		public bool cutscene = false;

		public GameObject LevelLossSplash;

		public GameObject LevelLossSplash2;

		public GameObject timeblock1;

		public GameObject timeblock2;

		private string secstrings1;

		private string secstrings2;

		GameObject Time1;
		GameObject Time2;

		void Start()
		{
			Time1 = GameObject.Find("TimeBlock1");
			Time2 = GameObject.Find("TimeBlock2");
			player = GameObject.FindGameObjectWithTag("Player");
			win = GameObject.Find("RetroLevelEnd");
		}

		public void StartTimer()
		{
				string currentScene = SceneManager.GetActiveScene().name;

				int stage = 0;

				// Matches scene names "Robot0" to "Robot61". Any other name leaves stage at 0,
				// which still starts the timer.
				for (int i = 0; i <= 61; i++) {
					if (currentScene.Equals("Robot" + i)) {
						stage = i;
					}

				}

					// Stage 61 leaves the player locked and never starts the countdown.
					if (stage == 61) {
					} else {
						player.GetComponent<SwitchPlayer>().playerlocked = false;
						player.GetComponent<Character>().UnFreeze();
						// The first tick comes after one second, then one every second until
						// CancelInvoke.
						InvokeRepeating("Countdown", 1, 1);
					}
			
		}

		private void Restart2()
		{
			// The sound plays only when the splash is first shown, so repeated calls stay silent.
			if(!LevelLossSplash2.activeSelf)
			{
				GameObject.Find("CoinNumber").GetComponent<soundclips>().LoseSound();
			}

			LevelLossSplash2.SetActive(true);
			PlayerPrefs.SetInt("bonusmode1", 0);
						PlayerPrefs.SetInt("bonusmode2", 0);
		}
		private void Restart()
		{
			if(!LevelLossSplash.activeSelf)
			{
				GameObject.Find("CoinNumber").GetComponent<soundclips>().LoseSound();
			}


			LevelLossSplash.SetActive(true);
			PlayerPrefs.SetInt("bonusmode1", 0);
						PlayerPrefs.SetInt("bonusmode2", 0);
		}

		void Countdown()
		{
			var lives = GameObject.FindWithTag("Player").GetComponent<Health>().CurrentLives ;
			// With no lives left, the loss splash is scheduled for two seconds later and the count
			// below is frozen.
			if (lives < 1)
				{
				Invoke("Restart2", 2);
			}
				if (!(win.GetComponent<FinishLevel>().levelcomplete || lives<1)) {
					seconds--;

					// red
					if (seconds == 5) {

						// At exactly five the units block is tinted, scaled to three times its
						// size and centred. The tens block is moved off-screen, since the tens
						// digit is 0 from here on.
						Time2.GetComponent<Image>().color = new Color(1f, 0.5f, 0.5f);
						Time2.GetComponent<RectTransform>().localScale = new Vector3(3f, 3f, 1f);
						Time2.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, -115f, 0f);

						Time1.GetComponent<RectTransform>().anchoredPosition = new Vector3(1000f, 1000f, 0f);
					}

					if (seconds <= 5) {
						// Each of the last ticks, including zero, punches the units block, but
						// only ticks one to five play the tick sound.
						iTween.PunchScale(Time2, new Vector3 (1.5f, 1.5f, 1), 0.8f);
					}

					if (seconds <= 5 && seconds > 0) {
						GameObject.Find ("CoinNumber").GetComponent<soundclips> ().CountdownSound ();
					}

					if (seconds == 0) {
						
                              // Speedrun mode reloads the current scene and returns before the
                              // display updates. Otherwise the player takes 200 damage, ticking
                              // stops and the loss splash follows two seconds later.
                              if (PlayerPrefs.GetInt("speedrun") == 1)
                                {
                                     LoadingSceneManager.LoadScene(SceneManager.GetActiveScene().name);
                                     return;
                              } else
                              {
						player.GetComponent<Health> ().Damage (200, null, 1, 1);
						CancelInvoke ("Countdown");
						Invoke("Restart",2);
					}
                   }

					

					string text = seconds.ToString ();
					// Splits the count into tens and units characters, e.g. 37 gives "3" and "7",
					// and 7 gives "0" and "7".
					if (text.Length > 1) {
						secstrings1 = text [0].ToString ();
						secstrings2 = text [1].ToString ();
					} else {
						secstrings1 = "0";
						secstrings2 = text [0].ToString ();
					}

					// Digit d selects refimage(d+1), so "0" uses refimage1 and "9" uses
					// refimage10.
					if (secstrings1 == "9") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage10;
					} else if (secstrings1 == "8") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage9;
					} else if (secstrings1 == "7") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage8;
					} else if (secstrings1 == "6") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage7;
					} else if (secstrings1 == "5") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage6;
					} else if (secstrings1 == "4") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage5;
					} else if (secstrings1 == "3") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage4;
					} else if (secstrings1 == "2") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage3;
					} else if (secstrings1 == "1") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage2;
					} else if (secstrings1 == "0") {
						timeblock1.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage1;
					}


					// The same digit-to-sprite mapping applies to the units block.
					if (secstrings2 == "0") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage1;
					} else if (secstrings2 == "9") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage10;
					} else if (secstrings2 == "8") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage9;
					} else if (secstrings2 == "7") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage8;
					} else if (secstrings2 == "6") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage7;
					} else if (secstrings2 == "5") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage6;
					} else if (secstrings2 == "4") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage5;
					} else if (secstrings2 == "3") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage4;
					} else if (secstrings2 == "2") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage3;
					} else if (secstrings2 == "1") {
						timeblock2.GetComponent<Image> ().sprite = GetComponent<refimage> ().refimage2;
					}
					// Also writes the plain number to the Text on this object.
					GetComponent<Text> ().text = seconds.ToString ();
				}
			}

	
		void Update()
		{

		}

	}

}
