// This camera smoothes out rotation around the y-axis and height.

// For every of those smoothed values we calculate the wanted value and the current value.
// Then we smooth it using the Lerp function.
// Then we apply the smoothed values to the transform's position.
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollow : MonoBehaviour
{


	public  Transform				target;

	public	 float					distance					=		10.0f;
	public 	float					distance_set;
	public	 float					distanceDamping;
	public	 float					height							=		5.0f;
	public	 float					heightDamping						=		2.0f;
	public	 float					rotationDamping						=		3.0f;
	
	
	
	public virtual void  SetTarget( Transform  obj ){
	
	target = obj;
	
	}

	/// <summary>
	/// Runs in LateUpdate so the target has already moved this frame. Adding 180 to the wanted
	/// angle places the camera in front of the target, facing back at it.
	/// </summary>
	public virtual void  LateUpdate (){

		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = 180+target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
        distance = Mathf.Lerp(distance,distance_set+1,distanceDamping*Time.deltaTime);
		// distance eases toward distance_set + 1 at distanceDamping per second. Lerp clamps t at
		// 1, so damping times frame time of 1 or more snaps straight there.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		Vector3 pos = transform.position;
		// Height is applied after the x-z placement so it replaces the y copied from the target.
		pos.y = currentHeight;
		transform.position = pos;
		
		// Always look at the target
		transform.LookAt (target);
		// Subtracting 20 from the pitch after LookAt tilts the view up, so the target sits low in
		// frame.
		Vector3 angles = transform.eulerAngles;
		angles.x = transform.eulerAngles.x - 20;
		transform.eulerAngles = angles;
		
		
	}

	public virtual void  Main (){}
}
