/*
 * Scrolls two road pieces in negative x at speed units per second while piece i is right of x -50.
 * When it is not, i moves to the next piece, wrapping to 0, and that piece snaps back to x
 * 352.76935.
 */
using UnityEngine;

[System.Serializable]
public class RoadScript_BikeSelect : MonoBehaviour
{
	public float					speed 	;
	public GameObject[]				road_	;
	float							min_point	;
	float							max_point	;
	

	public int						i	=	1					;
	
	

	public virtual void  Start (){}
		
	public virtual void  Update (){


		// Only elements 0 and 1 ever move, so the scrolling only covers two pieces.
		if(road_[i].transform.position.x > -50){
			Vector3 pos0 = road_[0].transform.position;
			pos0.x = road_[0].transform.position.x - Time.deltaTime*speed;
			road_[0].transform.position = pos0;
			Vector3 pos1 = road_[1].transform.position;
			pos1.x = road_[1].transform.position.x - Time.deltaTime*speed;
			road_[1].transform.position = pos1;
		}else{
	
		if(i >= road_.Length-1) i = 0;
		else i+=1;
		Vector3 pos = road_[i].transform.position;
		pos.x = 352.76935f;
		road_[i].transform.position = pos;
		}

	}
	
	public virtual void  Main (){}
}
