/*
 * Holds engine start and drive clips; its Start and Update methods do nothing.
 */
using UnityEngine;

public class BikeSound : MonoBehaviour {

	public AudioClip eng_start;
	public AudioClip eng_drive;
	
	public void Start () {
		
		
	}
	
	public void Update () {
		
	}
}
