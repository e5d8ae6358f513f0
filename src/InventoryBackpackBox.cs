/// <summary>
/// The box panel's backpack side: the backpack's items shown beside the container.
/// </summary>
public class InventoryBackpackBox : Inventory
{
	public static InventoryBackpackBox Instance;

	void Awake()
	{
		Instance = this;
	}

	public void GatherAllitem()
	{
		foreach (InventoryItem item in InventoryBackpack.Instance.itemsDictionary.Values)
		{
			UpdateItemCount(item.type, item.count);
		}
	}
}
