using UnityEngine;

/// <summary>
/// The day clock: stime is the sun's angle in degrees, 0 at midnight, turning once in dayLength
/// seconds; time is the same as a fraction of the day (below 0.33 is night). Passing midnight
/// counts a day in GameController.Day.
/// </summary>
public class DayNightSurvival : MonoBehaviour
{
	public float offsetDayInGrad = 120f;
	public float dayLength = 600f;
	public float stime;

	public float time
	{
		get { return stime / 360f; }
	}

	void Update()
	{
		Turn(Time.deltaTime * 360f / dayLength);
	}

	public void Turn(float degrees)
	{
		stime += degrees;
		while (stime >= 360f)
		{
			stime -= 360f;
			GameController.Instance.Day++;
		}
	}
}
