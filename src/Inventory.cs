using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A grid of item views, one InventoryItem for each kind with its count: the backpack, the hot
/// panel and the box panel's two sides.
/// </summary>
public class Inventory : MonoBehaviour
{
	public Dictionary<ItemType, InventoryItem> itemsDictionary = new Dictionary<ItemType, InventoryItem>();
	public GridLayoutGroup gridLayoutGroup;

	public void UpdateItemCount(ItemType type, int count)
	{
		if (count <= 0)
		{
			RemoveItem(type, true);
			return;
		}
		InventoryItem item;
		if (!itemsDictionary.TryGetValue(type, out item))
		{
			item = new GameObject(type.ToString()).AddComponent<InventoryItem>();
			item.transform.parent = transform;
			item.type = type;
			item.parentInventory = this;
			itemsDictionary[type] = item;
		}
		item.count = count;
	}

	// Takes one of the kind away, or all of it; the kind is dropped when none is left.
	public virtual void RemoveItem(ItemType type, bool all = false)
	{
		InventoryItem item;
		if (!itemsDictionary.TryGetValue(type, out item)) return;
		item.count = all ? 0 : item.count - 1;
		if (item.count <= 0)
		{
			itemsDictionary.Remove(type);
			Destroy(item.gameObject);
		}
	}

	public bool HaveItem(ItemType type)
	{
		return itemsDictionary.ContainsKey(type);
	}

	public int Count(ItemType type)
	{
		InventoryItem item;
		return itemsDictionary.TryGetValue(type, out item) ? item.count : 0;
	}
}
