/*
 * Routes the player's trigger contacts to GameController. On entering or leaving, Trigger tests
 * the collider for a LootItem, a TravelRope, a TravelRock and the Radiation and Fire tags. The
 * tests do not exclude one another, so every handler that matches is called, each with the same
 * enter flag.
 */
using UnityEngine;

/// <summary>
/// The player (FPSController): hands what it walks into to GameController.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public GameObject fps;
	public PlayerData playerData;
	public bool isActive = true;
	public int money;

	void OnTriggerEnter(Collider other)
	{
		Trigger(other, true);
	}

	void OnTriggerExit(Collider other)
	{
		Trigger(other, false);
	}

	void Trigger(Collider other, bool isEnter)
	{
		GameController gc = GameController.Instance;
		if (other.GetComponent<LootItem>() != null)
			gc.ProcessLoot(other, isEnter);
		if (other.GetComponent<TravelRope>() != null)
			gc.ProcessTravel(other, isEnter);
		if (other.GetComponent<TravelRock>() != null)
			gc.ProcessRope(other, isEnter);
		if (other.tag == "Radiation")
			gc.ProcessRadiation(other, isEnter);
		if (other.tag == "Fire")
		{
			// Entering a Fire trigger turns cooking and its button on; leaving one turns both off.
			gc.canCook = isEnter;
			gc.CookButton.SetActive(isEnter);
		}
	}
}
