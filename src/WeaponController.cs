using UnityEngine;

[System.Serializable]
public class Weapon
{
	public ItemType type;
	public bool canFire;
	public float Durability;
	public float DurabilityMax = 100f;
}

/// <summary>
/// The player's weapons; the last entry of weapons is the wolf's attack.
/// </summary>
public class WeaponController : MonoBehaviour
{
	public Weapon[] weapons;
	public int currentWeaponId;
	public ItemType currentWeaponType;
	public GameObject playingPanel;
	public GameObject BoxPanel;

	public void ChangeWeaponTo(ItemType type)
	{
		for (int i = 0; i < weapons.Length - 1; i++)
		{
			if (weapons[i].type == type)
			{
				currentWeaponId = i;
				currentWeaponType = type;
				return;
			}
		}
	}

	// Closes the inventory and box panels and resumes a paused game.
	public void CloseInventory()
	{
		GameController gc = GameController.Instance;
		gc.inventorypanel.SetActive(false);
		BoxPanel.SetActive(false);
		playingPanel.SetActive(true);
		if (gc.playerData.gameState == GameState.Pause)
		{
			gc.SetPause(false);
		}
	}
}
