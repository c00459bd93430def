/*
 * Defines a health item asset whose Use heals the inventory's owner by HealthBonus through the
 * owner's Health component, after the base InventoryItem use logic has run.
 */
using UnityEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// An example of inventory item, here a health item
	/// </summary>
	[CreateAssetMenu(fileName = "InventoryEngineHealth", menuName = "MoreMountains/CorgiEngine/InventoryEngineHealth", order = 1)]
	[System.Serializable]
	public class InventoryEngineHealth:InventoryItem
	{
		[Header("Health")] 
		[Information("Here you need specify the amount of health gained when using this item.", InformationAttribute.InformationType.Info,false)]
		/// the amount to add to the health
		public int HealthBonus;

		/// <summary>
		/// When using the health item, we give some health to the target
		/// </summary>
		public override void Use()
		{
			base.Use();

			// With no owner, or an owner without Health, using the item heals nobody, though
			// base.Use has still run.
			if (TargetInventory.Owner == null)
			{
				return;
			}

			Health characterHealth = TargetInventory.Owner.GetComponent<Health>();

			if (characterHealth != null)
			{
				// The inventory's own gameObject, not the owner, is passed as the instigator of
				// the healing.
				characterHealth.GetHealth(HealthBonus, TargetInventory.gameObject);    
			}  
		}		
	}
}
