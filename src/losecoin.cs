/*
 * Plays a timed coin-loss sequence once the object starts. Start reads Coins and, unless removeads
 * is 1, shows the old count and stores one less; Invoke then chains Action1 after 0.5 s, Action2
 * 0.8 s later and Action3 1.2 s after that, with the coins field carrying the count between them.
 * Action3 opens the out-of-coins popup at zero, may show an interstitial ad, reveals buttonsscreen
 * and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.CorgiEngine;
using MoreMountains.MMInterface;
public class losecoin: MonoBehaviour {
	public GameObject cointext;
	public GameObject cointext3;
	public GameObject buttonsscreen;
	public GameObject outofcoins;
	int coins;
	// Use this for initialization
	void Start () {
		Debug.Log ("remove coin");
		coins = PlayerPrefs.GetInt ("Coins");
		if(PlayerPrefs.GetInt ("removeads")==1)
		{
			cointext.GetComponent<Text>().text=string.Empty;
			cointext3.GetComponent<Text>().text=string.Empty;
		}
		else{
		cointext.GetComponent<Text> ().text = coins.ToString ();
			 coins--;
			// Example: Coins 1 is stored as 0, and Coins 0 drops to -1 and is clamped back to 0.
			if(coins<1){
				coins=0;
			}
			 PlayerPrefs.SetInt("Coins", coins);
		
		
		}
		Invoke ("Action1", .5f);

	}
	/// <summary>
	/// Invoked 0.15 s after Action2 swaps in Material2, restoring Material1 for a brief flash.
	/// </summary>
	void whiteoff(){
		gameObject.GetComponent<UnityEngine.UI.Image> ().material = GameObject.Find ("Robutt").GetComponent<MovingTiles> ().Material1;
	}
	void Action1(){
		  iTween.ShakeScale ( gameObject, new Vector3(1.5F, 1.5F, 1), 0.5F );
        Invoke ("Action2", .8f);
	}

	void Action2(){
		if(PlayerPrefs.GetInt ("removeads")==1)
		{
			cointext.GetComponent<Text>().text=string.Empty;
			cointext3.GetComponent<Text>().text=string.Empty;
           	GameObject.Find("CoinNumber").GetComponent<Text> ().text=string.Empty;
			GameObject.Find("CoinNumber3").GetComponent<Text> ().text=string.Empty;
			GameObject.Find ("infinitycoin").GetComponent<UnityEngine.UI.Image> ().enabled = true;
		}
		else{
		cointext.GetComponent<Text> ().text = coins.ToString ();
		GameObject.Find ("CoinNumber").GetComponent<Text> ().text =  PlayerPrefs.GetInt ("Coins").ToString();
		}
		GameObject.Find ("CoinNumber").GetComponent<soundclips>().CoinsLoseSound();
		gameObject.GetComponent<UnityEngine.UI.Image> ().material = GameObject.Find ("Robutt").GetComponent<MovingTiles> ().Material2;
		Invoke ("whiteoff", .15f);
        iTween.PunchScale ( gameObject, new Vector3(2, 2, 1), 0.8f );
		Invoke ("Action3", 1.2f);
	}
	void Action3(){
         
		  
		// The field is tested, not the stored value; under removeads the field keeps the
		// undecremented balance, so a stored 0 still opens the popup.
		if (coins == 0) {
		GameObject.Find("CoinTimer").GetComponent<NotificationRegistrationExample>().Register();
		GameObject.Find("CoinTimer").GetComponent<NotificationRegistrationExample>().CoinNotification();

				outofcoins.GetComponent<MMPopup>().Open();
		}
		// deathAd is written back only when no ad branch runs, so after an ad it keeps its old
		// value. Example: stored deathAd 1 and winAd 5 give deathad 2, and with at least 2 coins
		// and both ad-removal keys not 1 the second branch shows an ad.
		int deathad=PlayerPrefs.GetInt ("deathAd")+1;
		int winad=PlayerPrefs.GetInt("winAd");
		if (deathad >= 3 && PlayerPrefs.GetInt ("removeinterstitialads")!=1 && PlayerPrefs.GetInt ("Coins") >=2 && PlayerPrefs.GetInt ("removeads") !=1) {
	   			GameObject.Find ("BackgroundAd").GetComponent<showstaticad>().showinterstitialad();
			
		} else if(deathad >= 2 && winad >= 5 && PlayerPrefs.GetInt ("removeinterstitialads")!=1 && PlayerPrefs.GetInt ("Coins") >=2 && PlayerPrefs.GetInt ("removeads") !=1){
				GameObject.Find("BackgroundAd").GetComponent<showstaticad>().showinterstitialad();
			
		}
		else if(deathad >= 2 && winad >= 7 && PlayerPrefs.GetInt ("removeinterstitialads")!=1 && PlayerPrefs.GetInt ("Coins") >=1 && PlayerPrefs.GetInt ("removeads") !=1){
				GameObject.Find ("BackgroundAd").GetComponent<showstaticad>().showinterstitialad();
			
		}
		else{
			PlayerPrefs.SetInt ("deathAd", deathad);
		}
		buttonsscreen.SetActive (true);
        this.gameObject.SetActive(false);

	}
	// Update is called once per frame
	void Update () {
	
	}
}
