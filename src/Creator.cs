using UnityEngine;

/// <summary>
/// Holds the building being placed: it stands on GameController.fbGridSize's grid in front of the
/// player until Build leaves it there, using up one of its item, or Cancel takes it away.
/// </summary>
public class Creator : MonoBehaviour
{
	[HideInInspector]
	public GameObject obj;
	public ItemType objtype;
	public int buildMode;

	public void UpdateObj2(GameObject newObj, int mode)
	{
		obj = newObj;
		buildMode = mode;
	}

	void Update()
	{
		if (obj == null) return;
		GameController gc = GameController.Instance;
		float grid = gc.fbGridSize;
		Vector3 pos = gc.pltr.position + gc.pltr.forward * grid;
		obj.transform.position = new Vector3(Mathf.Round(pos.x / grid) * grid, gc.pltr.position.y, Mathf.Round(pos.z / grid) * grid);
	}

	public void Build()
	{
		if (obj == null) return;
		GameController.Instance.ConsumeItem(objtype);
		obj = null;
		HideButtons();
	}

	public void Cancel()
	{
		Destroy(obj);
		obj = null;
		HideButtons();
	}

	void HideButtons()
	{
		GameController gc = GameController.Instance;
		gc.btnCreator.transform.localScale = Vector3.zero;
		gc.btnCreatorCancel.transform.localScale = Vector3.zero;
		gc.Slider.transform.localScale = Vector3.zero;
	}
}
