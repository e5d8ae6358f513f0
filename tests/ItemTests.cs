using UnityEngine;
using Xunit;

public class ItemTests
{
	[Fact]
	public void HeldKindStacksNewKindNeedsFreeSlotAndUsingUpFreesIt()
	{
		Game g = new Game();
		g.Run("GameController.AddItems");
		Assert.Contains("backpack: Fists 1, Wood 1, Stick 1, Stone 1, Flower 1, Fiber 1, Iron 1, Spear 1, Axe 1, Knife 1 (10/16 slots)", g.Run("show"));
		// Capping at the current size means a new kind (Coconut) is refused, but Wood stacks onto
		// its held stack and takes no slot.
		g.pd.InventoryMaxSize = 10;
		Assert.Contains("journal: Can`t loot", g.Run("GameController.LootTheItem Coconut"));
		Assert.False(g.gc.canloot);
		Assert.Equal(0, Game.Count(ItemType.Coconut));
		g.Run("GameController.LootTheItem Wood");
		Assert.Equal(2, Game.Count(ItemType.Wood));
		// The hot panel mirrors the backpack count.
		Assert.Equal(2, InventoryHotPanel.Instance.Count(ItemType.Wood));
		Assert.Equal(10, g.pd.InventorySize);

		Assert.False(g.gc.ConsumeItem(ItemType.Banana));
		// Using up the only Iron frees its slot, so 10 used slots become 9.
		Assert.True(g.gc.ConsumeItem(ItemType.Iron));
		Assert.False(InventoryBackpack.Instance.HaveItem(ItemType.Iron));
		Assert.Equal(9, g.pd.InventorySize);
		Assert.Equal(0, InventoryHotPanel.Instance.Count(ItemType.Iron));
		// The journal still shows the last successful loot, not the refused Coconut.
		Assert.Equal("You picked up a Wood", g.gc.lootJournal.text.text);
	}

	[Fact]
	public void CraftingTakesIngredientsOnlyWhenHeldAndTheResultFits()
	{
		Game g = new Game();
		// Axe needs Stick 2 and Stone 2, so with one of each the craft changes nothing and Axe
		// stays at 1.
		g.Run("GameController.AddItems", "RecipesWindow.ShowRecipe Axe", "RecipeDetails.Craft");
		Assert.Equal(1, Game.Count(ItemType.Axe));
		Assert.False(RecipeDetails.Instance.recipe.available);
		g.Run("GameController.LootTheItem Stick", "GameController.LootTheItem Stone");
		Assert.True(RecipeDetails.Instance.recipe.available);
		Assert.Equal("Stick 2/2 Stone 2/2 ", RecipeDetails.Instance.countText.text);
		g.Run("RecipeDetails.Craft");
		Assert.Equal(2, Game.Count(ItemType.Axe));
		// Both stacks are used up exactly, so their kinds leave the backpack.
		Assert.False(InventoryBackpack.Instance.HaveItem(ItemType.Stick) || InventoryBackpack.Instance.HaveItem(ItemType.Stone));

		g.Run("GameController.LootTheItem Fiber", "GameController.LootTheItem Fiber", "RecipesWindow.ShowRecipe Rope");
		// No slot is free for the new Rope kind, so the craft is refused and all 3 Fiber (1 + 2)
		// stay.
		g.pd.InventoryMaxSize = g.pd.InventorySize;
		g.Run("RecipeDetails.Craft");
		Assert.Equal(0, Game.Count(ItemType.Rope));
		Assert.Equal(3, Game.Count(ItemType.Fiber));
	}

	[Fact]
	public void CookingNeedsMeatAndTheFire()
	{
		Game g = new Game();
		// The first Cook has no meat and the second has no fire, so both leave the Meat.
		g.Run("GameController.Cook", "GameController.LootTheItem Meat", "GameController.Cook");
		Assert.Equal(1, Game.Count(ItemType.Meat));
		g.Run("enter Campfire");
		Assert.True(g.gc.CookButton.activeSelf);
		g.Run("GameController.Cook");
		Assert.Equal(0, Game.Count(ItemType.Meat));
		Assert.Equal(1, Game.Count(ItemType.FriedMeat));
		// Once away from the fire, Cook does nothing and canCook clears.
		g.Run("GameController.Cook", "exit Campfire");
		Assert.Equal(1, Game.Count(ItemType.FriedMeat));
		Assert.False(g.gc.canCook);
	}

