using UnityEngine;

public enum GameState {
	Play,
	Pause
}

/// <summary>
/// The player's survival stats. Fullness and energy fall over time; warmth, the protection that
/// AntiRad and the radiation zone act on, falls by the step over WarmResistance; health falls while
/// fullness or warmth is empty, and at 0 the lose screen shows until NewLife.
/// </summary>
public class PlayerData : MonoBehaviour
{
	public float healthCurrent = 100f;
	public float healthMax = 100f;
	public float lastHealth = 100f;
	public float energyCurrent = 100f;
	public float energyMax = 100f;
	public float fulnessCurrent = 100f;
	public float fulnessMax = 100f;
	public float warmcurrent = 100f;
	public float warmMax = 100f;
	// Clothes raise it; it divides the warmth drain.
	public float warmCoaf = 1f;
	public float WarmResistance = 999999f;

	// Per second: a full bar of fullness lasts 10 minutes, of energy 8, of health 100 s once a bar is empty.
	public float fulnessDrain = 0.1666667f;
	public float energyDrain = 0.2083333f;
	public float healthDrain = 1f;

	public int InventorySize;
	public int InventoryMaxSize = 16;
	public int[] counterGathered = new int[(int)ItemType.FlintPowder + 1];
	public GameState gameState = GameState.Play;

	public void UpdateStats()
	{
		float step = Time.deltaTime;
		fulnessCurrent = Mathf.Max(0f, fulnessCurrent - fulnessDrain * step);
		energyCurrent = Mathf.Max(0f, energyCurrent - energyDrain * step);
		warmcurrent = Mathf.Max(0f, warmcurrent - step / (WarmResistance * warmCoaf));

		if (fulnessCurrent <= 0f || warmcurrent <= 0f)
		{
			healthCurrent = Mathf.Max(0f, healthCurrent - healthDrain * step);
		}

		GameController gc = GameController.Instance;
		if (healthCurrent <= 0f && gc.playerController.isActive)
		{
			// Undone by GameController.NewLife.
			gc.ScreenLose.SetActive(true);
			gc.HideJOY();
			gc.playerController.isActive = false;
			Time.timeScale = 0f;
		}
	}

	// Oxygen and water are not kept by this game.
	public void ChangeStats(float health, float energy, float fulness, float oxygen, float water)
	{
		healthCurrent = Mathf.Clamp(healthCurrent + health, 0f, healthMax);
		energyCurrent = Mathf.Clamp(energyCurrent + energy, 0f, energyMax);
		fulnessCurrent = Mathf.Clamp(fulnessCurrent + fulness, 0f, fulnessMax);
	}

	public void ChangeMaxStats(float health, float energy, float warm, float warmCoafAdd, int bagSlots)
	{
		healthMax += health;
		energyMax += energy;
		warmMax += warm;
		warmCoaf += warmCoafAdd;
		InventoryMaxSize += bagSlots;
	}
}
