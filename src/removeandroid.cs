/*
 * Destroys its own game object as soon as it starts.
 */
using UnityEngine;

public class removeandroid : MonoBehaviour {

	void Start () {
		Destroy(gameObject);
	}


	void Update () {}
}
