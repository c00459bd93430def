/*
 * When an object tagged Player enters the trigger, sets supersize on the SwitchPlayer component of
 * the Player-tagged object found in Start, choosing the value from big and the screen height read
 * once in Start.
 */
using UnityEngine;
using MoreMountains.CorgiEngine;
namespace MoreMountains.CorgiEngine
{
public class zoomtrigger: MonoBehaviour {
	GameObject player;
	public int big=2;
	int bigscreen=1;
	// Use this for initialization
	void Start () {
	player= GameObject.FindGameObjectWithTag ("Player");
		// Heights of 751 pixels or less give bigscreen 2, taller screens give 1; the value stays
		// fixed for the object's lifetime.
		if(Screen.height<=751){
			bigscreen=2;
		}else{
			bigscreen =1;
		}
	}

	// Update is called once per frame
	void Update () {
	
	
	}
	void OnTriggerEnter2D(Collider2D other){
	if (other.gameObject.tag == "Player") {
			// On tall screens supersize equals big for 1 to 5; any other big leaves supersize
			// unchanged.
			if(bigscreen==1){
				if(big==1){
					player.GetComponent<SwitchPlayer>().supersize=1;
				}
				else if(big==2){
					player.GetComponent<SwitchPlayer>().supersize=2;
				}
				else if(big==3){
					player.GetComponent<SwitchPlayer>().supersize=3;
				}
				else if(big==4){
					player.GetComponent<SwitchPlayer>().supersize=4;
				}else if(big==5){
					player.GetComponent<SwitchPlayer>().supersize=5;
				}
			}
			else if(bigscreen==2){
				// On short screens the mapping shifts down one step: big 3 on a 720-pixel screen
				// gives supersize 2, while big 1 and 2 both give 1.
				if(big==2||big==1){
					player.GetComponent<SwitchPlayer>().supersize=1;
				}
				else if(big==3){
					player.GetComponent<SwitchPlayer>().supersize=2;
				}
				else if(big==4){
					player.GetComponent<SwitchPlayer>().supersize=3;
				}else if(big==5){
					player.GetComponent<SwitchPlayer>().supersize=4;
				}
			}else if(bigscreen==3){
				if(big==1){
					player.GetComponent<SwitchPlayer>().supersize=2;
				}
				else if(big==2){
					player.GetComponent<SwitchPlayer>().supersize=3;
				}
				else if(big==3){
					player.GetComponent<SwitchPlayer>().supersize=4;
				}else if(big==4||big==5){
					player.GetComponent<SwitchPlayer>().supersize=5;
				}
			}
		}
	}
}
}
