/*
 * Removes its own object once it falls more than distance units behind the selected bike along z.
 */
using UnityEngine;

public class DestroyPoint : MonoBehaviour {

	public GameObject player;
	public float distance;
	
	
	public GameControl gameControl;
	
	
	
	
	public void Start () {
		gameControl =(GameControl) GameObject.FindWithTag("GameController").GetComponent("GameControl");
		// The bike is chosen once, at Start, from GameControl.bikes_ by "Bike_Num".
		player=gameControl.bikes_[PlayerPrefs.GetInt("Bike_Num")];
	}
	
	public void Update () {
		// While player is null, the object is never destroyed.
		if(player !=null){
		if(gameObject.transform.position.z < player.transform.position.z-distance){
			Destroy (gameObject);
		}
	}
	}
}
