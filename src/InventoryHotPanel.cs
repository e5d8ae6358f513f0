/// <summary>
/// The quick-use panel; it follows the backpack's counts.
/// </summary>
public class InventoryHotPanel : Inventory
{
	public static InventoryHotPanel Instance;

	void Awake()
	{
		Instance = this;
	}
}
