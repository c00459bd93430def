/*
 * On start, adds one to the winAd counter in PlayerPrefs, then reads the level number from
 * LevelRules on the main camera and, at levels 10, 20, 30, 40, 50 and 59, disables the
 * MMTouchButton and rewrites the BeatText label when the matching tier1 to tier6 key is not 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 using MoreMountains.Tools;
public class NextButtonLock : MonoBehaviour {

	// Use this for initialization
	void Start () {
// losecoin reads winAd and compares it with 5 and 7 when deciding whether to show an interstitial
// ad.
int winad=PlayerPrefs.GetInt("winAd")+1;
		PlayerPrefs.SetInt ("winAd", winad);
		int nextlevel=Camera.main.GetComponent<LevelRules>().LevelNumber;
	
	// A missing tier key reads as 0, so the lock holds until the key is stored as 1.
	if(nextlevel==10&&PlayerPrefs.GetInt("tier1")!=1){
		GetComponent<MMTouchButton>().DisableButton();
			GameObject.Find("BeatText").GetComponent<Text>().text="2O stars unlock";

	}
		if(nextlevel==20&&PlayerPrefs.GetInt("tier2")!=1){
		GetComponent<MMTouchButton>().DisableButton();
			GameObject.Find("BeatText").GetComponent<Text>().text="45 stars unlock";

	}
	if(nextlevel==30&&PlayerPrefs.GetInt("tier3")!=1){
		GetComponent<MMTouchButton>().DisableButton();
		GameObject.Find("BeatText").GetComponent<Text>().text="7O stars unlock";
	
	}
	if(nextlevel==40&&PlayerPrefs.GetInt("tier4")!=1){
		GetComponent<MMTouchButton>().DisableButton();
		GameObject.Find("BeatText").GetComponent<Text>().text="95 stars unlock";
	
	}
	if(nextlevel==50&&PlayerPrefs.GetInt("tier5")!=1){
		GetComponent<MMTouchButton>().DisableButton();
		GameObject.Find("BeatText").GetComponent<Text>().text="12O stars unlock";
	
	}
	if(nextlevel==59&&PlayerPrefs.GetInt("tier6")!=1){
		GetComponent<MMTouchButton>().DisableButton();
		GameObject.Find("BeatText").GetComponent<Text>().text="145 stars unlock";
	
	}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
