/*
 * Defines a points item asset that awards score when picked up rather than when used. Pick runs
 * the base pick logic, then broadcasts a CorgiEnginePointsEvent adding PointsToAdd (10 by default)
 * to whatever listener keeps the score.
 */
using UnityEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// An example of inventory item, here a points item
	/// </summary>
	[CreateAssetMenu(fileName = "InventoryEnginePoints", menuName = "MoreMountains/CorgiEngine/InventoryEnginePoints", order = 2)]
	[System.Serializable]
	public class InventoryEnginePoints:InventoryItem
	{
		[Header("Points")] 
		[Information("Here you need to specify the amount of points that need to be gained when picking this item.", InformationAttribute.InformationType.Info,false)]
		/// the number of points to add when picking this item
		public int PointsToAdd = 10;

		/// <summary>
		/// When picking that item, we fire an event letting anyone listening know we want to add points
		/// </summary>
		public override void Pick()
		{
			base.Pick();
			MMEventManager.TriggerEvent(new CorgiEnginePointsEvent(PointsMethods.Add, PointsToAdd));
		}
	}
}
