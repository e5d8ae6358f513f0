using UnityEngine;

/// <summary>
/// The bed: sleeping lets the night pass, moving the clock on to the next morning (a day is counted
/// where midnight is passed) and restoring energy.
/// </summary>
public class Sleeping : MonoBehaviour
{
	public float morning = 0.33f;

	public void Sleep()
	{
		GameController gc = GameController.Instance;
		gc.daynight.Turn(Mathf.Repeat(morning * 360f - gc.daynight.stime, 360f));
		gc.playerData.energyCurrent = gc.playerData.energyMax;
	}
}
