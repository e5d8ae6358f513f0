using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Something in the world to loot. A pickup (doDestroyObject) gives each whatToLoot entry its
/// startCount, plus one with chance P percent for each step up to its count; water gives a Bottle,
/// treasure its money; a container (not doDestroyObject) opens in the box panel.
/// </summary>
public class LootItem : MonoBehaviour
{
	public ItemType type;
	public List<CraftingIngredient> whatToLoot = new List<CraftingIngredient>();
	public List<int> startCount = new List<int>();
	public List<int> P = new List<int>();
	public bool doDestroyObject = true;
	public bool isFinite = true;
	public bool IsWater;
	public bool IsMoneyTresure;
	public int money;
	public int MaxSize;
	public int CurrenSize;
}
