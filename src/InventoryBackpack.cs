/// <summary>
/// The backpack; each kind held takes one of PlayerData's InventoryMaxSize slots.
/// </summary>
public class InventoryBackpack : Inventory
{
	public static InventoryBackpack Instance;

	void Awake()
	{
		Instance = this;
	}

	// A kind that runs out frees its slot.
	public override void RemoveItem(ItemType type, bool all = false)
	{
		bool had = HaveItem(type);
		base.RemoveItem(type, all);
		if (had && !HaveItem(type))
		{
			GameController.Instance.playerData.InventorySize--;
		}
	}
}
