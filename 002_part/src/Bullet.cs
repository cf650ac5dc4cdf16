using UnityEngine;

/// <summary>
/// The bullet that BikerControl.FireGun spawns: it flies toward the target sent with SelectTarget, or
/// straight on without one. Rivals take damage from its Bullet tag.
/// </summary>
public class Bullet : MonoBehaviour {

	public float speed = 150;
	public Transform target;
	
	public void SelectTarget (Transform obj) {
		target = obj;
	}
	
	public void Update () {
		if (target)
			transform.LookAt (target);
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
