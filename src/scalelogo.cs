/*
 * Pulses the scale of this UI element and three others between a smaller and a larger size,
 * forever. Start sets all four to their larger scales and keeps those as targets. A coroutine then
 * runs 2-second passes, each one starting the next pass in the opposite direction.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class scalelogo : MonoBehaviour {

    public GameObject startscreen1;
    public GameObject startscreen2;
    public GameObject startscreen3;

	public bool moveup = false;

	private bool sizeup;
	private float countsize = 1;
	private Vector3 beforescreen0;
	private Vector3 beforescreen1;
	private Vector3 beforescreen2;
	private Vector3 beforescreen3;
	private Vector3 afterscreen0;
	private Vector3 afterscreen1;
	private Vector3 afterscreen2;
	private Vector3 afterscreen3;
	
	// Use this for initialization
	void Start() 
	{
		// Each chained assignment both applies the larger scale at once and stores it. As a
		// result, the first pass jumps to the smaller size and grows back.
		afterscreen0 = GetComponent<RectTransform>().localScale = new Vector3(3.4941764f, 3.4941764f, 1f);
		afterscreen1 = startscreen1.GetComponent<RectTransform>().localScale = new Vector3(3.4956305f, 3.4956305f, 1f);
		afterscreen2 = startscreen2.GetComponent<RectTransform>().localScale = new Vector3(3.4970858f, 3.4970858f, 1f);
		afterscreen3 = startscreen3.GetComponent<RectTransform>().localScale = new Vector3(3.497814f, 3.497814f, 1f);
		beforescreen0 = new Vector3(3f, 3f, 1f);
		beforescreen1 = new Vector3(3.1111112f, 3.1111112f, 1f);
		beforescreen2 = new Vector3(3.2307692f, 3.2307692f, 1f);
		beforescreen3 = new Vector3(3.2941177f, 3.2941177f, 1f);
		StartCoroutine(resizeRoutine(beforescreen0, afterscreen0, 2f));
	}
	
	IEnumerator resizeRoutine(Vector3 oldSize, Vector3 newSize, float time) 
	{
		float elapsed = 0.0f;
		while (elapsed <= time) 
		{
			elapsed += Time.deltaTime;
			// t is clamped, so the last frame of a pass lands exactly on the end size even when
			// elapsed overshoots time.
			float t = Mathf.Clamp01(elapsed / time);
			gameObject.GetComponent<RectTransform>().localScale = Vector3.Lerp(oldSize, newSize, t);
			// moveup picks the direction for the three other objects. It is public, so setting it
			// true in the inspector makes them shrink while this object grows on the first pass.
			if (!moveup)
			{
				startscreen1.GetComponent<RectTransform>().localScale = Vector3.Lerp(beforescreen1, afterscreen1, t);
				startscreen2.GetComponent<RectTransform>().localScale = Vector3.Lerp(beforescreen2, afterscreen2, t);
				startscreen3.GetComponent<RectTransform>().localScale = Vector3.Lerp(beforescreen3, afterscreen3, t);
			}
			else 
			{
				startscreen1.GetComponent<RectTransform>().localScale = Vector3.Lerp(afterscreen1, beforescreen1, t);
				startscreen2.GetComponent<RectTransform>().localScale = Vector3.Lerp(afterscreen2, beforescreen2, t);
				startscreen3.GetComponent<RectTransform>().localScale = Vector3.Lerp(afterscreen3, beforescreen3, t);
			}
			yield return null;
		}
		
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
}
