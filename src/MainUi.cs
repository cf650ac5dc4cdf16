/*
 * Draws a main menu with immediate-mode GUI on a fixed 1280x800 canvas, which AutoResize scales to
 * the real screen at the start of each OnGUI call. Each frame OnGUI shows one screen, in this
 * order of priority: loading bar, quit confirmation, help panel, or the menu bar with its sound,
 * share, exit and play buttons. The fields splash_, quit_bool and help_bool carry that choice
 * between frames, and Update fills power_ while loading and toggles quit_bool on Escape.
 * PlayerPrefs key "Sound" holds the sound setting, where 0 means on. Play starts loadNext, which
 * shows the bar for five seconds and then loads scene index 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainUi : MonoBehaviour
{
	public  Texture				Tittle;
	bool						splash_;
	
	public  Texture				quit_;
	public  GUIStyle			yes_;
	public  GUIStyle			no_;
	
	public  Texture				mainbgbar;
	
	public  Texture				hp;
	bool						help_bool;
	public  GUIStyle			backhp;
	
	public  GUIStyle			Sound_;
	public  GUIStyle			Sound_off;
	public  GUIStyle			play_;
	
	public  GUIStyle			More_;
	public  GUIStyle			Exit_;
	
	public  GUIStyle			invite_;
	public  GUIStyle			Share_;
	
	public  GUIStyle			high_score;
	public  GUIStyle			high_score_Lable;
	
	public AudioClip 			sound_clip ;
	public GameObject 			objsound_  ; 

	int nW;
	int nH;
	
	public  Texture				p1_progressBarEmpty;
	public  Texture				p1_progressBarFull;
	public  GUIStyle			empty;
	float						power_=0;
	
	public GameObject			spark_  ; 
	bool						quit_bool=false;

	/// <summary>
	/// nW and nH are the design resolution, so every GUI rect below is in these units rather than
	/// in screen pixels.
	/// </summary>
	public MainUi()
	{
		nW = 1280;
		nH = 800;
	}

	public virtual void  Start (){
		
		help_bool = false;
		PlayerPrefs.SetInt("SendAnalytics",1);
		
		// A missing "Sound" key reads as 0, so the two background sources start playing by
		// default.
		if(PlayerPrefs.GetInt("Sound",0)==0)
		{
			objsound_.audio.Play();
			spark_.audio.Play();			
		}
		
		
		if(PlayerPrefs.GetInt("SendAnalytics",0)==0)
		gameObject.SendMessage( "ChangeScreen" );
		
		print("main menu");
		PlayerPrefs.SetInt("ads",1);
	}
	
	public virtual void  Update (){
		// power_ grows by 0.2 per second, so it reaches 1 after about 5 seconds, which matches the
		// wait in loadNext. It stops growing once it passes 1.
		if(splash_ && !(power_>1))
		
		power_+=(Time.deltaTime*0.2f); 
		
		// Escape opens the quit popup if it is closed and closes it if it is open.
		if(Input.GetKeyDown (KeyCode.Escape)){
		if(quit_bool==false)
		quit_bool=true;
		else quit_bool=false;
			}
	}
	
	public virtual void  Quit_PopUp() { print("Quit_PopUp");
		GUI.DrawTexture(new Rect(0,0,nW,nH) , quit_);	
		// The x positions are fractions of nW, so 0.57 gives about 730 design units, and
		// GUI.matrix scales that to the screen.
		if(GUI.Button(new Rect(nW*0.57f,nH*0.88f,250,100),"",yes_ )){
			Application.Quit();
		}
		if(GUI.Button(new Rect(nW*0.75f,nH*0.88f,250,100),"",no_ )){
			quit_bool=false;
		}
		
	}
	
	public virtual void  HelpPanel() { print("helpPanel");
		GUI.DrawTexture(new Rect(0,0,nW,nH) , hp);
		if(GUI.Button(new Rect(nW*0.4f,nH*0.4f,250,100),"",backhp)){
		print("No help");
		PlayerPrefs.SetInt("ads",3);
		if(help_bool==true)
		
		help_bool=false;
	}
		
	}
	
	public virtual void  PowerBar() {
	
	// The empty bar is centred horizontally and placed 300 units below the middle of the canvas.
	GUI.BeginGroup (new Rect (nW/2-p1_progressBarEmpty.width/2,nH/2+300, p1_progressBarEmpty.width, p1_progressBarEmpty.height));
	GUI.Box (new Rect (0,0, p1_progressBarEmpty.width, p1_progressBarEmpty.height+50), p1_progressBarEmpty , empty);
	GUI.BeginGroup (new Rect (nW/2-p1_progressBarEmpty.width/2,nH/2+300, 0 + p1_progressBarFull.width*power_, p1_progressBarFull.height));
	GUI.Box (new Rect (0,0, p1_progressBarFull.width, p1_progressBarFull.height), p1_progressBarFull, empty );
	GUI.EndGroup ();
	// This group sits at the outer group's origin and clips the full texture to width times
	// power_, so at power_ 0.5 half of the fill shows.
	GUI.BeginGroup (new Rect (0,0, 0 + p1_progressBarFull.width*power_, p1_progressBarFull.height));
	GUI.Box (new Rect (0,0, p1_progressBarFull.width, p1_progressBarFull.height), p1_progressBarFull ,empty);
	GUI.EndGroup ();
	GUI.EndGroup ();
		
	}
	
	public virtual void  OnGUI (){
		// Call AutoResize to ensure proper GUI scaling
		AutoResize(nW, nH);
		
		// Once splash_ is set nothing in this class clears it, so the menu stays hidden until the
		// next scene loads.
		if(splash_){

			PowerBar();
		}else
		if(quit_bool==true){Quit_PopUp();}
		else
		if(help_bool==true){HelpPanel();}
		
			else{

		GUI.DrawTexture(new Rect(3.3f,nH-120,1275 ,130), mainbgbar);
		GUI.DrawTexture(new Rect(50,50,350,200 ), Tittle);
		if(PlayerPrefs.GetInt("Sound",0)==0){
			if(GUI.Button(new Rect(1070,nH-810,220,125),"",Sound_ )){
			    
				PlayerPrefs.SetInt("Sound",1);
				
				objsound_.audio.Stop();
				spark_.audio.Stop();
				if(PlayerPrefs.GetInt("SendAnalytics",0)==0)
				gameObject.SendMessage( "ButtonPressed" , "Sound_On" );
			}
			    }else
			    if(GUI.Button(new Rect(1070,nH-810,220,125),"",Sound_off )){
			      
				// Switching sound back on also plays the click clip on this object's own audio
				// source.
				audio.clip = sound_clip;audio.Play();
				objsound_.audio.Play();
				spark_.audio.Play();
			    PlayerPrefs.SetInt("Sound",0);
				if(PlayerPrefs.GetInt("SendAnalytics",0)==0)
				gameObject.SendMessage( "ButtonPressed" , "Sound_Off" );
			    }
		

			// The Share button toggles help_bool, and the next frame's OnGUI then shows the help
			// panel in place of the menu.
			if(GUI.Button(new Rect(170,nH-100,260,105),"",Share_ ) ){
		    
				HelpPanel();
				PlayerPrefs.SetInt("ads",3);
				if(help_bool==false)
	
				help_bool=true;
				else
				help_bool=false;
			
			}
		
			if(GUI.Button(new Rect(800,nH-100,260,105),"",invite_ ) ){
			print("ExitBtn");
				PlayerPrefs.SetInt("ads",2);
				if(quit_bool==false)
				quit_bool=true;
				else
				quit_bool=false;            
			    }
			
			if(GUI.Button(new Rect(450,nH-100,330,105),"",play_ )){
				print("play");
				PlayerPrefs.SetInt("ads",4);
				if(PlayerPrefs.GetInt("Sound",0)==0){
				audio.clip = sound_clip;audio.Play();
				}
				if(PlayerPrefs.GetInt("SendAnalytics",0)==0)
				gameObject.SendMessage( "ButtonPressed" , "Bike Selection Button" );
				StartCoroutine(loadNext());
			    }
			}

		}

	
	public virtual IEnumerator  loadNext (){
	splash_ = true;
	// The five-second wait gives the loading bar time to fill before the scene load starts.
	yield return new WaitForSeconds(5);
	Application.LoadLevelAsync(1);
	}
	
	public static void  AutoResize ( int screenWidth , int screenHeight){
		// Each axis gets its own ratio, so a 1920x1200 screen gives 1.5 on both and a 1280x720
		// screen gives 1 and 0.9, which stretches the GUI.
		Vector2 resizeRatio = new Vector2 (Screen.width / UnityScript.Lang.UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityScript.Lang.UnityBuiltins.parseFloat(screenHeight));
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
	}
	public virtual void  Main (){}
}
