/*
 * Waits half a second and then captures the local position and rotation. After that, every frame
 * shows them in the text and writes them back, which pins the object in place.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharManager : MonoBehaviour {
	public UnityEngine.UI.Text temp;
	Vector3 pos;
	Quaternion rot;
	bool active=false;
	void Start () {
		StartCoroutine (GetPosition ());
	}
	IEnumerator GetPosition (){
		
		yield return new WaitForSeconds (0.5f);
		pos = transform.localPosition;
		rot = transform.localRotation;
		active = true;

		print (pos);
		print (rot);

	}

	void Update () {
		if (active) {
			temp.text= pos.ToString()+ " / "+rot.eulerAngles.ToString();
			transform.localPosition=pos;
			transform.localRotation=rot;
		}

	}
}
