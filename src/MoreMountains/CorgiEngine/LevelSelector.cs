/*
 * Moves the player between scenes while charging coins stored in PlayerPrefs. Pause-menu actions
 * spend one coin and raise the deathAd counter. They then hand off to the plain go-to or restart
 * path, which checks the balance again and opens the OutOfCoins popup when it is below one. A
 * removeads value of 1 waives every coin check and replaces the coin counters with the
 * infinitycoin image. The two bonus purchases deduct coins, swap their button's sprite to
 * refimage1 and set a bonusmode key that blocks buying them again.
 */
using UnityEngine;
using MoreMountains.Tools;
using UnityEngine.SceneManagement;
using UnityEngine.UI; // you need this to edit UI Text fields
using MoreMountains.MMInterface;


namespace MoreMountains.CorgiEngine
{
    public class LevelSelector : MonoBehaviour
    {
        /// the target level to load when clicked on this button
        public string LevelName;
		public GameObject Bonus1Button;
		public GameObject Bonus2Button;
		public Sprite refimage1;

        /// <summary>
        /// Triggers a go to level event.
        /// </summary>
		public virtual void GoToLevel()
		{
		

			// An empty LevelName means the target comes from the LevelRules on the main camera.
			// That value is written back into the field, so later calls on this component reuse it
			// instead of reading NextLevel again.
			if (string.IsNullOrEmpty(LevelName)) 
			{
				PlayerPrefs.SetInt ("skipcutscene", 2);
				LevelName = Camera.main.GetComponent<LevelRules>().NextLevel;
			}
			// With no coins and no removeads, only LevelSelection and StartScreen can be reached.
			// Any other target opens the OutOfCoins popup and stops here.
			if (PlayerPrefs.GetInt ("Coins")<1 && PlayerPrefs.GetInt ("removeads") != 1)
			{
				if (!LevelName.Equals("LevelSelection"))
				{
					if (!LevelName.Equals("StartScreen"))
					{
			GameObject.Find ("OutOfCoins").GetComponent<MMPopup> ().Open ();

			return;
		
				}
			}
			}




			// From the LevelSelection scene with speedrun set to 1, the chosen level is ignored
			// and StartScreen is loaded.
			string currentScene = SceneManager.GetActiveScene ().name;
			int speedrun = PlayerPrefs.GetInt ("speedrun");
			if (currentScene.Equals ("LevelSelection")) 
			{
				if (speedrun == 1) {

		

					LevelManager.Instance.GotoLevel ("StartScreen");
					return;
				}
			
			}
			// The first level of each tier stays closed until its tierN key is 1, and a locked
			// target returns with no popup or sound. Tier 6 is keyed on Robot60, the others on
			// RobotN1.
			if (LevelName == "Robot11") {
				if (PlayerPrefs.GetInt ("tier1") != 1)
				{
				
				return;
			}
			}
			if (LevelName == "Robot21") {
				if (PlayerPrefs.GetInt ("tier2") != 1)
				{

					return;
				}
			}if (LevelName == "Robot31") {
				if (PlayerPrefs.GetInt ("tier3") != 1)
				{
			
					return;
				}
			}if (LevelName == "Robot41") {
				if (PlayerPrefs.GetInt ("tier4") != 1)
				{

					return;
				}
			}if (LevelName == "Robot51") {
				if (PlayerPrefs.GetInt ("tier5") != 1)
				{
			
					return;
				}
			}if (LevelName == "Robot60") {
				if (PlayerPrefs.GetInt ("tier6") != 1)
				{
				
					return;
				}
			}

			LevelManager.Instance.GotoLevel (LevelName);


		}
		public virtual void PauseGoToLevel()
		{
			// Example with 1 coin: the counter shows 1, Coins becomes 0, deathAd rises by one and
			// CoinTimer registers its notification. GoToLevel then opens OutOfCoins for any target
			// other than LevelSelection or StartScreen.
			int coins = PlayerPrefs.GetInt("Coins");

			if (PlayerPrefs.GetInt ("removeads") == 1) 
			{				GameObject.Find ("CoinNumber").GetComponent<Text> ().text = string.Empty;
				GameObject.Find ("CoinNumber3").GetComponent<Text> ().text = string.Empty;
				GameObject.Find ("infinitycoin").GetComponent<Image> ().enabled = true;
				
			} else {
				GameObject.Find ("CoinNumber").GetComponent<Text> ().text = coins.ToString ();
				coins--;
				// Clamping keeps a stored 0 from becoming -1 when this runs on an empty balance.
				if (coins < 1) 
				{
					coins = 0;
				}
				PlayerPrefs.SetInt ("Coins", coins);
				int currentDeath = PlayerPrefs.GetInt ("deathAd");
				currentDeath = currentDeath + 1;
				PlayerPrefs.SetInt ("deathAd", currentDeath);
				if (coins == 0) 
				{
					GameObject.Find ("CoinTimer").GetComponent<NotificationRegistrationExample>().Register();
				GameObject.Find ("CoinTimer").GetComponent<NotificationRegistrationExample>().CoinNotification();
					
				}








			}
			GoToLevel();
		}
		void Start()
		{
		}

