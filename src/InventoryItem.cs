/*
 * One item view: its kind, its count and the inventory holding it.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour
{
	public ItemType type;
	public int count;
	[HideInInspector]
	public Inventory parentInventory;
}
