/*
 * Each frame this object is placed at the target plus an offset: (distX, distY) is rotated about Z
 * by the target's yaw, mapped onto X and Z, and raised by height. The target's yaw is also copied
 * onto this object.
 */
using UnityEngine;

public class FollowIzometr : MonoBehaviour {


	public Transform transformtomove;
	public Vector3 follow;
	Transform ownTransform;
	public float height;
	public float distX;
	public float distY;




	void Start () {
		ownTransform = transform;

	}

	
	void Update () {
			Vector3 offsetToPos =new Vector3 (distX,distY);
			offsetToPos = Quaternion.AngleAxis (transformtomove.eulerAngles.y, Vector3.forward) * offsetToPos;

	
	
			Vector3 angles = transform.eulerAngles;
			angles.y = transformtomove.eulerAngles.y;
			transform.eulerAngles = angles;
	
			follow=transformtomove.position;
		
			follow += new Vector3(-offsetToPos.x,height,offsetToPos.y);		
			transform.position= follow ;
		





	}
}
