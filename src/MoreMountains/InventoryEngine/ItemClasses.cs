using UnityEngine;

namespace MoreMountains.InventoryEngine
{
	/// <summary>
	/// A list of all the various classes of inventory items.
	/// If you add your own, please add it to the end of the list
	/// </summary>
	public enum ItemClasses
	{
		Neutral,
		Armor,
		Weapon,
		Ammo,
		HealthBonus
	}
}
