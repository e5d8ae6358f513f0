/// <summary>
/// Recipe data: a recipe pairs a result with ingredient counts, and CanMake checks each ingredient
/// against the backpack's count, stopping at the first that falls short.
/// </summary>
[System.Serializable]
public class CraftingIngredient
{
	public ItemType type;
	public int count;

	public CraftingIngredient()
	{
	}

	public CraftingIngredient(ItemType type, int count)
	{
		this.type = type;
		this.count = count;
	}
}

[System.Serializable]
public class CraftingRecipe
{
	public ItemType result;
	public CraftingIngredient[] ingredients;
	public bool available;

	public CraftingRecipe(ItemType result, params CraftingIngredient[] ingredients)
	{
		this.result = result;
		this.ingredients = ingredients;
	}

	// Whether the backpack holds every ingredient now.
	public bool CanMake()
	{
		foreach (CraftingIngredient ingredient in ingredients)
		{
			if (InventoryBackpack.Instance.Count(ingredient.type) < ingredient.count) return false;
		}
		// With no ingredients the loop never runs, so such a recipe can always be made.
		return true;
	}
}
