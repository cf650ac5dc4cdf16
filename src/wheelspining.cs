/*
 * Spins its GameObject every frame, stepping fixed around local X when x is set, otherwise timed
 * around Z.
 */
using UnityEngine;
using System;

[Serializable]
public class wheelspining : MonoBehaviour {
	public 	bool	x;
	public  void Start(){
		
	}
	public  void Update () {
		if (x) {
			// A fixed step of 10 degrees per frame, so the spin speed follows the frame rate.
			gameObject.transform.Rotate(-10, 0, 0);
		} else {
			// At 60 fps, deltaTime is about 0.0167, adding 2.5 degrees a frame and 150 a second.
			gameObject.transform.eulerAngles  = new Vector3(gameObject.transform.eulerAngles.x,gameObject.transform.eulerAngles.y,gameObject.transform.eulerAngles.z+Time.deltaTime*150);
		}
		
	}
	public  void Main () {
	}
}
