/*
 * Pulses the Image alpha. (Time.time*2)%1 is a half-second sawtooth, so alpha ramps from about
 * 0.02 to 0.98 and then snaps back.
 */
using UnityEngine;
using UnityEngine.UI;

public class Glowing : MonoBehaviour {
	public UnityEngine.UI.Image target;




	void Start () {
		target = transform.gameObject.GetComponent<UnityEngine.UI.Image>();
	}

	
	void Update () {
		target.color = new Color (1,1,1,0.5f+Mathf.Sin((Time.time*2)%1-0.5f));
	}
}
