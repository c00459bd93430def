/*
 * Makes a pickup that hands a weapon to the player. CheckIfPickable accepts only a Player-type
 * Character that also has a CharacterHandleWeapon, and Pick swaps that component's weapon for
 * WeaponToGive.
 */
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// Add this class to a gameobject with a 2D collider, and it'll become pickable by any entity with a corgi controller and with a CharacterHandleWeapon
	/// </summary>
	[AddComponentMenu("Corgi Engine/Items/Pickable Weapon")]
	public class PickableWeapon : PickableItem 
	{
		/// The new weapon to pick
		public Weapon WeaponToGive;

		/// <summary>
		/// Called when the item gets picked
		/// </summary>
		protected override void Pick()
		{
			// The component is not null-checked here; CheckIfPickable is where colliders without
			// it are turned away.
			CharacterHandleWeapon characterHandleWeapon = _collider.GetComponent<CharacterHandleWeapon>();
			// we destroy the current weapon, and instantiates the new one
			characterHandleWeapon.ChangeWeapon(WeaponToGive);
		}

		/// <summary>
		/// Overrides the inherited CheckIfPickable method to add a check to see if the weapon can be picked
		/// </summary>
		/// <returns><c>true</c>, if if pickable was checked, <c>false</c> otherwise.</returns>
		protected override bool CheckIfPickable()
		{
			// Stores the Character in the inherited _character field as a side effect, even when
			// the pick is refused.
			_character = _collider.GetComponent<Character>();

			// if what's colliding with the weapon isn't a character able to handle weapons, we do nothing and exit
			if ((_character == null) || (_collider.GetComponent<CharacterHandleWeapon>() == null))
			{
				return false;
			}

			// if what's colliding with the weapon is a Character but not a Player, we do nothing and exit
			if (_character.CharacterType != Character.CharacterTypes.Player)
			{
				return false;
			}

			return true;
		}	
	}
}
