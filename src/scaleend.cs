/*
 * Pulses the scale of this UI element and startscreen1 between two sizes. A coroutine ping-pongs
 * both over 2-second passes. FixedUpdate also rewrites both scales every physics step from a
 * counter, and each write replaces the last.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class scaleend : MonoBehaviour {

   public GameObject startscreen1; 

	private bool sizeup;
	private float countsize = 100;
	private Vector3 beforescreen0;
	private Vector3 beforescreen1;
	private Vector3 afterscreen0;
	private Vector3 afterscreen1;
	private bool moveup = false;
	
	// Use this for initialization
	void Start() 
	{
		afterscreen0 = new Vector3(3.0368764f, 3.0368764f, 1f);
		afterscreen1 = new Vector3(3.0397022f, 3.0397022f, 1f);
		beforescreen0 = new Vector3(2.5f, 2.5f, 1f);
		beforescreen1 = new Vector3(2.7071824f, 2.7071824f, 1f);
		StartCoroutine(resizeRoutine(beforescreen0, afterscreen0, 2f));
	}
	
	 IEnumerator resizeRoutine(Vector3 oldSize, Vector3 newSize, float time) 
	{
		float elapsed = 0.0f;
		while (elapsed <= time) 
		{
			elapsed += Time.deltaTime;
			float t = Mathf.Clamp01(elapsed / time);
			gameObject.GetComponent<RectTransform>().localScale = Vector3.Lerp(oldSize, newSize, t);
			if (!moveup)
			{
				startscreen1.GetComponent<RectTransform>().localScale = Vector3.Lerp(beforescreen1, afterscreen1, t);
			}
			else 
			{
				startscreen1.GetComponent<RectTransform>().localScale = Vector3.Lerp(afterscreen1, beforescreen1, t);
			}
			yield return null;
		}
		
		// Each pass ends by starting the reverse pass as a new coroutine, so the cycle never
		// stops; moveup tells which direction the next pass takes.
		if (moveup)
        {
			moveup = false;
			StartCoroutine(resizeRoutine(beforescreen0, afterscreen0, 2f));
        }
        else
        {
			moveup = true;
			StartCoroutine(resizeRoutine(afterscreen0, beforescreen0, 2f));
		}
	}

	void FixedUpdate()
	{
		if (sizeup)
		{
			countsize += 1f;
		}
		else countsize -= 1f;
		// countsize runs from 100 down to 1 and back up to 101. At 100 this object gets 350/140 =
		// 2.5 and startscreen1 about 2.707; at 1 they get about 3.037 and 3.040, matching the
		// coroutine's sizes.
		if (countsize > 100f)
		{
			sizeup = false;
		}
		if (countsize < 2f) 
		{
			sizeup = true;
		}
		gameObject.GetComponent<RectTransform>().localScale = new Vector3(350/(115+countsize/4), 350/(115+countsize/4), 1f);
		startscreen1.GetComponent<RectTransform>().localScale = new Vector3(350/(115 + countsize/7), 350/(115 + countsize/7), 1f);
	}
}
