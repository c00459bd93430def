/*
 * Defines a weapon item asset that drives the owner's CharacterHandleWeapon. Equipping passes
 * EquippableWeapon to ChangeWeapon and unequipping passes null. Both go through one helper that
 * does nothing when there is no owner or the owner cannot handle weapons.
 */
using UnityEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// An example of inventory item, here a weapon item
	/// </summary>
	[CreateAssetMenu(fileName = "InventoryEngineWeapon", menuName = "MoreMountains/CorgiEngine/InventoryEngineWeapon", order = 2)]
	[System.Serializable]
	public class InventoryEngineWeapon:InventoryItem 
	{
		[Header("Weapon")] 
		[Information("Here you need to bind the weapon you want to equip when picking that item.", InformationAttribute.InformationType.Info,false)]
		/// the weapon to equip when picking that item
		public Weapon EquippableWeapon;

		/// <summary>
		/// When equipping, we assign a weapon defined in the inspector
		/// </summary>
		public override void Equip ()
		{
			EquipWeapon(EquippableWeapon);
		}

		/// <summary>
		/// When unequipping, we equip a null weapon
		/// </summary>
		public override void UnEquip()
		{
			EquipWeapon(null);
		}

		/// <summary>
		/// Any time we equip or unequip, we assign a weapon through the weapon's attachment point
		/// </summary>
		/// <param name="newWeapon">New weapon.</param>
		protected virtual void EquipWeapon(Weapon newWeapon)
		{
			// if the weapon is null, we do nothing
			if (EquippableWeapon == null)
			{
				// The guard reads the inspector field, not the argument. UnEquip therefore still
				// reaches ChangeWeapon with null whenever EquippableWeapon is assigned, and
				// neither path runs when it is left empty.
				return;
			}

			if (TargetInventory.Owner == null)
			{
				return;
			}

			// Owners without a CharacterHandleWeapon are skipped silently.
			CharacterHandleWeapon targetWpn = TargetInventory.Owner.GetComponent<CharacterHandleWeapon>();

			if (targetWpn!=null)
			{
				targetWpn.ChangeWeapon(newWeapon);
			}
		}
	}
}
