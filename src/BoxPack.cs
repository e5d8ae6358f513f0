using UnityEngine;

/// <summary>
/// The box panel's container side: the contents of the opened LootItem.
/// </summary>
public class BoxPack : Inventory
{
	public static BoxPack Instance;
	[HideInInspector]
	public LootItem loot;
	public int MaxSize;
	public int CurrentSize;

	void Awake()
	{
		Instance = this;
	}

	public void UpdateItemCount(ItemType[] type, int[] count)
	{
		for (int i = 0; i < type.Length; i++)
		{
			UpdateItemCount(type[i], count[i]);
		}
	}
}
