/*
 * Adds pickup feedback to the inventory item picker. After the base ItemPicker completes a pick,
 * it plays PickSfx at the item's position and spawns the Effect prefab there, and either may be
 * left unset.
 */
using UnityEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// Add this class to a gameobject having a 2D collider and it'll be turned into an item able to be added to an inventory
	/// </summary>
	public class InventoryPickableItem : ItemPicker 
    {
		public GameObject Effect;
		public AudioClip PickSfx;

		/// <summary>
		/// On successful pick, calls the Effects method
		/// </summary>
		protected override void PickSuccess()
		{
			base.PickSuccess ();
			Effects();
		}

		/// <summary>
		/// Plays the specified sound effect and instantiates the specified collection effect
		/// </summary>
		protected virtual void Effects()
		{
			// Outside play mode, such as in the editor, no sound plays and nothing is
			// instantiated.
			if (!Application.isPlaying)
			{
				return;
			}
			if (PickSfx!=null)
			{
				SoundManager.Instance.PlaySound(PickSfx,transform.position);
			}
			if (Effect!=null)
			{
				Instantiate(Effect,transform.position,transform.rotation);
			}
		}
	}
}
