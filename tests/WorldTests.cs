using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void LootingPicksUpTreeMoneyAndWater()
	{
		Game g = new Game();
		g.Run("enter Tree");
		Assert.True(g.gc.btnLoot.activeSelf);
		g.Run("GameController.LootTheItem");
		Assert.InRange(Game.Count(ItemType.Wood), 2, 4);
		Assert.InRange(Game.Count(ItemType.Stick), 1, 2);
		Assert.Null(GameObject.Find("Tree"));
		Assert.False(g.gc.btnLoot.activeSelf);
		g.Run("enter Coins", "GameController.LootTheItem", "enter Spring", "GameController.LootTheItem");
		Assert.Equal(100, g.gc.scores);
		Assert.Equal(1, Game.Count(ItemType.Bottle));
		Assert.NotNull(GameObject.Find("Spring"));
	}

	[Fact]
	public void EachEntryKeepsItsOwnStartCountAndChance()
	{
		Game g = new Game();
		LootItem tree = GameObject.Find("Tree").GetComponent<LootItem>();
		tree.whatToLoot[0].count = 1;
		tree.startCount[0] = 1;
		tree.P[0] = 100;
		tree.whatToLoot[1].count = 5;
		tree.startCount[1] = 3;
		tree.P[1] = 0;
		g.Run("enter Tree", "GameController.LootTheItem");
		Assert.Equal(1, Game.Count(ItemType.Wood));
		Assert.Equal(3, Game.Count(ItemType.Stick));
	}

	[Fact]
	public void FullBackpackLeavesTheRestInTheWorld()
	{
		Game g = new Game();
		g.pd.InventoryMaxSize = 2;
		g.Run("enter Tree", "GameController.LootTheItem");
		Assert.True(Game.Count(ItemType.Wood) > 0);
		LootItem tree = GameObject.Find("Tree").GetComponent<LootItem>();
		Assert.Equal(ItemType.Stick, tree.whatToLoot[0].type);
		Assert.Equal(1, tree.startCount[0]);
		Assert.True(g.gc.inventoryIsFullInfo.activeSelf);
		g.Run("wait 3");
		Assert.False(g.gc.inventoryIsFullInfo.activeSelf);
	}

	[Fact]
	public void FishBitesOneTimeInFive()
	{
		Game g = new Game();
		LootItem spot = GameObject.Find("Fish").GetComponent<LootItem>();
		for (int i = 0; i < 200; i++)
		{
			Collider copy = Object.Instantiate(spot).GetComponent<Collider>();
			g.gc.ProcessLoot(copy, true);
			g.gc.LootTheItem();
			g.gc.ProcessLoot(copy, false);
		}
		Assert.InRange(Game.Count(ItemType.Fish), 25, 55);
	}

	[Fact]
	public void ContainerOpensPausedAndKeepsWhatIsLeft()
	{
		Game g = new Game();
		g.Run("enter Chest", "GameController.LootTheItem");
		Assert.True(g.gc.boxpanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("box: Rope 1, Iron 2, Coconut 2", g.Run("show"));
		Assert.Equal(1, InventoryBackpackBox.Instance.Count(ItemType.Fists));
		BoxPack.Instance.RemoveItem(ItemType.Iron, true);
		g.Run("GameController.poot2backpack", "WeaponController.CloseInventory");
		LootItem chest = GameObject.Find("Chest").GetComponent<LootItem>();
		Assert.Equal(new[] { ItemType.Coconut, ItemType.Rope }, chest.whatToLoot.ConvertAll(e => e.type));
		Assert.Empty(BoxPack.Instance.itemsDictionary);
		Assert.False(g.gc.boxpanel.activeSelf);
		Assert.True(g.gc.plaingpanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RopeTakesThePlayerUpAndDownAndIsTiedOnce()
	{
		Game g = new Game();
		g.Run("enter RopeBottom");
		Assert.True(g.gc.btnRopeUp.activeSelf);
		g.Run("GameController.Travel false");
		Assert.Equal(GameObject.Find("RopeTop").transform.position, g.player.position);
		Assert.False(g.gc.isClimb);
		g.Run("exit RopeBottom", "enter RopeTop", "GameController.Travel true");
		Assert.Equal(GameObject.Find("RopeBottom").transform.position, g.player.position);

		g.Run("enter Rock", "GameController.TieTheRope");
		Assert.True(g.gc.ropeInfo.activeSelf);
		g.Run("wait 2.1");
		Assert.False(g.gc.ropeInfo.activeSelf);
		g.Run("GameController.LootTheItem Rope", "GameController.LootTheItem Rope", "GameController.TieTheRope", "GameController.TieTheRope");
		Assert.Equal(1, Game.Count(ItemType.Rope));
		Assert.True(GameObject.Find("Rock").transform.Find("Rope").gameObject.activeSelf);

		g = new Game(false);
		Assert.True(GameObject.Find("Rock").transform.Find("Rope").gameObject.activeSelf);
		Assert.DoesNotContain("exception", g.Run("enter Rock"));
		Assert.False(g.gc.btnRope.activeSelf);
	}

	[Fact]
	public void RadiationZoneDrainsWarmthOnlyInside()
	{
		Game g = new Game();
		g.Run("enter RadiationZone", "wait 3");
		Assert.Equal(99f, g.pd.warmcurrent, 0.01);
		g.Run("exit RadiationZone", "wait 3");
		Assert.Equal(99f, g.pd.warmcurrent, 0.01);
	}
}
