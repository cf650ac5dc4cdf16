using UnityEngine;

/// <summary>
/// On the cash popups: BikeControl.CashHandle sends PlayAnimation, which replays the popup's animation
/// from its start.
/// </summary>
public class ShowCash : MonoBehaviour {

	public Animator anim;
	public string state_ = "ShowCash";
	
	public void PlayAnimation (int layer) {
		anim.Play (state_, layer, 0f);
	}
}
