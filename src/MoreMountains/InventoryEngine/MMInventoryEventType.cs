/*
 * Names the inventory events. Several come in pairs of a request and its result, such as
 * UseRequest and ItemUsed, or EquipRequest and ItemEquipped.
 */
using UnityEngine;

using MoreMountains.InventoryEngine;
namespace MoreMountains.InventoryEngine
{
	/// <summary>
	/// The test events you can quickly play with
	/// </summary>
	public enum MMInventoryEventType
    {
        Pick,
        Select,
        Click,
        Move,
        /// <summary>
        /// Each member's integer value follows its position, so reordering changes stored or
        /// compared values.
        /// </summary>
        UseRequest,
        ItemUsed,
        EquipRequest,
        ItemEquipped,
        UnEquipRequest,
        ItemUnEquipped,
        Drop,
        Error,
        Redraw,
        ContentChanged,
        InventoryOpens,
        InventoryCloseRequest,
        InventoryCloses,
        InventoryLoaded
	}
}
