/*
 * On start, shows the level number from the main camera's LevelRules in this object's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class pauselevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Text>().text = Camera.main.GetComponent<LevelRules>().LevelNumber.ToString();
	}

	// Update is called once per frame
	void Update () {}
}
