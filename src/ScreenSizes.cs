/*
 * Lets the player resize the on-screen controls in steps from 1 to 10. The size is kept in the
 * controls PlayerPref, with 5 as the default, and defaulttext shows only at 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreenSizes: MonoBehaviour {

    public GameObject buttons;
    public GameObject sizetext;
    public GameObject defaulttext;

	void Start () {
		if (!PlayerPrefs.HasKey("controls")) {
				PlayerPrefs.SetInt("controls",5);
		}
		updategui();
	}

	public void updategui(){
		int controlsLength = PlayerPrefs.GetInt("controls");
		if(controlsLength == 5){
			defaulttext.SetActive(true);
		}else{
			defaulttext.SetActive(false);
		}

		// Scale is (n*0.5+2.5)/5, so 1 gives 0.6, 5 gives 1.0 and 10 gives 1.5. On an iPad whose
		// shorter side exceeds 1500 pixels it is also multiplied by 0.8, so 5 gives 0.8.
		float minSize = Mathf.Min(Screen.height, Screen.width);
		if(minSize > 1500 && SystemInfo.deviceModel.Contains("iPad")){
			GetComponent<RectTransform>().localScale = new Vector3(((controlsLength*0.5f)+2.5f)/5.0f*0.8f, ((controlsLength*0.5f)+2.5f)/5.0f*0.8f, 1f);
			buttons.GetComponent<RectTransform>().localScale = new Vector3(((controlsLength*0.5f)+2.5f)/5.0f*0.8f, ((controlsLength*0.5f)+2.5f)/5.0f*0.8f, 1f);
		}else{
			GetComponent<RectTransform>().localScale = new Vector3(((controlsLength*0.5f)+2.5f)/5.0f, ((controlsLength*0.5f)+2.5f)/5.0f, 1f);
			buttons.GetComponent<RectTransform>().localScale = new Vector3(((controlsLength*0.5f)+2.5f)/5.0f, ((controlsLength*0.5f)+2.5f)/5.0f, 1f);
		}
		sizetext.GetComponent<Text>().text = controlsLength.ToString();
    }

    /// <summary>
    /// Lowers the size by one but never below 1, saves it, then redraws.
    /// </summary>
    public void minusone(){
		int controlsLength = PlayerPrefs.GetInt("controls");
		controlsLength--;
		if(controlsLength < 2){
			controlsLength = 1;
		}

		if(controlsLength == 5){
			defaulttext.SetActive(true);
		}else{
			defaulttext.SetActive(false);
		}
		
		PlayerPrefs.SetInt("controls",controlsLength);
		updategui();
	}

    /// <summary>
    /// Raises the size by one, capped at 10, saves it, then redraws.
    /// </summary>
    public void plusone(){
		int controlsLength = PlayerPrefs.GetInt("controls");
		controlsLength++;
		if(controlsLength > 9){
			controlsLength = 10;
		}

		if(controlsLength == 5){
			defaulttext.SetActive(true);
		}else{
			defaulttext.SetActive(false);
		}

		PlayerPrefs.SetInt("controls",controlsLength);
		updategui();
	}

	void Update () {
		
	}
}
