/*
 * Makes a star pickup whose pick broadcasts a CorgiEngineStarEvent pairing the active scene's name
 * with StarID. The same ID in two scenes therefore identifies two different stars.
 */
using UnityEngine;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// Pickable stars that can be used to show progression in a level
	/// </summary>
	[AddComponentMenu("Corgi Engine/Items/Star")]
	public class Star : PickableItem 
	{
		/// the ID of this star, used to find the corresponding star object at the Map Selection scene
		public int StarID;

		/// <summary>
		/// When the star gets picked, it triggers a CorgiEngine star event
		/// </summary>
		protected override void Pick()
		{
			MMEventManager.TriggerEvent(new CorgiEngineStarEvent(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, StarID)); 
		}	
	}
}
