/*
 * Destroys any object tagged "Hurdle" that enters this object's trigger.
 */
using UnityEngine;

public class DestroyMain : MonoBehaviour {
	
	
	
	
	
	public void Start () {
	
	
	}
	

	public void Update () {
	
	}
	
	
	public void OnTriggerEnter (Collider other) {
		if(other.gameObject.transform.tag.Equals("Hurdle")){
			Destroy(other.gameObject);
		}
	}
}
