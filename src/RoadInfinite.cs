/*
 * Recycles road segments in a loop. When the main camera passes segment i by more than 300 units
 * in z, i moves to the next segment, wrapping to 0, and that segment jumps 2*inc_ forward.
 */
using UnityEngine;

[System.Serializable]
public class RoadInfinite : MonoBehaviour
{
	
	public GameObject[]				road_;
	
	public Vector3					init_;
	public float					next_pos;
	
	public float					inc_					=		1996;
	public GameObject				cam_;
	public bool						bool_;
	
	public int 						i						=		1;
	
	public virtual void  Start (){
		
	    // -1 is Unity's never-sleep value, so the screen stays on while driving.
	    Screen.sleepTimeout = -1;
		cam_ = GameObject.FindGameObjectWithTag("MainCamera");
		bool_ = false;
	}

	public virtual void  Update (){
	if(cam_.transform.position.z > road_[i].transform.position.z+300){
	if(i >= road_.Length-1) i = 0;
	else i+=1;
	Vector3 pos = road_[i].transform.position;
	pos.z = road_[i].transform.position.z+inc_*2;
	road_[i].transform.position = pos;
	}
	}
	public virtual void  Main (){}
}
