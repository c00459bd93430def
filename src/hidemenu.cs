using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.MMInterface;
public class hidemenu : MonoBehaviour
{
   public GameObject Menu;
// Use this for initialization
void Start ()
{
}
public void HideGameObject()
	{
			Menu.GetComponent<MMPopup>().Close();
	}
public void ShowGameObject()
{
	Menu.GetComponent<MMPopup>().Open();
}
	// Update is called once per frame
	void Update () {
	
	}
}
