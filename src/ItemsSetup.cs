/*
 * Fills itemsDictionary once, in Awake. A first pass over every ItemType gives each type a plain
 * record, and the Food and Clothes calls then store subclass records over the types they name. Add
 * does the shared work for all three paths: it names the record after its enum value and stores it
 * under its type. Building kinds are found by name in the first pass and given an empty GameObject
 * as their prefab.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stats of every ItemType: the food and clothes in the tables below, the building items
/// (B and a capital) with a blank placeholder prefab, the rest plain items. Sprites are blank
/// placeholders.
/// </summary>
public class ItemsSetup : MonoBehaviour
{
	public static ItemsSetup Instance;
	public Dictionary<ItemType, ItemStats> itemsDictionary = new Dictionary<ItemType, ItemStats>();

	void Awake()
	{
		Instance = this;
		GameObject prefabs = new GameObject("Prefabs");
		// Deactivating the holder keeps every prefab parented under it inactive in the hierarchy,
		// as Unity does for the children of an inactive object.
		prefabs.SetActive(false);
		foreach (ItemType type in System.Enum.GetValues(typeof(ItemType)))
		{
			string name = type.ToString();
			ItemStats stats = Add(new ItemStats(), type);
			// A building kind is a B followed by a capital: BFloor and BWall match, Banana fails
			// the capital test, and a one-letter name fails the length test.
			if (name.Length > 1 && name[0] == 'B' && char.IsUpper(name[1]))
			{
				stats.prefab = new GameObject(name);
				stats.prefab.transform.parent = prefabs.transform;
				// Plain items keep the default buildMode of 0.
				stats.buildMode = 1;
			}
		}

		// healing, energy, fullness, water
		Food(ItemType.Coconut, 0, 5, 15, 10);
		Food(ItemType.Banana, 0, 5, 20, 0);
		Food(ItemType.Potatoes, 0, 5, 20, 0);
		Food(ItemType.Berries, 0, 2, 10, 2);
		Food(ItemType.Carrot, 0, 3, 15, 5);
		Food(ItemType.Fish, 0, 0, 15, 0);
		Food(ItemType.Meat, 0, 0, 20, 0);
		// Cooked food is worth more than raw: FriedMeat gives 5 healing, 10 energy and 40
		// fullness, against raw Meat's 0, 0 and 20.
		Food(ItemType.FriedMeat, 5, 10, 40, 0);
		Food(ItemType.FriedFish, 5, 10, 35, 0);
		Food(ItemType.Chocolate, 0, 20, 15, 0);
		Food(ItemType.Soda, 0, 15, 5, 20);
		Food(ItemType.Water, 0, 0, 0, 30);
		Food(ItemType.Bottle, 0, 0, 0, 30);
		Food(ItemType.HealthPack, 50, 0, 0, 0);
		Food(ItemType.HealPotion, 40, 0, 0, 0);
		Food(ItemType.Drugs, 20, 0, 0, 0);
		// AntiRad gets an all-zero record, but that still makes it a FoodStats rather than a plain
		// ItemStats.
		Food(ItemType.AntiRad, 0, 0, 0, 0);

		// slot, health, energy, warmth, warmth coefficient, backpack slots
		Clothes(ItemType.YHat, Slot.head, 5, 0, 5, 0.1f, 0);
		Clothes(ItemType.YBody, Slot.body, 10, 0, 10, 0.2f, 0);
		Clothes(ItemType.YHands, Slot.hand, 0, 0, 5, 0.1f, 0);
		Clothes(ItemType.YLags, Slot.lags, 5, 0, 5, 0.1f, 0);
		Clothes(ItemType.YSteps, Slot.steps, 0, 10, 5, 0.1f, 0);
		Clothes(ItemType.MHat, Slot.head, 15, 0, 0, 0f, 0);
		Clothes(ItemType.MChest, Slot.body, 25, 0, 0, 0f, 0);
		Clothes(ItemType.MHands, Slot.hand, 10, 0, 0, 0f, 0);
		Clothes(ItemType.MLags, Slot.lags, 15, 0, 0, 0f, 0);
		Clothes(ItemType.MBoots, Slot.steps, 10, 0, 0, 0f, 0);
		Clothes(ItemType.ClothShirt, Slot.body, 0, 5, 10, 0.2f, 0);
		Clothes(ItemType.ClothPlants, Slot.lags, 0, 5, 10, 0.2f, 0);
		Clothes(ItemType.ClothBoots, Slot.steps, 0, 10, 10, 0.2f, 0);
		Clothes(ItemType.AntiRadSuit, Slot.body, 0, 0, 50, 2f, 0);
		// Bag gives no protection, only 6 extra backpack slots.
		Clothes(ItemType.Bag, Slot.body, 0, 0, 0, 0f, 6);
	}

	/// <summary>
	/// Sets the shared fields on any ItemStats subclass and returns the same instance typed as T,
	/// so Food and Clothes can fill in their own fields without a cast.
	/// </summary>
	T Add<T>(T stats, ItemType type) where T : ItemStats
	{
		stats.type = type;
		stats.itemName = type.ToString();
		stats.inventoryItemSprite = new Sprite(stats.itemName);
		// This uses the indexer rather than Dictionary.Add, so the second registration of a food
		// or clothes type replaces its plain record instead of throwing.
		itemsDictionary[type] = stats;
		return stats;
	}

	/// <summary>
	/// Fills only the four amounts it takes, so oxygenAmount keeps its default of 0 for every food.
	/// </summary>
	void Food(ItemType type, float healing, float energy, float fulness, float water)
	{
		FoodStats food = Add(new FoodStats(), type);
		food.healingAmount = healing;
		food.energyAmount = energy;
		food.fulnessAmount = fulness;
		food.waterAmount = water;
	}

	void Clothes(ItemType type, Slot slot, float health, float energy, float warm, float warmCoaf, int bagSlots)
	{
		ClothesStats clothes = Add(new ClothesStats(), type);
		clothes.slot = slot;
		clothes.AddHealth = health;
		clothes.AddEnergy = energy;
		clothes.AddWarm = warm;
		clothes.WarmCoaf = warmCoaf;
		clothes.BagSlotAdd = bagSlots;
	}

	/// <summary>
	/// Enum.Parse is case-sensitive and throws ArgumentException for an unknown name; a numeric
	/// string such as "3" is accepted as the underlying value even when no member has that value.
	/// </summary>
	public ItemType GetType(string name)
	{
		return (ItemType)System.Enum.Parse(typeof(ItemType), name);
	}
}
