/*
 * Runs the bike selection screen. The current bike index lives in the PlayerPrefs key "Bike_Num"
 * and is read back on every use instead of being kept in a field. The arrow buttons slide bikes
 * from biker_ in and out with iTween. A locked bike ("BikeLock"+index equal to 0) gets a buy
 * button that takes price_ from "Cash". An unlocked bike gets a play button that sets load_ and
 * loads "Mountains" after half a second, while Back or Escape loads scene 0 after the same delay.
 * OnGUI draws everything in a fixed 1280x800 layout that AutoResize scales to the screen.
 */
using UnityEngine;
using System.Collections;

public class BikeSelect : MonoBehaviour {
	
	public GameObject [] biker_;
	
	public GUIStyle left_;
	public GUIStyle right_;
	public GUIStyle back_;
	
	public GUIStyle play_;
	public GUIStyle buy_;
	
	public GUIStyle cash_;
	
	public Texture btnbg;
	public Texture[] title_locked;
	public Texture[] title_unlocked;
	
	
	public Texture loading_;
	public bool load_;
	
	public int[] price_;
	
	public Vector3 pos_ = new Vector3(0.4f, 1f, -7f);
	public Vector3 pos_1 = new Vector3(10f, 1f, -7f);
	public Vector3 pos_2 = new Vector3(-10f, 1f, -7f);
	
	public GameObject objsound_;
	public AudioClip sound_clip;
	public AudioClip purchase_sound;
	public AudioClip selectBike_;
	public AudioClip buzz_;

	
	
