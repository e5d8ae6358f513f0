/*
 * Keeps a 0–100 balance that rises while the player is human and falls while a wolf, at a rate
 * picked from clock.time, and forces a change of form when it reaches either end. Changes the
 * player asks for through TryToTransform wait POLYMORPH_COOLDOWN seconds; forced changes wait
 * three times as long. Each frame Update moves, clamps and reports the value, then UpdateBar
 * redraws the bar and picks the button sprite. TransformTo records the change time and passes the
 * new form to GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class BalanceBar : MonoBehaviour
{
	public float balanceValue;

	public float POLYMORPH_SPEED = 0.16666667f;
	public float POLYMORPH_COOLDOWN = 30f;

	public PolymorphType currentType;

	public StatBar balanceBar;
	public DayNightSurvival clock;
	public Text cooldown;

	// Transform button
	public Button transformButton;
	public Sprite wolfActive;
	public Sprite wolfInactive;
	public Sprite humanActive;
	public Sprite humanInactive;

	float lastTransform;

	bool forcedTransform;

	// Use this for initialization
	void Start ()
	{
		// Starting 60 s in the past means CanChangeTransform is already true on the first frame
		// with the default 30 s cooldown.
		lastTransform = -60f;
		forcedTransform = false;
	}

	// Update is called once per frame
	void Update ()
	{
		float speed = POLYMORPH_SPEED;

		// Change rules in night
		if (clock.time < 0.33f)
		{
			if (currentType == PolymorphType.Human)
			{
				speed = 0.41666666f;
			} else
			{
				speed = 0.1388889f;
			}
		} else
		{
			if (currentType == PolymorphType.Human)
			{
				speed = 0.1388889f;
			} else
			{
				speed = 0.41666666f;
			}
		}

		// At 0.41666666 per second a full 0→100 sweep takes 240 s; at 0.1388889 it takes 720 s.
		float delta = speed * Time.deltaTime;

		if (currentType == PolymorphType.Human)
		{
			balanceValue += delta;

			// Check max balance
			if (balanceValue >= 100f)
			{
				forcedTransform = true;
				TransformTo (PolymorphType.Wolf);
			}			
		} else
		{
			balanceValue -= delta;

			// Check min balance
			if (balanceValue <= 0f)
			{
				forcedTransform = true;
				TransformTo (PolymorphType.Human);
			}	
		}

		balanceValue = Mathf.Max (balanceValue, 0f);
		balanceValue = Mathf.Min (balanceValue, 100f);

		// Update cooldown
		float coolTime = 0f;
		if (forcedTransform)
		{
			// Forced changes triple the wait. For example, 95.4 s left shows as "1:35".
			coolTime = POLYMORPH_COOLDOWN * 3f - (Time.time - lastTransform);
		} else
		{
			coolTime = POLYMORPH_COOLDOWN - (Time.time - lastTransform);
		}

		if (coolTime < 0f)
			cooldown.text = string.Empty;
		else 
			cooldown.text = string.Format ("{0}:{1,2}", Mathf.FloorToInt (coolTime / 60f), Mathf.FloorToInt (coolTime % 60).ToString ("D2"));

		UpdateBar ();
	}

	// Polymorphing
	void TransformTo (PolymorphType type)
	{
		currentType = type;
		lastTransform = Time.time;
		GameController.Instance.PolymorphTo (type);
	}

	void UpdateBar ()
	{
		balanceBar.SetCurrent (Mathf.FloorToInt (balanceValue));

		if (currentType == PolymorphType.Human)
		{
			if (CanChangeTransform ())
				transformButton.GetComponent<Image> ().sprite = wolfActive;
			else
				transformButton.GetComponent<Image> ().sprite = wolfInactive;
		} else
		{
			if (CanChangeTransform ())
				transformButton.GetComponent<Image> ().sprite = humanActive;
			else
				transformButton.GetComponent<Image> ().sprite = humanInactive;
		}
	}

	// Check if transformation is possible
	public bool CanChangeTransform ()
	{
		if (forcedTransform)
			return Time.time - lastTransform > POLYMORPH_COOLDOWN * 3f;
		else
			return Time.time - lastTransform > POLYMORPH_COOLDOWN;
	}

	// Loading setup
	public void SetBalanceValue (float value, PolymorphType type = PolymorphType.Human)
	{
		balanceValue = value;

		// The form only changes when it differs, and that change restarts the cooldown with the
		// current forcedTransform kind.
		if (currentType != type) {
			TransformTo (type);
		}

		UpdateBar ();
	}

	// Button call
	public void TryToTransform ()
	{
		if (!CanChangeTransform ())
			return;

		PolymorphType type;
		
		if (currentType == PolymorphType.Human)
		{
			type = PolymorphType.Wolf;
		} else
		{
			type = PolymorphType.Human;
		}

		// A player-chosen change always resets to the short cooldown.
		forcedTransform = false;
		TransformTo (type);
	}
	
}
