/*
 * Saves skipcutscene as 2 every time this object starts.
 */
using UnityEngine;

public class setcutscene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        PlayerPrefs.SetInt("skipcutscene", 2);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
