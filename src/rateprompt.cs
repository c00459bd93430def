/*
 * On start, calls CallMethod1 on the Bonjour component of UICamera.
 */
using UnityEngine;
using UnityEngine.UI;

public class rateprompt : MonoBehaviour {

	void Start () {
		GameObject.Find("UICamera").GetComponent<Bonjour>().CallMethod1();
	}

	void Update () {
	
	}
}
