using UnityEngine;

/// <summary>
/// The bullet that BikerControl.FireGun spawns: it flies to the target sent with SelectTarget and stays on it,
/// so it hits once, or straight on without one. Rivals take damage from its Bullet tag.
/// </summary>
public class Bullet : MonoBehaviour {

	public float speed = 150;
	public Transform target;
	
	public void SelectTarget (Transform obj) {
		target = obj;
	}
	
	public void Update () {
		if (target)
			transform.position = Vector3.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
		else
			transform.position += transform.forward * speed * Time.deltaTime;
	}
}
