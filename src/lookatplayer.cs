/*
 * When an object tagged Player enters the trigger, mirrors Actor's sprite horizontally if lookleft
 * is set and clears the mirror otherwise; leaving the trigger changes nothing.
 */
using UnityEngine;
using MoreMountains.CorgiEngine;
public class lookatplayer: MonoBehaviour {
public GameObject Actor;
public bool lookleft;
GameObject player;
	// Use this for initialization
	void Start () {
	player= GameObject.FindGameObjectWithTag ("Player");
	
	}
	void OnTriggerEnter2D(Collider2D other){
	if (other.gameObject.tag == "Player") {
			if(lookleft){
			Actor.GetComponent<SpriteRenderer> ().flipX = true;
			}
			else{
				Actor.GetComponent<SpriteRenderer> ().flipX = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
