using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The recipe shown in the craft window: have/need of each ingredient and the craft button.
/// </summary>
public class RecipeDetails : MonoBehaviour
{
	public static RecipeDetails Instance;
	[HideInInspector]
	public CraftingRecipe recipe;
	public Text countText;

	void Awake()
	{
		Instance = this;
	}

	public void UpdateCount()
	{
		if (recipe == null) return;
		string text = "";
		foreach (CraftingIngredient ingredient in recipe.ingredients)
		{
			text += ingredient.type + " " + InventoryBackpack.Instance.Count(ingredient.type) + "/" + ingredient.count + " ";
		}
		countText.text = text;
		recipe.available = recipe.CanMake();
	}

	public void Craft()
	{
		if (recipe != null && recipe.CanMake())
		{
			GameController.Instance.CraftItem(recipe);
		}
	}
}
