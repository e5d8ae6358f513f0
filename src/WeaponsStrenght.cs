using UnityEngine;

/// <summary>
/// The weapon panel of the HUD: screenItem shows the equipped tool.
/// </summary>
public class WeaponsStrenght : MonoBehaviour
{
	public static WeaponsStrenght Instance;
	public ScreenItem screenItem;

	void Awake()
	{
		Instance = this;
	}
}
