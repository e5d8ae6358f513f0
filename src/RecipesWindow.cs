/*
 * Owns the recipe list. UpdateAvailability rechecks every recipe against the backpack, and
 * ShowRecipe hands the recipe for a result to RecipeDetails and has it redraw at once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The craft window: the game's recipes, each marked available while the backpack can make it.
/// </summary>
public class RecipesWindow : MonoBehaviour
{
	public static RecipesWindow Instance;
	/// <summary>
	/// Counts are per craft: Rope needs 3 Fiber, so a backpack with 5 Fiber can make it and one
	/// with 2 cannot.
	/// </summary>
	public List<CraftingRecipe> recipes = new List<CraftingRecipe> {
		new CraftingRecipe(ItemType.Axe, new CraftingIngredient(ItemType.Stick, 2), new CraftingIngredient(ItemType.Stone, 2)),
		new CraftingRecipe(ItemType.Spear, new CraftingIngredient(ItemType.Stick, 2), new CraftingIngredient(ItemType.Flint, 1)),
		new CraftingRecipe(ItemType.Knife, new CraftingIngredient(ItemType.Stick, 1), new CraftingIngredient(ItemType.Iron, 1)),
		new CraftingRecipe(ItemType.Rope, new CraftingIngredient(ItemType.Fiber, 3)),
		new CraftingRecipe(ItemType.Campfire, new CraftingIngredient(ItemType.Wood, 3), new CraftingIngredient(ItemType.Stone, 2)),
		new CraftingRecipe(ItemType.YHat, new CraftingIngredient(ItemType.Fiber, 2), new CraftingIngredient(ItemType.Flower, 1)),
		new CraftingRecipe(ItemType.Bag, new CraftingIngredient(ItemType.AnimalSkin, 2), new CraftingIngredient(ItemType.Rope, 1)),
		new CraftingRecipe(ItemType.BFloor, new CraftingIngredient(ItemType.Wood, 4)),
		new CraftingRecipe(ItemType.BWall, new CraftingIngredient(ItemType.Wood, 4), new CraftingIngredient(ItemType.Stick, 2))
	};

	void Awake()
	{
		Instance = this;
	}

	public void UpdateAvailability()
	{
		foreach (CraftingRecipe recipe in recipes)
		{
			recipe.available = recipe.CanMake();
		}
	}

	public void ShowRecipe(ItemType result)
	{
		// Find gives the first recipe with this result, or null when none has it, in which case
		// UpdateCount returns without changing its text.
		RecipeDetails.Instance.recipe = recipes.Find(r => r.result == result);
		RecipeDetails.Instance.UpdateCount();
	}
}
