/*
 * Holds only a public hidemenu flag, false by default; its methods are empty.
 */
using UnityEngine;

public class removedesktop : MonoBehaviour {

    public bool hidemenu = false;

	void Start () {}
	
	void Update () {}
}
