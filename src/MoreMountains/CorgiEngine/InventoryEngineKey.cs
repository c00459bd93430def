/*
 * Defines a key item asset, creatable from the Create menu, whose Use runs only the base
 * InventoryItem behaviour and changes nothing on any character.
 */
using UnityEngine;
using MoreMountains.InventoryEngine;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// An example of inventory item, here a key item
	/// </summary>
	[CreateAssetMenu(fileName = "InventoryEngineKey", menuName = "MoreMountains/CorgiEngine/InventoryEngineKey", order = 1)]
	[System.Serializable]
	public class InventoryEngineKey:InventoryItem
	{
		/// <summary>
		/// When using the key, this item doesn't do anything to the target at the moment, but it could
		/// </summary>
		public override void Use()
		{
			base.Use();
		}
	}
}