		public virtual void Bonus1()
		{
			// bonusmode1 stays 1 once bought, so repeat presses do nothing. Buying needs at least
			// 3 coins or removeads, and 2 coins are deducted in both cases.
			if (PlayerPrefs.GetInt ("bonusmode1") == 1) 
			{
				return;
			
			
			}
			if (PlayerPrefs.GetInt ("Coins") >2 || PlayerPrefs.GetInt ("removeads")==1) 
			{ 
				int coins = PlayerPrefs.GetInt("Coins");
				coins=coins-2;
				Bonus1Button.GetComponent<Image>().sprite = refimage1;
			
				PlayerPrefs.SetInt ("Coins", coins);
				if (PlayerPrefs.GetInt ("removeads") == 1) 
				{				GameObject.Find ("CoinNumber").GetComponent<Text> ().text = string.Empty;
					GameObject.Find ("CoinNumber3").GetComponent<Text> ().text = string.Empty;
					GameObject.Find ("infinitycoin").GetComponent<Image> ().enabled = true;
					} else 
				{
				GameObject.Find ("CoinNumber").GetComponent<Text> ().text = PlayerPrefs.GetInt ("Coins").ToString ();
					
				}
				GameObject.Find ("CoinNumber").GetComponent<soundclips> ().StarsSound ();
				PlayerPrefs.SetInt ("bonusmode1", 1);
				if (PlayerPrefs.GetInt ("bonusmode1") == 1) {
				// Sets all four allhealth entries on Robutt's SwitchPlayer to 60 and heals its
				// Health by 60, with Robutt as the instigator.
				GameObject.Find ("Robutt").GetComponent<SwitchPlayer> ().allhealth = new int [] { 60, 60, 60, 60};
				GameObject.Find ("Robutt").GetComponent<Health> ().GetHealth (60, GameObject.Find ("Robutt"));
					}
					
				


			}
			else
			{
				GameObject.Find ("OutOfCoins").GetComponent<MMPopup> ().Open ();

			}
		}
		public virtual void Bonus2()
		{
			// This bonus is marked bought by the value 2, not 1. Buying needs at least 2 coins or
			// removeads, and costs 1.
			if (PlayerPrefs.GetInt ("bonusmode2") == 2) 
			{
				return;


			}
			if (PlayerPrefs.GetInt ("Coins") >1 || PlayerPrefs.GetInt ("removeads")==1) 
			{ 
				int coins = PlayerPrefs.GetInt("Coins");
				coins=coins-1;
				Bonus2Button.GetComponent<Image>().sprite = refimage1;

				PlayerPrefs.SetInt ("Coins", coins);
				if (PlayerPrefs.GetInt ("removeads") == 1) 
				{				GameObject.Find ("CoinNumber").GetComponent<Text> ().text = string.Empty;
					GameObject.Find ("CoinNumber3").GetComponent<Text> ().text = string.Empty;
					GameObject.Find ("infinitycoin").GetComponent<Image> ().enabled = true;
					} else 
				{
				GameObject.Find ("CoinNumber").GetComponent<Text> ().text = PlayerPrefs.GetInt ("Coins").ToString ();
					
				}
				PlayerPrefs.SetInt ("bonusmode2", 2);
				GameObject.Find ("CoinNumber").GetComponent<soundclips> ().StarsSound ();
				if (PlayerPrefs.GetInt ("bonusmode2") == 2) {
					// Sets the LevelTimer countdown to 90 seconds and redraws its two time blocks
					// with sprites from the refimage component on the same object.
					GameObject.Find ("LevelTimer").GetComponent<countdown> ().seconds=90;
					GameObject.Find ("LevelTimer").GetComponent<countdown> ().timeblock1.GetComponent<Image> ().sprite = GameObject.Find ("LevelTimer").GetComponent<refimage> ().refimage10;
					GameObject.Find ("LevelTimer").GetComponent<countdown> ().timeblock2.GetComponent<Image> ().sprite = GameObject.Find ("LevelTimer").GetComponent<refimage> ().refimage1;

				}




			}
			else
			{
				GameObject.Find ("OutOfCoins").GetComponent<MMPopup> ().Open ();

			}

		}

