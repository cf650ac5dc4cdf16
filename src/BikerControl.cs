/*
 * Controls a rider's aim and gun. While ik_ is on, OnAnimatorIK asks GetTarget for the nearest
 * "Enemy" that is not far behind, turns the head and right hand toward it, and stores it in
 * target_obj. FireGun spends one ammo and spawns a bullet at bullet_point, passing target_obj to
 * the bullet when there is one. GunEnable and GunDisable swap the in-hand and pocket gun objects.
 */
using UnityEngine;

public class BikerControl : MonoBehaviour {

	public GameObject gun_inhand;
	public GameObject gun_pocket;
	public bool ik_;
	
	public GameObject target_obj;
	public GameObject target_rotation;
	
	
	public Animator animator;
	public GameObject bullet;
	public GameObject bullet_point;
	public int ammo_count;
	
	public void Start () {
		
		
	}
	
	
	/// <summary>
	/// Each call flips ik_, so two calls restore the previous state.
	/// </summary>
	public void IKEnable (){
		if(!ik_)
			ik_=true;
		else
			ik_=false;
	}
	
	
	public void OnAnimatorIK() {
		
		// With no animator nothing is set; with an animator but ik_ off, all three IK weights drop
		// to 0.
		if(animator)
		if(ik_){
		
			 // target_obj is replaced on every IK pass, so FireGun sees the result of the latest
			 // pass, which may be null.
			 target_obj = GetTarget();
		
		if (target_obj != null){
				animator.SetLookAtWeight(1);
				animator.SetLookAtPosition(target_obj.transform.position);
			}
			
			
		 	if(target_obj != null){
				// Aims 1.2 units above the target's pivot.
				Vector3  target_weapon = new Vector3(target_obj.transform.position.x,target_obj.transform.position.y + 1.2f,target_obj.transform.position.z) ;
				// The hand's IK rotation is copied from target_rotation after it is turned toward
				// the aim point.
				target_rotation.transform.LookAt(target_weapon);
		 	
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand,1);
			 	animator.SetIKRotationWeight(AvatarIKGoal.RightHand,1);
		 		animator.SetIKPosition(AvatarIKGoal.RightHand,target_weapon);	
		 		animator.SetIKRotation(AvatarIKGoal.RightHand,target_rotation.transform.rotation);
			
			
		 	}
		}
		else {          
			
			animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
			animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0); 
			animator.SetLookAtWeight(0);
 }
	
	}
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Compares squared distances over every Enemy-tagged object and returns null when none
	/// qualifies. Only enemies with z greater than the rider's z minus 2 count: at z=50, an enemy
	/// at z=49 qualifies and one at z=47 does not.
	/// </summary>
	public GameObject GetTarget() {

		GameObject[] enemies;
	    enemies = GameObject.FindGameObjectsWithTag("Enemy");
		
  		GameObject closest = null;
  		float distance = Mathf.Infinity;
 		Vector3 position = transform.position;
				foreach (GameObject go in enemies) {
	  
	   			 Vector3 diff = go.transform.position - position;
				  float curDistance = diff.sqrMagnitude;
 	 			 if (curDistance < distance) {
					
					
			   		 if(go.transform.position.z>gameObject.transform.position.z-2){
						closest = go;
					   distance = curDistance;
					 
			   		 }
				  }
				}
		return closest;
	}
	
	
	
	public void Update () {
		
		
		
		
		
		
		 	// The local position is pinned to the origin only in the "Blend Tree" and "Nitro"
		 	// states; in every other state Update returns first.
		 	if(animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Blend Tree")||animator.GetCurrentAnimatorStateInfo(0).IsName ("Base Layer.Nitro"))
		 	{
			 
		
			}
		else{
			return;
		}
		
		Vector3 local_pos = gameObject.transform.localPosition;
		local_pos.x=0;
		local_pos.y=0;
		local_pos.z=0;
		gameObject.transform.localPosition = local_pos;
	}
	
	
	public void LateUpdate () {}
	
	
	
	public void GunEnable () {
		gun_inhand.SetActive(true);
		gun_pocket.SetActive(false);
	}
	
	public void GunDisable (){
		gun_inhand.SetActive(false);
		gun_pocket.SetActive(true);
	}
	
	
	
	public void FireGun (){
		
		Debug.Log("Thuss Thuss");
		
		// With no ammo left, FireGun only writes the log line.
		if(ammo_count>0){
			ammo_count--;
			
			if(PlayerPrefs.GetInt("Sound")==0)
				audio.Play();
			
			if(target_obj!=null){
				GameObject instance=(GameObject)Instantiate(bullet,bullet_point.transform.position,bullet_point.transform.rotation) ;
				instance.transform.parent=null;
				
				// The bullet is given its target through SelectTarget; the else branch spawns a
				// bullet with no target.
				instance.SendMessage("SelectTarget", target_obj.transform);
			}
			else{
				
				
				
				
				GameObject instance=(GameObject)Instantiate(bullet,bullet_point.transform.position,bullet_point.transform.rotation) ;
				instance.transform.parent=null;
			}
		}
		
	}
}
