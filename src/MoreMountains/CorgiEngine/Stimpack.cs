/*
 * Makes a pickup that heals whatever picked it by HealthToGive, naming the stimpack's own
 * gameObject as the source of the healing.
 */
using UnityEngine;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Add this class to a gameobject having a 2D collider and it'll be turned into a Stimpack, able to be collected by the corgi engine
	/// </summary>
	[AddComponentMenu("Corgi Engine/Items/Stimpack")]
	public class Stimpack : PickableItem 
	{
		/// the amount of health to bestow upon the Player
		public int HealthToGive;

		/// <summary>
		/// When the stimpack gets picked, it gives health to the character that picked it
		/// </summary>
		protected override void Pick()
		{
			// we add health to the character
			Health characterHealth = _collider.GetComponent<Health>();

				// Health is read without a null check, so any object able to pick this must carry
				// a Health component.
				characterHealth.GetHealth (HealthToGive, gameObject);
		}
	}
}
