using UnityEngine;
using MoreMountains.CorgiEngine;
namespace MoreMountains.CorgiEngine
{
public class triggerscript: MonoBehaviour {
public int colorRYBG=1;//1 red 2 yellow
private GameObject[] redblocks;
public bool starton=true;

public void Start(){
	if(colorRYBG==1){
		redblocks = GameObject.FindGameObjectsWithTag ("RedBlocks");
	}
	else if(colorRYBG==2){
		redblocks = GameObject.FindGameObjectsWithTag ("YellowBlocks");
	}
	foreach(GameObject redblock in redblocks){
	if(starton==false){
		redblock.SetActive (false);
	}
	else{
		redblock.SetActive (true);
	}
	}
}
    public virtual void OnTriggerEnter2D(Collider2D collider)
    {
        // if what's colliding with the trigger is the player or tagged Dudes, we continue

        CorgiController controller = collider.GetComponent<CorgiController>();

        if ((controller == null) && (collider.gameObject.tag != "Dudes"))
        {
            return;
        }
        if(GameObject.Find ("Robutt").GetComponent<SwitchPlayer>().playerteleported==false){
		GameObject.Find ("CoinNumber").GetComponent<soundclips>().ClickSound();
        }

    }
public virtual void OnTriggerStay2D(Collider2D collider)
    {
        // if what's colliding with the trigger is the player or tagged Dudes, we continue

        CorgiController controller = collider.GetComponent<CorgiController>();

        if ((controller == null) && (collider.gameObject.tag != "Dudes"))
        {
            return;
        }
gameObject.GetComponent<SpriteRenderer> ().sprite = gameObject.GetComponent<refimage>().refimage2;
foreach(GameObject redblock in redblocks){
	if(starton ==true){	
	redblock.SetActive (false);
	}
	else{
		redblock.SetActive (true);
	}
}
    }
public virtual void OnTriggerExit2D(Collider2D collider)
{
    // if what's colliding with the trigger is the player or tagged Dudes, we continue

    CorgiController controller = collider.GetComponent<CorgiController>();

    if ((controller == null) && (collider.gameObject.tag != "Dudes"))
    {
        return;
    }
gameObject.GetComponent<SpriteRenderer> ().sprite = gameObject.GetComponent<refimage>().refimage1;
foreach(GameObject redblock in redblocks){
	if(starton==false){
		redblock.SetActive (false);
	}
	else{
		redblock.SetActive (true);
	}
}
}
}
}
