/*
 * Slides the UI element two units per frame up or down, then snaps it back to its starting local
 * position, repeating forever.
 */
using UnityEngine;
public class sidebar: MonoBehaviour {
	RectTransform m_RectTransform;
	Vector3 initialpos;
	public bool up=true;
	int movecount;
	public int movecountsteps=96;
	// Use this for initialization
	void Start () {
			m_RectTransform=GetComponent<RectTransform>();
			initialpos=m_RectTransform.localPosition;
	}

	// Update is called once per frame
	void Update () {
		// Movement is per frame, not per second; the default 96 gives 47 moving frames, 94 units,
		// then one reset frame.
		movecount=movecount+2;
		if(movecount>=movecountsteps){
			Refresh();
		}
		else{
			if(up){
				 m_RectTransform.localPosition+= Vector3.up;
				 m_RectTransform.localPosition+= Vector3.up;
			}else{
				m_RectTransform.localPosition+= Vector3.down;
				m_RectTransform.localPosition+= Vector3.down;
			}
		}
	}
	void Refresh(){
		movecount=0;
		m_RectTransform.localPosition=initialpos;
	}
}
