using UnityEngine;

/// <summary>
/// One end of a rope (upper: the top end); otherEnd is the rope's other end.
/// </summary>
public class TravelRope : MonoBehaviour
{
	public bool upper;
	public TravelRope otherEnd;

	// Takes the player to the top or the bottom end and ends the climb.
	public void Travel(bool up)
	{
		TravelRope end = up == upper ? this : otherEnd;
		GameController.Instance.pltr.position = end.transform.position;
		GameController.Instance.isClimb = false;
	}
}
