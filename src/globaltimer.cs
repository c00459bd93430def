/*
 * Keeps one timer object alive across scene loads, counting elapsed time and formatting it as
 * minutes and seconds in niceTime, which GlobalTimerSet displays.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class globaltimer : MonoBehaviour {

	private static bool created = false;
	private static float TimeSinceStart;
	private GameObject TimeText;
	private static int minutes;
	private static int seconds;
	public string niceTime;
	void Awake() {
		// created is static, so later copies destroy themselves and the first instance keeps
		// counting.
		if (!created) {
            DontDestroyOnLoad(gameObject);
			created = true;
			Debug.Log("Awake: " + gameObject);
						TimeSinceStart=0;
		} else {
			Destroy(gameObject);
		}
	}
	// Use this for initialization
	void Start () {
		string currentScene = SceneManager.GetActiveScene().name;
		if (currentScene =="Robot1") {
		TimeSinceStart=0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		TimeSinceStart +=	Time.deltaTime;
		minutes = Mathf.FloorToInt (TimeSinceStart/ 60F);
    	seconds = Mathf.FloorToInt (TimeSinceStart - minutes * 60);
		// Example: 125.7 seconds gives minutes 2, seconds 5 and niceTime "02:05".
		niceTime=string.Format("{00:00}:{1:00}", minutes,  seconds);
	}
	

}