        /// <summary>
        /// Restarts the level.
        /// </summary>
		public virtual void PauseRestartLevel()
		{
			// Charges a coin the same way as PauseGoToLevel, but spending the last coin sends the
			// player to LevelSelection. RestartLevel would refuse a zero balance with the popup.
			// Example: 3 coins become 2 and the level restarts.
			int coins = PlayerPrefs.GetInt("Coins");
			if (PlayerPrefs.GetInt ("removeads") == 1) {
				GameObject.Find ("CoinNumber").GetComponent<Text> ().text = string.Empty;
				GameObject.Find ("CoinNumber3").GetComponent<Text> ().text = string.Empty;
				GameObject.Find ("infinitycoin").GetComponent<Image> ().enabled = true;
				RestartLevel ();
			} else
			{
			
			
				GameObject.Find ("CoinNumber").GetComponent<Text> ().text = coins.ToString ();
				coins--;
				if (coins < 1) 
				{
					coins = 0;
				}
				PlayerPrefs.SetInt ("Coins", coins);
				int currentDeath = PlayerPrefs.GetInt ("deathAd");
				currentDeath = currentDeath + 1;
				PlayerPrefs.SetInt ("deathAd", currentDeath);

				if (coins == 0) {


					GameObject.Find ("CoinTimer").GetComponent<NotificationRegistrationExample>().Register();
					GameObject.Find ("CoinTimer").GetComponent<NotificationRegistrationExample>().CoinNotification();
					LevelManager.Instance.GotoLevel ("LevelSelection");

				} else {




					RestartLevel ();
				}
		}










			}

        /// <summary>
        /// Reloads the current level.
        /// </summary>
		public virtual void RestartLevel()
		{
			// Rechecks the balance so a direct call is gated too. After PauseRestartLevel the
			// balance is already at least 1 here.
			if (PlayerPrefs.GetInt ("Coins") < 1) {
				if (PlayerPrefs.GetInt ("removeads") != 1) {

					GameObject.Find ("OutOfCoins").GetComponent<MMPopup> ().Open ();
				return;

		
				}
			}
			// skipcutscene is set to 1 here, where GoToLevel sets 2 when following NextLevel.
			// UnPause is broadcast before the active scene is reloaded through
			// LoadingSceneManager.
			PlayerPrefs.SetInt ("skipcutscene", 1);


            MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.UnPause));
			LoadingSceneManager.LoadScene(SceneManager.GetActiveScene().name);

		}
	
	}
}
