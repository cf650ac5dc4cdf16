/*
 * Runs the player's motorbike. Awake lays out the touch zones before the first frame. Each frame,
 * Update polls the boost and stunt touch zones and the accelerometer, then sets wheel torque,
 * nitro effects, stunt animator parameters and sideways steering. OnGUI draws the buttons,
 * speedometer and distance and stores the high score. Trigger contacts collect ammo and boost and
 * award cash through CashHandle, and a crash swaps in a ragdoll and hands off to SetGameOver,
 * which flags the shared GameControl once the slow-motion ends.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class BikeControl : MonoBehaviour
{
public WheelCollider wheel_front;
public WheelCollider wheel_back;
public Texture[] Rider_Tex;
public Texture[] bike1_Tex;
public Texture[] bike2_Tex;
public GameObject[] nos_;
public float max_speed = 220;
public float norm_speed = 140;
public float brake_torq = 500;
public float tilt_speed;
public float tilt_max = 30;
public Animator anim;
public Animator anim_biker;
public GameObject rg_doll;
public GameObject rg_doll_rigid;
public GameObject cur_body_hide;
public SmoothFollow maincam;
public float speed_;
public GameControl game_control;
public bool game_over;
public float m_torq = 1050;
public bool start_;
public AudioClip eng_start;
public AudioClip eng_drive;
public AudioClip crash_clip;
public AudioSource cheer;
public bool cheer_;
/// <summary>
/// Stunt number to play next; it cycles 1→2→3→4→1, advancing each time a cheered Action state is
/// entered.
/// </summary>
private int special_action = 1;
public Texture help_;
public Texture help_1;
public BikerControl biker_;
public bool help_bool;
public Vector3 a;
/// <summary>
/// Speed in km/h used by the meter and by the crash push; it is forced to max_speed while the
/// "enter" pref is 1.
/// </summary>
private float speed_cur;
/// <summary>
/// Cash cooldown in seconds: CashHandle sets it to 2, Update counts it down, and car-pass rewards
/// wait until it reaches 0.
/// </summary>
private float cash_time;
public GUIStyle text_;
public GUIStyle boost_btn;
public GUIStyle stunt_btn;
/// <summary>
/// Set to 5 by the shoot button; while it is positive, holding the stunt button starts no new
/// stunt.
/// </summary>
public float stunt_timer;
public GUIStyle punch_btn;
public GUIStyle kick_btn;
public GUIStyle shoot_btn;
public GUIStyle meeter_;
public GUIStyle meeter_km;
public GUIStyle ammo_style;
/// <summary>
/// Boost charge as a percentage from 0 to 100: each Boost pickup adds 35 (capped at 100), and
/// holding boost drains 10 per second.
/// </summary>
public float boost_amoutn;
public GameObject showcash_anim;
public GameObject showcash_anim10;
public GameObject showcash_anim15;
public bool hit_left;
public bool hit_right;
public AudioSource ohNo;
public AudioSource ammo_collect;
public AudioSource nitros_;
private float fingerDownTime;
public int tapCount;
public float tapTimeWindow;
public Rect touchZone;
public bool touchPad;
/// <summary>
/// -1 means no finger currently holds the boost zone.
/// </summary>
public int lastFingerId = -1;
public float tapTimeDelta = 0.3f;
public bool Fire_Btn;
public bool Fire_Btn_down;
/// <summary>
/// Reference GUI resolution, set to 1280x800 in Awake; AutoResize maps it onto the real screen.
/// </summary>
public float Swidth;
public float Sheight;
public Vector2 ratio;
public int StunttapCount;
public float StunttapTimeWindow;
public Rect StunttouchZone;
public bool StunttouchPad;
public int StuntlastFingerId = -1;
public float StunttapTimeDelta = 0.3f;
public bool Stunt_Btn;
public bool Stunt_Btn_down;

public virtual void Start()
{
meeter_.normal.textColor = Color.red;
boost_btn.normal.textColor = Color.blue;
boost_btn.hover.textColor = Color.red;
speed_ = norm_speed;
Vector3 velocity = rigidbody.velocity;
velocity.z = 1.2f;
rigidbody.velocity = velocity;
// The cheer and the engine start sequence run only when the "Sound" pref is 0.
if ( PlayerPrefs.GetInt("Sound", 0) == 0)
{
cheer.Play();
StartCoroutine_Auto(BikeEngine());
}
}

/// <summary>
/// WaitForSeconds uses scaled time, so the help appears 8 game seconds later, and timeScale 0 then
/// freezes play.
/// </summary>
public virtual IEnumerator helpPause()
{
yield return new WaitForSeconds(8.0f);
help_bool = true;
audio.Pause();
Time.timeScale = 0.0f;
}

public virtual void showhelp()
{
if ( !help_bool )
{
help_bool = true;
}
else
{
help_bool = false;
}
}

/// <summary>
/// Plays the start clip after 1.3 s, then switches to the drive clip 3 s later.
/// </summary>
public virtual IEnumerator BikeEngine()
{
yield return new WaitForSeconds(1.3f);
audio.clip = eng_start;
audio.Play();
yield return new WaitForSeconds(3.0f);
audio.clip = eng_drive;
audio.Play();
}

public virtual void Update()
{
if ( game_over && PlayerPrefs.GetInt("Sound", 0) == 0 && nitros_.isPlaying)
{
nitros_.Stop();
}
if ( !( cash_time <= 0 ) )
{
cash_time -= Time.deltaTime;
}
// While paused, the engine sound is paused and no driving logic runs.
if ( game_control.pause_ )
{
if ( audio.isPlaying )
{
audio.Pause();
}
}
else
{
StuntButoon();
FireButoon();
// Resumes the engine after a pause, but not after a crash or while help is shown.
if ( !( audio.isPlaying ) && !( game_over ) && !( help_bool ) )
{
audio.Play();
}
// m/s × 3.6 = km/h; for example, 25 m/s reads as 90 km/h.
float currentSpeed = rigidbody.velocity.magnitude * 3.6f;
if ( PlayerPrefs.GetInt("enter") == 1 )
{
print("in if");
speed_cur = max_speed;
print(speed_cur);
}
else
{
speed_cur = currentSpeed;
}
// The accelerometer is doubled, then normalised if it is longer than 1, so its length stays at
// most 1.
Vector3 tilt = Input.acceleration * 2.0f;
if ( !( tilt.sqrMagnitude <= 1 ) )
{
tilt.Normalize();
}
// Steering grows with speed. For example, tilt 0.5 at 70 km/h gives 0.5×70/140×1.5 = 0.375. From
// 120 km/h the factor is halved, so tilt 0.5 at 140 km/h also gives 0.375.
if ( !( currentSpeed >= 120 ) )
{
tilt.x = tilt.x * currentSpeed / norm_speed * 1.5f;
}
else
{
tilt.x = tilt.x * 0.5f * ( currentSpeed / norm_speed ) * 1.5f;
}
// Stored in hundredths and used below as sideways speed a.x/5. For example, 0.375 rounds to 38,
// which slides the bike 7.6 units per second.
a.x = Mathf.Round(tilt.x * 100);
// Driving logic runs only until the animator's "crash" flag is set.
if ( !( anim.GetBool("crash") ) )
{
// Boosting needs the held button, a started ride and charge left. It raises the speed cap to
// max_speed, which the governor below then enforces.
if ( Fire_Btn && start_ && !( boost_amoutn <= 0 ) )
{
boost_amoutn -= Time.deltaTime * 10;
anim.SetInteger("special", 25);
anim_biker.SetInteger("special", 25);
speed_ = max_speed;
if ( !( help_bool ) )
{
Vector3 angles = gameObject.transform.eulerAngles;
angles.z = tilt_max * tilt.x;
gameObject.transform.eulerAngles = angles;
}
wheel_back.brakeTorque = 0.0f;
wheel_front.motorTorque = -400.5f * m_torq;
if ( !( nos_[0].active ) )
{
if ( anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Nitro") )
{
nos_[0].active = true;
nos_[1].active = true;
if ( audio.pitch != 1.6f && PlayerPrefs.GetInt("Sound", 0) == 0)
{
nitros_.Play();
}
audio.pitch = 1.6f;
maincam.distance_set = 4.7f;
}
}
}
else
{
// A pitch other than 1 means nitro was on, so the reset and the sound stop happen only once.
if ( audio.pitch != 1 )
{
audio.pitch = 1.0f;
if ( PlayerPrefs.GetInt("Sound", 0) == 0 )
{
nitros_.Stop();
}
}
}
// Speed governor: below speed_ (after the start) it releases both brakes and drives the front
// wheel. Otherwise it cuts torque and brakes both wheels at 300, so 150 km/h against a cap of 140
// brakes.
if ( !( currentSpeed >= speed_ ) && start_ )
{
wheel_back.brakeTorque = 0.0f;
wheel_front.brakeTorque = 0.0f;
wheel_front.motorTorque = -1 * m_torq;
}
else
{
wheel_back.brakeTorque = 300.0f;
wheel_front.brakeTorque = 300.0f;
wheel_front.motorTorque = 0.0f;
}
// Until the animator reaches drivestart, start_ stays false and the wheels stay braked.
if ( anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.drivestart") )
{
start_ = true;
}
// On entering Action with cheer_ armed, it pays 10 cash once, disarms, and moves on to the next
// stunt number.
if ( anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Action") && cheer_ )
{
if ( cheer_ )
{
CashHandle(10);
}
cheer_ = false;
if ( special_action < 4 )
{
special_action++;
}
else
{
special_action = 1;
}
}
if ( !( stunt_timer <= 0 ) )
{
stunt_timer -= Time.deltaTime;
}
// A stunt starts only without boost, with the biker not in special 3, and once the shoot timer has
// expired.
if ( !( Fire_Btn ) && Stunt_Btn && anim_biker.GetInteger("special") != 3 )
{
if ( stunt_timer <= 0 )
{
if ( special_action <= 4 )
{
anim.SetInteger("special", special_action);
}
anim_biker.SetInteger("special", special_action);
// Arming cheer_ only outside Action makes the reward fire when Action is next entered.
if ( !( anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Action") ) )
{
cheer_ = true;
}
if ( !( help_bool ) )
{
Vector3 angles = gameObject.transform.eulerAngles;
angles.z = tilt_max * tilt.x;
gameObject.transform.eulerAngles = angles;
}
}
}
else if ( !( Fire_Btn ) || !( boost_amoutn > 0 ) )
{
maincam.distance_set = 4.0f;
if ( anim.GetInteger("special") != 0 )
{
if ( !( anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Blend Tree") ) )
{
anim.SetInteger("special", 0);
anim.SetInteger("Hit", 0);
}
}
if ( anim_biker.GetInteger("special") != 0 )
{
if ( !( anim_biker.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.MotorbikeShoot") ) )
{
if ( !( anim_biker.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Blend Tree") ) )
{
anim_biker.SetInteger("special", 0);
anim_biker.SetInteger("Hit", 0);
anim.SetInteger("Hit", 0);
}
}
}
wheel_back.motorTorque = 0.0f;
speed_ = norm_speed;
if ( !( help_bool ) )
{
Vector3 angles = gameObject.transform.eulerAngles;
angles.z = ( tilt_max + 10 ) * tilt.x;
gameObject.transform.eulerAngles = angles;
}
anim.SetFloat("speed", 0.0f);
if ( nos_[0].active )
{
nos_[0].active = false;
nos_[1].active = false;
}
}
// Pinning yaw at 180 every frame stops physics from turning the bike.
Vector3 rotation = gameObject.transform.eulerAngles;
rotation.y = 180;
gameObject.transform.eulerAngles = rotation;
Vector3 position = gameObject.transform.position;
position.x = gameObject.transform.position.x + Time.deltaTime * a.x / 5;
gameObject.transform.position = position;
Vector3 clampedPosition = gameObject.transform.position;
// Keeps the bike inside the x range 0.05 to 14.7.
clampedPosition.x = Mathf.Clamp(gameObject.transform.position.x, 0.05f, 14.7f);
gameObject.transform.position = clampedPosition;
}
else
{
// After a crash, a heavy rear brake and zeroed spin hold the bike still.
wheel_back.brakeTorque = 4000.0f;
wheel_front.motorTorque = 0.0f;
rigidbody.angularVelocity = Vector3.zero;
}
}
}

public virtual void OnGUI()
{
if ( game_over )
{
if ( PlayerPrefs.GetInt("Sound", 0) == 0 )
{
nitros_.Stop();
}
}
else if ( !( game_control.pause_ ) && !( game_control.gameOver ) )
{
// These two buttons are only drawn; the real input comes from raw touches in FireButoon and
// StuntButoon. They are drawn before AutoResize, so they use screen pixels like touchZone, while
// everything after uses the 1280x800 layout.
GUI.Button(touchZone,boost_amoutn.ToString("F0") + "%",boost_btn);
GUI.Button(StunttouchZone,"",stunt_btn);
AutoResize((int)Swidth,(int)Sheight);
// Because of the && order, the shoot button is drawn only while there is ammo. A held RepeatButton
// is true every frame and keeps resetting stunt_timer to 5.
if ( biker_.ammo_count > 0 && GUI.RepeatButton(new Rect(Swidth - 180,Sheight - 178,160,160),"",shoot_btn) && !Stunt_Btn)
{
anim.SetInteger("special", 0);
anim_biker.SetInteger("Hit", 3);
anim_biker.SetInteger("special", 5);
stunt_timer = 5;
}
GUI.Label(new Rect(Swidth - 1270,Sheight - 670,268,90),biker_.ammo_count + "",ammo_style);
// Punch and kick set Hit 1 or 2 and biker special 5 on every frame the button is held.
if ( GUI.RepeatButton(new Rect(Swidth - 1275,Sheight - 170 - 138 - 40,160,160),"",punch_btn) )
{
anim.SetInteger("Hit", 1);
anim_biker.SetInteger("Hit", 1);
anim_biker.SetInteger("special", 5);
}
if ( GUI.RepeatButton(new Rect(Swidth - 180,Sheight - 170 - 138 - 40,160,160),"",kick_btn) )
{
anim.SetInteger("Hit", 2);
anim_biker.SetInteger("Hit", 2);
anim_biker.SetInteger("special", 5);
}
if ( help_bool )
{
if ( PlayerPrefs.GetInt("Help", 0) == 0 )
{
GUI.DrawTexture(new Rect(Swidth - help_.width, 80,help_.width,help_.height),help_);
GUI.DrawTexture(new Rect(50.0f, Sheight - help_1.height,help_1.width,help_1.height),help_1);
}
}
// Distance is z/200; for example, z 3000 shows as 15 km.
float distance = gameObject.transform.position.z / 200;
// Shows the lower of the real speed and the cap; for example, 150 km/h under a cap of 140 shows
// 140.
if ( !( speed_cur >= speed_ ) )
{
GUI.Label(new Rect(Swidth / 2 + 40, Sheight / 2 + 230,205,42),speed_cur.ToString("F0") + " km/h \n  " + distance.ToString("F0") + " km",meeter_);
}
else
{
GUI.Label(new Rect(Swidth / 2 + 40, Sheight / 2 + 230,205,42),speed_.ToString("F0") + " km/h \n  " + distance.ToString("F0") + " km",meeter_);
}
if ( !( distance <= PlayerPrefs.GetFloat("HighScore", 0) ) )
{
PlayerPrefs.SetFloat("HighScore", distance);
}
}
}

/// <summary>
/// Scales GUI drawing from the reference size to the screen; for example, 1920x1200 against
/// 1280x800 gives 1.5 on both axes.
/// </summary>
public static void AutoResize(int screenWidth, int screenHeight)
{
Vector2 scale = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth),Screen.height / UnityBuiltins.parseFloat(screenHeight));
GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(scale.x,scale.y,1f));
}

public virtual void OnTriggerEnter(Collider obj)
{
if ( obj.gameObject.tag.Equals("Ammo") )
{
// Ammo is refilled to 12, not added to.
biker_.ammo_count = 12;
if ( PlayerPrefs.GetInt("Sound", 0) == 0 )
{
ammo_collect.Play();
}
}
if ( obj.gameObject.tag.Equals("Boost") && !( boost_amoutn >= 100 ) )
{
// For example, 80 + 35 = 115, which is clamped to 100.
boost_amoutn += 35;
if ( !( boost_amoutn <= 100 ) )
{
boost_amoutn = 100;
}
}
}

/// <summary>
/// Only 100 (+15 cash, 15 popup) and 10 (+10 cash, 10 popup) are handled, and both start the 2 s
/// cooldown. Any other value leaves cash and cash_time untouched.
/// </summary>
public virtual void CashHandle(int cash)
{
if ( cash == 100 )
{
cash_time = 2;
int totalCash = PlayerPrefs.GetInt("Cash", 0);
totalCash += 15;
showcash_anim15.SendMessage("PlayAnimation", 0);
PlayerPrefs.SetInt("Cash", totalCash);
}
if ( cash == 10 )
{
cash_time = 2;
int totalCash = PlayerPrefs.GetInt("Cash", 0);
totalCash += 10;
showcash_anim10.SendMessage("PlayAnimation", 0);
PlayerPrefs.SetInt("Cash", totalCash);
}
}

/// <summary>
/// These four methods arm and clear hit_left and hit_right, which OnTriggerStay consumes.
/// </summary>
public virtual void HitEnemyLeft()
{
hit_left = true;
}

public virtual void HitEnemyLeftFalse()
{
hit_left = false;
}

public virtual void HitEnemyRight()
{
hit_right = true;
}

public virtual void HitEnemyRightFalse()
{
hit_right = false;
}

public virtual void OnTriggerStay(Collider ob)
{
// An overlapping non-car enemy on the armed side takes a hit worth 15 cash. The flag is cleared so
// each arming lands one hit.
if ( ob.gameObject.tag.Equals("Enemy") && !( ob.gameObject.name.Contains("Car") ) )
{
if ( !( ob.gameObject.transform.position.x >= gameObject.transform.position.x ) && hit_left )
{
hit_left = false;
ob.gameObject.SendMessage("GetHit");
CashHandle(100);
}
else if ( !( ob.gameObject.transform.position.x <= gameObject.transform.position.x ) && hit_right )
{
hit_right = false;
ob.gameObject.SendMessage("GetHit");
CashHandle(100);
}
}
// Passing a car pays only when the cooldown is over, so an overlap that lasts several physics
// steps is not paid each step.
if ( anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunt") && !( cash_time > 0 ) && ob.gameObject.name.Contains("Car") )
{
CashHandle(100);
}
if ( !( anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunt") ) && !( cash_time > 0 ) && ob.gameObject.name.Contains("Car") )
{
CashHandle(15);
}
}

/// <summary>
/// Crash sequence: the game_over guard makes it run once. It hides the body, enables the ragdoll
/// and aims the camera at it, and moves the bike's velocity onto the ragdoll. Setting "crash" stops
/// Update's driving branch.
/// </summary>
public virtual void GetHit()
{
if ( !( game_over ) )
{
if ( PlayerPrefs.GetInt("Sound", 0) == 0 && !( game_over ) )
{
audio.loop = false;
audio.volume = 1.0f;
audio.clip = crash_clip;
audio.Play();
}
game_over = true;
cur_body_hide.active = false;
rg_doll.active = true;
maincam.target = rg_doll_rigid.transform;
rg_doll_rigid.rigidbody.velocity = gameObject.rigidbody.velocity;
gameObject.rigidbody.velocity = Vector3.zero;
gameObject.rigidbody.angularVelocity = Vector3.zero;
// The forward push scales with speed; at 100 km/h it is 8000 along z.
rg_doll_rigid.rigidbody.AddForce(new Vector3(0,0,80) * speed_cur,ForceMode.Force);
gameObject.rigidbody.AddForce(new Vector3(0,0,80) * speed_cur,ForceMode.Force);
// Slow motion until SetGameOver restores the time scale.
Time.timeScale = 0.4f;
StartCoroutine_Auto(SetGameOver());
anim.SetBool("crash", true);
gameObject.SendMessage("Score");
}
}

/// <summary>
/// Hitting a SideHurdle or an Enemy runs the same crash sequence as GetHit.
/// </summary>
public virtual void OnCollisionEnter(Collision ob)
{
if ( ob.gameObject.tag.Equals("SideHurdle") || ob.gameObject.tag.Equals("Enemy") )
{
if ( !( game_over ) )
{
if ( PlayerPrefs.GetInt("Sound", 0) == 0 && !( game_over ) )
{
audio.loop = false;
audio.volume = 1.0f;
audio.clip = crash_clip;
audio.Play();
}
game_over = true;
cur_body_hide.active = false;
rg_doll.active = true;
maincam.target = rg_doll_rigid.transform;
rg_doll_rigid.rigidbody.velocity = gameObject.rigidbody.velocity;
gameObject.rigidbody.velocity = Vector3.zero;
gameObject.rigidbody.angularVelocity = Vector3.zero;
rg_doll_rigid.rigidbody.AddForce(new Vector3(0,0,80) * speed_cur,ForceMode.Force);
gameObject.rigidbody.AddForce(new Vector3(0,0,80) * speed_cur,ForceMode.Force);
Time.timeScale = 0.4f;
StartCoroutine_Auto(SetGameOver());
anim.SetBool("crash", true);
gameObject.SendMessage("Score");
}
}
}

/// <summary>
/// The waits use scaled time, so at timeScale 0.4 the cry comes about 2.5 real seconds in and the
/// game-over about 7.5 s later.
/// </summary>
public virtual IEnumerator SetGameOver()
{
game_control.hit_bol = true;
yield return new WaitForSeconds(1.0f);
if ( PlayerPrefs.GetInt("Sound", 0) == 0 && !( game_control.gameOver ) )
{
ohNo.Play();
}
yield return new WaitForSeconds(3.0f);
Time.timeScale = 1.0f;
game_control.gameOver = true;
PlayerPrefs.SetInt("ads", 3);
}

/// <summary>
/// Staying against a Hurdle ends the game at once, with no ragdoll or slow motion.
/// </summary>
public virtual void OnCollisionStay(Collision ob)
{
if ( ob.gameObject.tag.Equals("Hurdle") && !( game_over ) )
{
game_over = true;
game_control.gameOver = true;
anim.SetBool("crash", true);
}
}

/// <summary>
/// Polls every touch each frame. A finger that enters the zone becomes the tracked one, and
/// Fire_Btn stays true while it is down, even if it slides out. Ending or cancelling that finger
/// clears the button and the id.
/// </summary>
public virtual void FireButoon()
{
int touchCount = Input.touchCount;
for ( int index = 0; index < touchCount; index++ )
{
Touch touch = Input.GetTouch(index);
bool inZone = false;
Vector2 touchPos = touch.position;
// Touch y counts from the bottom but Rect y counts from the top, so it is flipped before the zone
// test.
touchPos.y = Screen.height - touchPos.y;
if ( touchZone.Contains(touchPos) )
{
inZone = true;
}
if ( inZone && ( lastFingerId == -1 || lastFingerId != touch.fingerId ) )
{
lastFingerId = touch.fingerId;
if ( !( tapTimeWindow <= 0 ) )
{
tapCount++;
}
else
{
tapCount = 1;
tapTimeWindow = tapTimeDelta;
}
if ( touch.phase == TouchPhase.Began )
{
Fire_Btn_down = true;
}
}
else
{
Fire_Btn_down = false;
}
if ( lastFingerId == touch.fingerId )
{
if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled )
{
Fire_Btn = false;
Fire_Btn_down = false;
lastFingerId = -1;
}
else
{
Fire_Btn = true;
}
}
}
}

/// <summary>
/// Both zones are sized from the width ratio only. For example, on a 1920-wide screen (ratio 1.5)
/// the boost zone is 720x180, starts at x 375 and sits 10 px above the bottom.
/// </summary>
public virtual void Awake()
{
Swidth = 1280;
Sheight = 800;
ratio.x = Screen.width / Swidth;
ratio.y = Screen.height / Sheight;
touchZone = new Rect(Screen.width / 5.12f,Screen.height - 120 * ratio.x - 10,480 * ratio.x,120 * ratio.x);
StunttouchZone = new Rect(1.0f,Screen.height - 140 * ratio.x - 20,170 * ratio.x,140 * ratio.x);
}

/// <summary>
/// Same tracking as FireButoon, applied to the stunt zone and the Stunt fields.
/// </summary>
public virtual void StuntButoon()
{
int touchCount = Input.touchCount;
for ( int index = 0; index < touchCount; index++ )
{
Touch touch = Input.GetTouch(index);
bool inZone = false;
Vector2 touchPos = touch.position;
touchPos.y = Screen.height - touchPos.y;
if ( StunttouchZone.Contains(touchPos) )
{
inZone = true;
}
if ( inZone && ( StuntlastFingerId == -1 || StuntlastFingerId != touch.fingerId ) )
{
StuntlastFingerId = touch.fingerId;
if ( !( StunttapTimeWindow <= 0 ) )
{
StunttapCount++;
}
else
{
StunttapCount = 1;
StunttapTimeWindow = StunttapTimeDelta;
}
if ( touch.phase == TouchPhase.Began )
{
Stunt_Btn_down = true;
}
}
else
{
Stunt_Btn_down = false;
}
if ( StuntlastFingerId == touch.fingerId )
{
if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled )
{
Stunt_Btn = false;
Stunt_Btn_down = false;
StuntlastFingerId = -1;
}
else
{
Stunt_Btn = true;
}
}
}
}

}
