using UnityEngine;

/// <summary>
/// inWater is true while the player is inside a trigger tagged Water.
/// </summary>
public class SwimmingController : MonoBehaviour
{
	public bool inWater;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Water") inWater = true;
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Water") inWater = false;
	}
}
