/*
 * Slows time when a Character enters this trigger. The object hides itself, fires a timescale Set
 * event and shows the GUIManager time splash. After a wait it resets the timescale, hides the
 * splash and deactivates its object. During the wait the object is only hidden, not deactivated,
 * because Unity stops a GameObject's coroutines when it is deactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// Add this class to a gameobject having a 2D collider and it'll be turned into a time modifier, changing the timescale on pick 
	/// </summary>
	[AddComponentMenu("Corgi Engine/Items/Time Modifier")]
	public class TimeModifier : MonoBehaviour
	{
		/// an optional effect to instantiate when the time is changed
		public GameObject Effect;
		/// the new timescale when this gets picked OR used as an inventory item
		public float TimeSpeed = 0.5f;        
		/// the duration of the timescale alteration in seconds
		public float Duration = 1f;

		protected WaitForSeconds _changeTimeWFS;

		/// <summary>
		/// When a character enters the trigger, we change the timescale for the set duration and hide this object
		/// </summary>
		/// <param name="collider">what gets into the trigger.</param>
		protected virtual void OnTriggerEnter2D(Collider2D collider)
		{
			// Only objects carrying a Character component start the slowdown.
			if (collider.GetComponent<Character>()==null)
			{
				return;
			}

			// WaitForSeconds counts scaled time, so the wait is multiplied by TimeSpeed. With the
			// defaults, 1 × 0.5 = 0.5 scaled seconds, which lasts 1 real second if the timescale
			// is then 0.5.
			_changeTimeWFS = new WaitForSeconds (Duration*TimeSpeed);
			StartCoroutine (ChangeTime());
			if (Effect != null)
			{
				Instantiate(Effect,transform.position,transform.rotation);
			}
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			// Needs a SpriteRenderer and a CircleCollider2D on this object, and turning off the
			// collider prevents a second trigger during the slowdown.
			gameObject.GetComponent<CircleCollider2D>().enabled = false;
		}

		/// <summary>
		/// Fires a time change event and waits for the specified time
		/// </summary>
		/// <returns>The time.</returns>
		protected virtual IEnumerator ChangeTime()
		{
			MMEventManager.TriggerEvent (new CorgiEngineTimeScaleEvent (TimeScaleMethods.Set, TimeSpeed, 0f));
			Singleton<GUIManager>.Instance.SetTimeSplash(true);
			yield return _changeTimeWFS;
			MMEventManager.TriggerEvent (new CorgiEngineTimeScaleEvent (TimeScaleMethods.Reset, 0f, 0f));
			Singleton<GUIManager>.Instance.SetTimeSplash(false);
			// Renderer and collider are re-enabled before deactivation, so the object is visible
			// and pickable if it is activated again.
			this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			this.gameObject.GetComponent<CircleCollider2D>().enabled = true;
			this.gameObject.SetActive(false);
		}
	}
}
