// Replacement for the engine asset's inventory, written from its callers in src/: items that
// are picked into an inventory's slots and used (which empties the slot) or equipped from it, the
// picker zone that adds them, and the inventory event.
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.InventoryEngine
{
    public class InventoryItem : ScriptableObject
    {
        public string TargetInventoryName = "MainInventory";
        public Inventory TargetInventory;

        public virtual void Pick()
        {
        }

        public virtual void Use()
        {
        }

        public virtual void Equip()
        {
        }

        public virtual void UnEquip()
        {
        }
    }

    public struct MMInventoryEvent
    {
        public MMInventoryEventType InventoryEventType;
        public Component Slot;
        public string TargetInventoryName;
        public InventoryItem EventItem;
        public int Quantity;
        public int Index;

        public MMInventoryEvent(MMInventoryEventType eventType, Component slot, string targetInventoryName, InventoryItem eventItem, int quantity, int index)
        {
            InventoryEventType = eventType;
            Slot = slot;
            TargetInventoryName = targetInventoryName;
            EventItem = eventItem;
            Quantity = quantity;
            Index = index;
        }
    }

    public class Inventory : MonoBehaviour
    {
        public GameObject Owner;
        public List<InventoryItem> Content = new List<InventoryItem>();

        /// <summary>
        /// This stub accepts every item and appends it as a new entry, while the engine's Inventory
        /// stacks it onto matching slots and returns false when there is no room.
        /// </summary>
        public virtual bool AddItem(InventoryItem itemToAdd, int quantity)
        {
            Content.Add(itemToAdd);
            itemToAdd.TargetInventory = this;
            itemToAdd.Pick();
            MMEventManager.TriggerEvent(new MMInventoryEvent(MMInventoryEventType.Pick, null, name, itemToAdd, quantity, Content.Count - 1));
            return true;
        }

        /// <summary>
        /// Using empties the slot whatever the quantity here, while the engine's version lowers the
        /// item's quantity and removes it only at zero.
        /// </summary>
        public virtual void UseItem(int index)
        {
            InventoryItem item = Content[index];
            if (item == null)
            {
                return;
            }
            item.Use();
            Content[index] = null;
            MMEventManager.TriggerEvent(new MMInventoryEvent(MMInventoryEventType.ItemUsed, null, name, item, 1, index));
        }

        public virtual void EquipItem(int index)
        {
            Content[index].Equip();
            MMEventManager.TriggerEvent(new MMInventoryEvent(MMInventoryEventType.ItemEquipped, null, name, Content[index], 1, index));
        }

        public virtual void UnEquipItem(int index)
        {
            Content[index].UnEquip();
            MMEventManager.TriggerEvent(new MMInventoryEvent(MMInventoryEventType.ItemUnEquipped, null, name, Content[index], 1, index));
        }
    }

    public class ItemPicker : MonoBehaviour
    {
        public InventoryItem Item;
        public int Quantity = 1;

        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {
            if (collider.tag != "Player")
            {
                return;
            }
            GameObject target = GameObject.Find(Item.TargetInventoryName);
            if (target == null || !target.GetComponent<Inventory>().AddItem(Item, Quantity))
            {
                return;
            }
            PickSuccess();
            gameObject.SetActive(false);
        }

        protected virtual void PickSuccess()
        {
        }
    }
}
