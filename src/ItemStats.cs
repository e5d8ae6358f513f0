/*
 * Item stat records: ItemStats gives an item's type, name and inventory sprite, FoodStats adds
 * healing, energy, fullness, oxygen and water amounts, and ClothesStats adds the Slot it fills
 * with health, energy, warmth and backpack-slot bonuses.
 */
using UnityEngine;

public enum Slot {
	head,
	body,
	hand,
	lags,
	steps
}

public class ItemStats
{
	public ItemType type;
	public string itemName;
	public Sprite inventoryItemSprite;
	// For building items: what is placed, and how.
	public GameObject prefab;
	public int buildMode;
}

public class FoodStats : ItemStats
{
	public float healingAmount;
	public float energyAmount;
	public float fulnessAmount;
	public float oxygenAmount;
	public float waterAmount;
}

public class ClothesStats : ItemStats
{
	public Slot slot;
	public float AddHealth;
	public float AddEnergy;
	public float AddWarm;
	public float WarmCoaf;
	public int BagSlotAdd;
}
