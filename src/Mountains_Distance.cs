/*
 * Keeps this object at a fixed z offset, distance, from the selected bike, whose index comes from
 * PlayerPrefs "Bike_Num" (default 0).
 */
using UnityEngine;

[System.Serializable]
public class Mountains_Distance : MonoBehaviour
{
	public GameObject				player;
	public float					distance;
	public GameControl				gameControl; 
	
	public virtual void  Start (){
		player = gameControl.bikes_[PlayerPrefs.GetInt("Bike_Num",0)];
	}
	
	public virtual void  Update (){
	Vector3 pos = transform.position;
	pos.z = player.transform.position.z+distance;
	transform.position = pos;
	}
	public virtual void  Main (){}
}
