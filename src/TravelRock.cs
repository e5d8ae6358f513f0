using UnityEngine;

/// <summary>
/// A rock where a rope can be tied; a tied rope is kept in PlayerPrefs under "travel" and the
/// rock's name, the key GameController.TieTheRope reads, and shows its child Rope.
/// </summary>
public class TravelRock : MonoBehaviour
{
	void Start()
	{
		if (HaveRope())
		{
			transform.Find("Rope").gameObject.SetActive(true);
		}
	}

	public bool HaveRope()
	{
		return PlayerPrefs.GetInt("travel" + name, 0) != 0;
	}

	public void SetupRope()
	{
		PlayerPrefs.SetInt("travel" + name, 1);
	}
}