	public  int Swidth = 1280;
	public  int Sheight =800;
	
	
	public void Start () {
		
		
		// Each visit starts at index 0, and bike 0 is marked unlocked, so the first bike never
		// shows a buy button.
		PlayerPrefs.SetInt("Bike_Num", 0);
		PlayerPrefs.SetInt("BikeLock"+0, 1);
		
		// A "Sound" value of 0 means sound is on, in this method and in every check below.
		if(PlayerPrefs.GetInt("Sound")==0)
			objsound_.audio.Play();
		
		
		// Slides the bike at index 0 into the centre point pos_ over four seconds.
		iTween.MoveTo (biker_[PlayerPrefs.GetInt("Bike_Num")], pos_, 4.0f);
		
		
		StartCoroutine("soundPlay");
		// ChangeScreen and ButtonPressed are delivered by SendMessage to other components on this
		// same object, and only when "SendAnalytics" is 0.
		if(PlayerPrefs.GetInt("SendAnalytics")==0){
			gameObject.SendMessage("ChangeScreen");
		}
	}
	
	
	/// <summary>
	/// Waits one second after Start, then plays selectBike_ on this object's own audio source.
	/// </summary>
	public IEnumerator soundPlay () {
		if(PlayerPrefs.GetInt("Sound")==0){
			yield return new WaitForSeconds (1.0f);
			audio.clip=selectBike_;
			audio.Play();
		}
		
	}
	
	
	public void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)){
			if(PlayerPrefs.GetInt("SendAnalytics")==0){
				gameObject.SendMessage("ButtonPressed", "Back To Main");
			}
			
			   // Escape plays no click and goes back through loadPre's half-second wait.
			   StartCoroutine("loadPre");
		}
		
		
	}
	public void OnGUI() {	
		// Every rect below is in 1280x800 units, and AutoResize scales them to the real screen; on
		// 1920x1200 each unit covers 1.5 pixels.
		AutoResize (Swidth, Sheight);
		
		// After play is pressed, only the loading texture is drawn, so no button can be clicked
		// during loadNext's delay.
		if(load_){
			GUI.DrawTexture(new Rect(Swidth/2-loading_.width/2, Sheight-loading_.height-20,loading_.width,loading_.height),loading_);
		}
		else{
			GUI.DrawTexture(new Rect(1,Sheight*0.85f,Swidth*1,Sheight*0.2f),btnbg);
			
			
			// The left arrow appears only when an earlier bike exists, which keeps Bike_Num-1 at 0
			// or above.
			if(PlayerPrefs.GetInt("Bike_Num") != 0){	
				if(GUI.Button  (new Rect (Swidth*-0.01f, Sheight*0.44f, Swidth*0.15f, Sheight*0.15f), string.Empty,left_
				  )) {
					
					
				PlayerPrefs.SetInt ("flag",1);
					
					
					if(PlayerPrefs.GetInt("Sound")==0){
						audio.clip=sound_clip;
						audio.Play();
					}
					// The current bike leaves toward pos_1 (x=10). The previous bike is placed at
					// pos_2 (x=-10) and slides to the centre, so from index 2, bike 2 exits right
					// and bike 1 enters from the left.
					iTween.MoveTo (biker_[PlayerPrefs.GetInt("Bike_Num")], pos_1, 4f);
					PlayerPrefs.SetInt("Bike_Num", PlayerPrefs.GetInt("Bike_Num")-1);
					biker_[PlayerPrefs.GetInt("Bike_Num")].transform.position=pos_2;
					iTween.MoveTo (biker_[PlayerPrefs.GetInt("Bike_Num")], pos_, 4f);
				}
			}
			
			
			// The right arrow appears only below the last index, so Bike_Num stays within
			// 0..biker_.Length-1.
			if(PlayerPrefs.GetInt("Bike_Num") < biker_.Length-1){	
				if(GUI.Button(new Rect (Swidth*0.86f, Sheight*0.44f, Swidth*0.15f, Sheight*0.15f), string.Empty,right_
				  )) {
					
				 PlayerPrefs.SetInt ("flag",1);
					
					if(PlayerPrefs.GetInt("Sound")==0){
						audio.clip=sound_clip;
						audio.Play();
					}
					// This mirrors the left arrow: the current bike exits toward x=-10 and the
					// next one enters from x=10.
					iTween.MoveTo (biker_[PlayerPrefs.GetInt("Bike_Num")], pos_2, 4f);
					PlayerPrefs.SetInt("Bike_Num", PlayerPrefs.GetInt("Bike_Num")+1);
					biker_[PlayerPrefs.GetInt("Bike_Num")].transform.position=pos_1;
					iTween.MoveTo (biker_[PlayerPrefs.GetInt("Bike_Num")], pos_, 4f);
				}
			}
			
			
			// The cash label sits at the top right, 223 units wide with a 10-unit margin.
			GUI.Label(new Rect(Swidth-223-10,50,223,67),""+PlayerPrefs.GetInt("Cash"), cash_
			  );
			
			// title_locked and title_unlocked are indexed by the same Bike_Num, so each needs one
			// texture per bike.
			if(PlayerPrefs.GetInt("BikeLock"+PlayerPrefs.GetInt("Bike_Num"))==0){
				
				GUI.DrawTexture(new Rect(Swidth/2-title_locked[PlayerPrefs.GetInt("Bike_Num")].width/2, 100,title_locked[PlayerPrefs.GetInt("Bike_Num")].width,title_locked[PlayerPrefs.GetInt("Bike_Num")].height),title_locked[PlayerPrefs.GetInt("Bike_Num")]);
				
				if(GUI.Button(new Rect (450, Sheight-100, 330, 105), string.Empty,buy_
				  )) {
					
					
						if(PlayerPrefs.GetInt("Sound")==0){
							audio.clip=purchase_sound;
							audio.Play();
						}
					
					
					// The purchase also succeeds when the price equals the cash exactly; a price
					// of 500 with 500 cash leaves 0.
					if(price_[PlayerPrefs.GetInt("Bike_Num")]<= PlayerPrefs.GetInt("Cash")){
						
						if(PlayerPrefs.GetInt("Sound")==0){
							audio.clip=purchase_sound;
							audio.Play();
						}

						PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")-price_[PlayerPrefs.GetInt("Bike_Num")]);
						// Once this pref is set, the next OnGUI pass takes the unlocked branch and
						// shows the play button.
						PlayerPrefs.SetInt("BikeLock"+PlayerPrefs.GetInt("Bike_Num"), 1);
					}
					else{
						print("No MOney");
						// When cash is short, the only other effects are setting the "Text" pref
						// to 1 and the buzz clip.
						PlayerPrefs.SetInt("Text",1);

						
						if(PlayerPrefs.GetInt("Sound")==0){
							audio.clip=buzz_;
							audio.Play();
						}
					}
					// The "Buy" event is sent whether or not the purchase succeeded.
					if(PlayerPrefs.GetInt("SendAnalytics")==0){
						gameObject.SendMessage("ButtonPressed","Buy");
					}
					
				}
			}
			else{
			 
				GUI.DrawTexture(new Rect(Swidth/2-title_unlocked[PlayerPrefs.GetInt("Bike_Num")].width/2, 100,title_unlocked[PlayerPrefs.GetInt("Bike_Num")].width,title_unlocked[PlayerPrefs.GetInt("Bike_Num")].height),title_unlocked[PlayerPrefs.GetInt("Bike_Num")]);
				
				if(GUI.Button(new Rect (450, Sheight-100, 330, 105), string.Empty,play_
					 )) {
					
					
					
					
						if(PlayerPrefs.GetInt("Sound")==0){
							audio.clip=sound_clip;
							audio.Play();
						}
					
					
					// load_ switches OnGUI to the loading texture from the next pass on.
					load_=true;
					
					if(PlayerPrefs.GetInt("SendAnalytics")==0){
						gameObject.SendMessage("ButtonPressed","Play Button");
					}
					StartCoroutine("loadNext");
				}
			}
			
			
			if(GUI.Button(new Rect(Swidth*-0.01f, Sheight*0.88f, Swidth*0.15f, Sheight*0.15f), string.Empty,back_
				 )) {
			
						if(PlayerPrefs.GetInt("Sound")==0){
							audio.clip=sound_clip;
							audio.Play();
						}
			
				if(PlayerPrefs.GetInt("SendAnalytics")==0){
					gameObject.SendMessage("ButtonPressed","Back To Main");
					// "ads" is set to 5 only inside the SendAnalytics check.
					PlayerPrefs.SetInt ("ads",5);
				}
				
			   	StartCoroutine("loadPre");
			}
		}
	}
	
	
	/// <summary>
	/// The half-second wait lets the click sound start before the "Mountains" scene is loaded by
	/// name.
	/// </summary>
	public IEnumerator loadNext () {
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel("Mountains");
		
	}
	
	
	/// <summary>
	/// Loads the scene at build index 0 after the same half-second wait.
	/// </summary>
	public IEnumerator loadPre () {
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(0);
		
	}
	
	
	
	
	/// <summary>
	/// Builds a scale-only GUI matrix from design size to screen size. X and Y scale separately, so
	/// a screen whose ratio differs from 1280:800 stretches the layout.
	/// </summary>
	public static void AutoResize (int screenWidth, int screenHeight) {
		Vector2 ratio = new Vector2(Screen.width/(float)screenWidth, Screen.height/(float)screenHeight);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero,Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
	}
}
