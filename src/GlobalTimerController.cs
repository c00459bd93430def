/*
 * On start, activates NewTimer only when no active object named GlobalTimer is found and the
 * active scene is Robot1; a found GlobalTimer leaves NewTimer untouched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalTimerController : MonoBehaviour {
    public GameObject NewTimer;
    private GameObject OldTimer;
    // Use this for initialization
    void Start () {
        OldTimer = GameObject.Find ("GlobalTimer");
        if (OldTimer)
        {
            if (OldTimer.activeSelf)
            {
            }
        }
        else
        {
            string currentScene = SceneManager.GetActiveScene().name;
		    if (currentScene =="Robot1") {
				NewTimer.SetActive (true);
		    }
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
