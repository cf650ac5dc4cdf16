/*
 * Spawns one road piece ahead when the main camera comes within 20 units of init_.z. It destroys
 * its own object once the camera is 100 units past that point.
 */
using UnityEngine;

public class CreatRoad : MonoBehaviour {

	public GameObject road_;
	public Vector3 init_;
	public float next_pos;
	public float inc_ = 23.44677f;
	
	public GameObject cam_;

	public bool bool_;
	
	
	
	public void Start () {
		cam_=GameObject.FindGameObjectWithTag("MainCamera");
		bool_=false;
	}
	
	public void Update () {
		
		// bool_ limits each object to one spawn. init_.z advances by inc_ before spawning, so from
		// 0 the piece lands at 23.44677, and the destroy check uses that new value.
		if(cam_.transform.position.z > init_.z-20 && bool_ == false){
			
			bool_=true;
			init_.z=init_.z+inc_;
			Instantiate(road_,new Vector3(init_.x,init_.y,init_.z),Quaternion.identity);
		}
		if(cam_.transform.position.z > init_.z+100)
			Destroy(gameObject);
	}
	
}
