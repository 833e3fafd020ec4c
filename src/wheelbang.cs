/*
 * Keeps a wheel mesh on its WheelCollider each frame. A downward ray from the collider center, as
 * long as suspension travel plus radius, places the wheel one radius above the hit. If nothing is
 * hit, the wheel sits at full suspension drop. Its rotation adds steering and spin.
 */
using UnityEngine;

public class wheelbang : MonoBehaviour {
	
	float rotationValue;
	public WheelCollider CorrespondingCollider;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
		
		if ( Physics.Raycast( ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit,
		                     CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius ) ) {
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		} else {
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( rotationValue, CorrespondingCollider.steerAngle, 90 );
		// rpm times 6 gives degrees per second, since one revolution per minute is 360 degrees
		// over 60 seconds.
		rotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		
	}
}
