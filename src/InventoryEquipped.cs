using UnityEngine;

/// <summary>
/// Holds the equipped item's view, replacing the one before.
/// </summary>
public class InventoryEquipped : MonoBehaviour
{
	public static InventoryEquipped Instance;
	[HideInInspector]
	public InventoryItem item;

	void Awake()
	{
		Instance = this;
	}

	public void AddItem(InventoryItem newItem)
	{
		if (item != null)
		{
			Destroy(item.gameObject);
		}
		item = newItem;
		item.transform.parent = transform;
	}
}
