// This camera smoothes out rotation around the y-axis and height.

// For every of those smoothed values we calculate the wanted value and the current value.
// Then we smooth it using the Lerp function.
// Then we apply the smoothed values to the transform's position.
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollow_Cam2 : MonoBehaviour
{


	public  Transform				target;

	public	 float					distance					=		10.0f;
	public 	float					distance_set;
	public	float					distanceDamping;
	public	float					height						=		5.0f;
	public	float					heightDamping				=		2.0f;
	public	float					rotationDamping				=		3.0f;
	public	GameControl				game_control;

	/// <summary>
	/// Follows the bike picked by the Bike_Num pref, 0 if unset; SetTarget can replace it later.
	/// </summary>
	public virtual void Start(){
		target = game_control.bikes_[PlayerPrefs.GetInt("Bike_Num",0)].transform;
}

	public virtual void  SetTarget( Transform  obj ){
	target = obj;
	
	}

	/// <summary>
	/// Stays behind the target with no 180 offset, eases to distance_set without the +1, and tilts
	/// up 10 degrees rather than 20.
	/// </summary>
	public virtual void  LateUpdate (){

		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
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
        distance = Mathf.Lerp(distance,distance_set,distanceDamping*Time.deltaTime);
		// Dampings are per-second rates: heightDamping 2 at 60 fps closes about 3% of the gap each
		// frame.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		Vector3 pos = transform.position;
		pos.y = currentHeight;
		transform.position = pos;
		
		// Always look at the target
		transform.LookAt (target);
		Vector3 angles = transform.eulerAngles;
		angles.x = transform.eulerAngles.x - 10;
		transform.eulerAngles = angles;
		
		
	}

	public virtual void  Main (){}
}
