using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GlobalTimerSet : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt ("speedrun")!=1){
			transform.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Text>().text=GameObject.Find ("GlobalTimer").GetComponent<globaltimer>().niceTime;
	}
}