	[Fact]
	public void EatingUsesFoodAndTheWolfEatsWithoutIt()
	{
		Game g = new Game();
		g.Run("GameController.LootTheItem Coconut", "wait 60");
		// Fullness is set after the wait so gains are measured from a known value.
		g.pd.fulnessCurrent = 50f;
		float fullness = g.pd.fulnessCurrent;
		g.Run("GameController.Eat Coconut");
		Assert.Equal(fullness + 15f, g.pd.fulnessCurrent, 0.01);
		Assert.Equal(0, Game.Count(ItemType.Coconut));
		// A second Eat finds no Coconut and changes nothing.
		g.Run("GameController.Eat Coconut");
		Assert.Equal(fullness + 15f, g.pd.fulnessCurrent, 0.01);
		// In wolf form Meat is eaten without holding any, adding 20 (35 - 15).
		g.gc.balanceBar.SetBalanceValue(50f, PolymorphType.Wolf);
		g.Run("GameController.Eat Meat");
		Assert.Equal(fullness + 35f, g.pd.fulnessCurrent, 0.01);
	}

	[Fact]
	public void WearingFillsOneItemASlotAndBagAddsSlots()
	{
		Game g = new Game();
		// Wearing the first hat raises healthMax to 105.
		g.Run("GameController.LootTheItem YHat", "GameController.LootTheItem YHat", "GameController.Wear YHat");
		Assert.Equal(ItemType.YHat, g.gc.Slots[Slot.head]);
		Assert.Equal(ItemType.YHat, g.gc.Head.Type);
		Assert.Equal(105f, g.pd.healthMax);
		// With the head slot full, wearing again takes nothing: one hat stays and health is
		// unchanged.
		g.Run("GameController.Wear YHat");
		Assert.Equal(1, Game.Count(ItemType.YHat));
		Assert.Equal(105f, g.pd.healthMax);
		g.Run("GameController.LootTheItem Bag", "GameController.Wear Bag");
		// Bag raises the slot cap from 16 to 22.
		Assert.Equal(22, g.pd.InventoryMaxSize);
	}

	[Fact]
	public void EquippingMakesTheWeaponCurrent()
	{
		Game g = new Game();
		g.Run("GameController.AddItems", "GameController.Equip Axe");
		WeaponController weapons = g.gc.weaponController;
		Assert.Equal(ItemType.Axe, weapons.currentWeaponType);
		Assert.Equal(ItemType.Axe, weapons.weapons[weapons.currentWeaponId].type);
		Assert.Equal(ItemType.Axe, InventoryEquipped.Instance.item.type);
		// The HUD tool sprite carries the item's name.
		Assert.Equal("Axe", WeaponsStrenght.Instance.screenItem.ToolImage.sprite.name);
	}

	[Fact]
	public void BuildingPlacesOnTheGridOrCancelsKeepingTheItem()
	{
		Game g = new Game();
		g.Run("GameController.LootTheItem BFloor", "GameController.LootTheItem BFloor", "GameController.UseItem 528");
		Creator creator = g.gc.creator;
		GameObject floor = creator.obj;
		// The build button is shown at scale one while placing and hidden by scale zero after.
		Assert.Equal(Vector3.one, g.gc.btnCreator.transform.localScale);
		g.Run("stick 1 0", "wait 1");
		// One second of forward stick moves the floor to z = 20.
		Assert.Equal(new Vector3(0, 0, 20), floor.transform.position);
		g.Run("stick 0 0", "Creator.Build");
		// Building uses one of the two floors.
		Assert.Equal(1, Game.Count(ItemType.BFloor));
		Assert.Equal(Vector3.zero, g.gc.btnCreator.transform.localScale);
		// The placed floor stays alive while the Creator drops its reference.
		Assert.True(floor && creator.obj == null);

		// Cancel keeps the item and removes the preview, so only the first floor's clone remains.
		g.Run("GameController.UseItem 528", "wait 0.1", "Creator.Cancel");
		Assert.Equal(1, Game.Count(ItemType.BFloor));
		Assert.Single(GameObject.all, o => o.name == "BFloor(Clone)");
	}
}
