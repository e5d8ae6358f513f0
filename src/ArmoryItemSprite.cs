using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A worn-clothes slot of the HUD.
/// </summary>
public class ArmoryItemSprite : MonoBehaviour
{
	public Image SlotImage;
	public ItemType Type;
}
