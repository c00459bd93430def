/*
 * Turns a pickable object into a coin whose pick only broadcasts a CorgiEnginePointsEvent adding
 * PointsToAdd, 10 by default. The score itself is kept by whatever listens for that event.
 */
using UnityEngine;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// Add this class to a gameobject having a 2D collider and it'll be turned into a Coin, able to be collected by the corgi engine
	/// </summary>
	[AddComponentMenu("Corgi Engine/Items/Coin")]
	public class Coin : PickableItem 
    {
        /// the amount of points to add when collected
		public int PointsToAdd = 10;

        /// <summary>
        /// When the coin gets picked, it triggers a CorgiEnginePointsEvent with the method Add and the selected amount of points
        /// </summary>
		protected override void Pick()
		{
			MMEventManager.TriggerEvent(new CorgiEnginePointsEvent(PointsMethods.Add, PointsToAdd)); 
		}	
	}
}
