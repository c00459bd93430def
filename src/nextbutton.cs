/*
 * On start, disables the MMTouchButton when the level number from the main camera's LevelRules is
 * above savedLevel, or when it is a gate level (10, 20, 30, 40, 50 or 59) whose tier key is not 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 using MoreMountains.Tools;
public class nextbutton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int nextlevel=Camera.main.GetComponent<LevelRules>().LevelNumber;
// Example: savedLevel 7 disables the button on level 8; with no savedLevel stored, every level
// above 0 is disabled.
if(nextlevel>PlayerPrefs.GetInt("savedLevel")){
GetComponent<MMTouchButton>().DisableButton();

	}
	if(nextlevel==10&&PlayerPrefs.GetInt("tier1")!=1){
		GetComponent<MMTouchButton>().DisableButton();


	}
	if(nextlevel==20&&PlayerPrefs.GetInt("tier2")!=1){
		GetComponent<MMTouchButton>().DisableButton();


	}
	if(nextlevel==30&&PlayerPrefs.GetInt("tier3")!=1){
		GetComponent<MMTouchButton>().DisableButton();
	
	}
	if(nextlevel==40&&PlayerPrefs.GetInt("tier4")!=1){
		GetComponent<MMTouchButton>().DisableButton();
	
	}
	if(nextlevel==50&&PlayerPrefs.GetInt("tier5")!=1){
		GetComponent<MMTouchButton>().DisableButton();
	
	}
	if(nextlevel==59&&PlayerPrefs.GetInt("tier6")!=1){
		GetComponent<MMTouchButton>().DisableButton();
	
	}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
