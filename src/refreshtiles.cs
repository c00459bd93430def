/*
 * Forces the Decoration tilemap to refresh every tile once, when this object starts.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class refreshtiles : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameObject.Find("Decoration").GetComponent<Tilemap>().RefreshAllTiles();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
