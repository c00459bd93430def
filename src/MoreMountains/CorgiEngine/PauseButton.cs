/*
 * Pauses the game from a UI button by broadcasting a Pause CorgiEngineEvent through MMEventManager
 * to whatever listeners handle pausing.
 */
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// This class fires a pause event when its button is pressed
	/// </summary>
	public class PauseButton:MonoBehaviour
	{
		/// <summary>
		/// Fires a CorgiEngineEvent of type Pause
		/// </summary>

        public virtual void PauseButtonAction()
		{
			MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.Pause));
		}
	
	}
}
