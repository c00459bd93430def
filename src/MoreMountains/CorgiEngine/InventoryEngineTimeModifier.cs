/*
 * Defines an item asset that slows time when used. Use runs the base logic, sends an inventory
 * close request, then broadcasts a timescale event for a listener to apply over a set duration.
 */
using UnityEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// An example of inventory item, here a time modifier, which will temporarily slow time
	/// </summary>
	[CreateAssetMenu(fileName = "InventoryEngineTimeModifier", menuName = "MoreMountains/CorgiEngine/InventoryEngineTimeModifier", order = 2)]
	[System.Serializable]
	public class InventoryEngineTimeModifier:InventoryItem 
	{
		protected WaitForSeconds _changeTimeWFS;

		[Header("Time Modifier")] 
		[Information("Here you need to specify the new time speed and the duration for which the timescale will be changed.", InformationAttribute.InformationType.Info,false)]
		/// the new timescale when using this item
		public float TimeSpeed = 0.5f;        
		/// the duration of the timescale alteration in seconds
		public float Duration = 1f;

		/// <summary>
		/// When using this item, we close the inventory and fire an event for the TimeScale
		/// </summary>
		public override void Use()
		{
			base.Use();
			// The close request carries only the item's name, and every other payload field is
			// null or 0.
			MMEventManager.TriggerEvent(new MMInventoryEvent(MMInventoryEventType.InventoryCloseRequest, null, name, null, 0, 0));            
			// TimeScaleMethods.For passes both TimeSpeed and Duration. With the defaults, the
			// event asks for a scale of 0.5 over a duration of 1.
			MMEventManager.TriggerEvent (new CorgiEngineTimeScaleEvent (TimeScaleMethods.For, TimeSpeed, Duration));
		}
	}
}
