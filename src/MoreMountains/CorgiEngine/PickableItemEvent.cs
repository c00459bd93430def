/*
 * Declares the event that carries a reference to a picked PickableItem.
 */
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{
	public struct PickableItemEvent
	{
		public PickableItem PickedItem;

		public PickableItemEvent(PickableItem pickedItem)
		{
			PickedItem = pickedItem;
		}
	}
}
