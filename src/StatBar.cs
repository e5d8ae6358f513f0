using UnityEngine;

/// <summary>
/// A HUD bar showing a whole value.
/// </summary>
public class StatBar : MonoBehaviour
{
	public int current;

	public void SetCurrent(int value)
	{
		current = value;
	}
}
