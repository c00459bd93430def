/*
 * Builds the level-select screen from saved progress when the scene starts. The first loop reads
 * each of the 60 levels' star count and best time from PlayerPrefs, sets star sprites and title
 * text, and adds up the stars. That total, or a stored tier flag, opens each of six tiers. The
 * second loop then dims and strips every level beyond the saved progress. All scene objects are
 * reached by hierarchy path through GameObject.Find.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSave : MonoBehaviour
{

void Start () {
		
		// This is written on every start, whatever the save holds.
		PlayerPrefs.SetInt("skipcutscene",2);
	    if(PlayerPrefs.HasKey("savedLevel")){
		    
	    }else{
			 //first time
			 PlayerPrefs.SetInt("savedLevel",0);
	    }
	    var totalstars = 0;
	    //FROM 1 TO 60
	    for (var i = 1; i <= 60; i++) {
		    var starkey = "level"+i+"star";
			var  levelname = "Level"+i;
		    var  timekey = "level"+i+"time";
		    // Keys that are missing read as 0, so an unplayed level keeps its default star images
		    // and gets an empty title.
		    int ltime = PlayerPrefs.GetInt(timekey);
		    if (PlayerPrefs.GetInt(starkey) == 3) {
			    // The filled sprites for every level come from the refimage component on
			    // Level10/Star1. This loop must run before the lock loop, because that loop can
			    // deactivate Level10's stars and GameObject.Find skips inactive objects.
			    GameObject.Find(levelname+"/Star1").GetComponent<Image>().sprite = GameObject.Find("Level10/Star1").GetComponent<refimage>().refimage1;
			    GameObject.Find(levelname+"/Star2").GetComponent<Image>().sprite = GameObject.Find("Level10/Star1").GetComponent<refimage>().refimage2;
			    GameObject.Find(levelname+"/Star3").GetComponent<Image>().sprite = GameObject.Find("Level10/Star1").GetComponent<refimage>().refimage3;
			    // A level counts at most 3 stars, so 60 levels give a total of at most 180.
			    totalstars=totalstars+3;
		    } else if (PlayerPrefs.GetInt(starkey) == 2) {
			    GameObject.Find(levelname+"/Star1").GetComponent<Image>().sprite = GameObject.Find("Level10/Star1").GetComponent<refimage>().refimage1;
			    GameObject.Find(levelname+"/Star2").GetComponent<Image>().sprite = GameObject.Find("Level10/Star1").GetComponent<refimage>().refimage2;
			    totalstars=totalstars+2;
		    } else if (PlayerPrefs.GetInt(starkey) == 1) {
			    GameObject.Find(levelname+"/Star1").GetComponent<Image>().sprite =  GameObject.Find("Level10/Star1").GetComponent<refimage>().refimage1;
			    totalstars++;
		    }
			if (ltime > 0){
				GameObject.Find(levelname+"/ItemTitle").GetComponent<Text>().text = "best: "+ltime.ToString();
			} else {
				GameObject.Find(levelname+"/ItemTitle").GetComponent<Text>().text = string.Empty;
			}
	    }
		
	    // The same sprite marks all six tier badges as open.
	    Sprite unlockedsprite = GameObject.Find("StarNumber1").GetComponent<refimage>().refimage2;
		// Tiers follow the same pattern. For example, 47 stars opens tiers 1 and 2, and tier 3
		// shows "47/70".
		if (PlayerPrefs.GetInt("tier1")==1 || totalstars >= 20){
			GameObject.Find("Unlock1").SetActive(false);
			GameObject.Find("Unlock11").SetActive(false);
			GameObject.Find("StarNumber1").GetComponent<Image>().sprite = unlockedsprite;
		} else {
			GameObject.Find("Unlock11").GetComponent<Text>().text = totalstars+"/20";
		}
		
			if (PlayerPrefs.GetInt("tier2")==1 || totalstars >= 45){
			GameObject.Find("Unlock2").SetActive(false);
			GameObject.Find("Unlock22").SetActive(false);
			GameObject.Find("StarNumber2").GetComponent<Image>().sprite = unlockedsprite;
		} else {
			GameObject.Find("Unlock22").GetComponent<Text>().text = totalstars+"/45";
		}
		
		if (PlayerPrefs.GetInt("tier3")==1 || totalstars >= 70){
			GameObject.Find("Unlock3").SetActive(false);
			GameObject.Find("Unlock33").SetActive(false);
			GameObject.Find("StarNumber3").GetComponent<Image>().sprite = unlockedsprite;
		} else {
			GameObject.Find("Unlock33").GetComponent<Text>().text = totalstars+"/70";
		}
		
		if (PlayerPrefs.GetInt("tier4")==1 || totalstars >= 100){
			GameObject.Find("Unlock4").SetActive(false);
			GameObject.Find("Unlock44").SetActive(false);
			GameObject.Find("StarNumber4").GetComponent<Image>().sprite = unlockedsprite;
		} else {
			GameObject.Find("Unlock44").GetComponent<Text>().text = totalstars+"/100";
		}
		
		if (PlayerPrefs.GetInt("tier5")==1 || totalstars >= 125){
			GameObject.Find("Unlock5").SetActive(false);
			GameObject.Find("Unlock55").SetActive(false);
			GameObject.Find("StarNumber5").GetComponent<Image>().sprite = unlockedsprite;
		} else {
			GameObject.Find("Unlock55").GetComponent<Text>().text = totalstars+"/125";
		}
		
		if (PlayerPrefs.GetInt("tier6")==1 || totalstars >= 150){
			GameObject.Find("Unlock6").SetActive(false);
			GameObject.Find("Unlock66").SetActive(false);
			GameObject.Find("StarNumber6").GetComponent<Image>().sprite = unlockedsprite;
		} else {
			GameObject.Find("Unlock66").GetComponent<Text>().text = totalstars+"/150";
		}

		
		for (var z=1;z<=60;z++){ 
		
			var thisone = "Level"+z;
			var Star1= thisone+"/Star1";
			var Star2= thisone+"/Star2";
			var Star3= thisone+"/Star3";
			var levelbut =thisone+"/LevelBut";
			var lockedicon =thisone+"/LockedIcon";
			int levelunlocked = PlayerPrefs.GetInt("savedLevel");
			// With savedLevel 3, levels 5 through 60 are locked and levels 1 to 4 stay open.
			if (levelunlocked <= z-2){
				GameObject.Find(thisone).GetComponent<CanvasGroup>().alpha=0.4f;
				GameObject.Find(Star1).SetActive(false);
				GameObject.Find(Star2).SetActive(false);
				GameObject.Find(Star3).SetActive(false);
				GameObject.Find(levelbut).SetActive(false);
			} else {
				// Open levels hide the lock icon. Locked levels keep it but lose their stars and
				// button.
				GameObject.Find(lockedicon).SetActive(false);
			}
	    
	    }
    }
	
	void Update () {
	}
}
