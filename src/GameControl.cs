/*
 * Runs the in-race HUD and the pause and game-over screens for the bike stored under Bike_Num in
 * PlayerPrefs. Start turns on that bike in bikes_ and points the follow camera at it. Escape in
 * Update and the on-screen pause button both freeze play by setting Time.timeScale to 0. OnGUI
 * then draws whichever screen pause_ and gameOver select; GameOver sets gameOver. Every GUI
 * rectangle is laid out in a fixed 1280x800 space that AutoResize scales to the real screen, and
 * leaving a screen goes through Load_level, which loads scene 0 or 2 after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class GameControl : MonoBehaviour
{
    public bool gameOver;
    public GameObject[] bikes_;
    public SmoothFollow cam_;

    public bool pause_;

    /// <summary>
    /// Design resolution: every GUI coordinate below is in this 1280x800 space, and AutoResize
    /// stretches it to the actual screen.
    /// </summary>
    int Swidth = 1280;
    int Sheight = 800;

    public Texture pause_bg;
    public Texture gameover_bg;

    public GUIStyle pause_btn;
    public GUIStyle cash_;
    public GUIStyle menu_btn;
    public GUIStyle retry_btn;
    public GUIStyle resume_btn;
    public Texture lb_tex;
    public GUIStyle yes_btn;
    public GUIStyle no_btn;

    public GameObject objsound_;

    public GUIStyle textStyle;
    public GUIStyle text_Style;
    bool play_signin;

    public string en_ = "null";

    public bool hit_bol;
    public bool ok = false;

    #region Unity Methods

    public virtual void Start()
    {
        // Bike_Num indexes bikes_ directly and defaults to 0, so the stored value must stay within
        // the array. The same index is read again for the camera and for the game-over score.
        bikes_[PlayerPrefs.GetInt("Bike_Num", 0)].active = true;

        // A stored Sound of 0, which is also the default, means sound is on.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
            objsound_.audio.Play();

        cam_.target = bikes_[PlayerPrefs.GetInt("Bike_Num", 0)].transform;

        textStyle.normal.textColor = Color.white;
        ok = true;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape pauses only during play and resumes while paused; once the game is over and
            // not paused it does nothing.
            if (!pause_ && !gameOver) ///pause game
            {
                pause_ = true;
                Time.timeScale = 0;
                PlayerPrefs.SetInt("ads", 3);
            }
            else if (pause_)  /// resume game
            {
                pause_ = false;
                Time.timeScale = 1;
            }
        }
    }

    public virtual void GameOver()
    {
        gameOver = true;
    }

    public virtual void OnGUI()
    {
        // Must run before any GUI call so that the rectangles that follow are scaled; on a
        // 1920x1200 screen, for example, both ratios are 1.5.
        AutoResize(Swidth, Sheight);

        // The cash label and pause button show only during normal play, and hit_bol hides them as
        // well.
        if (!pause_ && !gameOver && !hit_bol)
        {
            GUI.Label(new Rect(10, 30, 268, 80), "                " + PlayerPrefs.GetInt("Cash", 0), cash_);
            // Swidth - 75 - 10 = 1195, so the 85-wide button ends exactly at the right edge, x =
            // 1280.
            if (GUI.Button(new Rect(Swidth - 75 - 10, 30, 85, 85), string.Empty, pause_btn))
            {
                pause_ = true;
                Time.timeScale = 0;
                PlayerPrefs.SetInt("ads", 2);
            }
        }

        if (pause_)
            PausePopUp();


        if (gameOver)
            GameOver_popup();

    }

    public virtual void LeaderBoard_PopUp()
    {
        GUI.DrawTexture(new Rect(Swidth / 2 - lb_tex.width / 2, Sheight / 2 - lb_tex.height / 2, lb_tex.width, lb_tex.height), lb_tex);
        GUI.Label(new Rect(Swidth / 2 - 125, Sheight / 2, 300, 100), string.Empty + PlayerPrefs.GetFloat("HighScore", 0).ToString("F0") + " km", text_Style);
        // Both buttons do the same thing: they only clear play_signin.
        if (GUI.Button(new Rect(Swidth / 2 - 159 - 40, Sheight / 2 + 80, 159, 127), string.Empty, yes_btn))
            play_signin = false;

        if (GUI.Button(new Rect(Swidth / 2 + 40, Sheight / 2 + 80, 159, 127), string.Empty, no_btn))
            play_signin = false;
    }

    public virtual IEnumerator Load_level(int i)
    {
        // WaitForSeconds counts scaled time, so it never elapses while Time.timeScale is 0.
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(i);
    }

    public virtual void PausePopUp()
    {
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), pause_bg);
        if (GUI.Button(new Rect(Swidth * 0.59f, Sheight * 0.88f, 300, 100), string.Empty, menu_btn))
        {
            // The time scale is restored before the coroutine starts, because Load_level's delay
            // would otherwise never pass while the game is paused.
            Time.timeScale = 1;
            StartCoroutine(Load_level(0));
            PlayerPrefs.SetInt("ads", 4);
            if (PlayerPrefs.GetInt("SendAnalytics", 0) == 0)
                gameObject.SendMessage("ButtonPressed", "Pause Menu Btn");
        }

        if (GUI.Button(new Rect(Swidth * 0.11f, Sheight * 0.88f, 300, 100), string.Empty, retry_btn))
        {
            Time.timeScale = 1;
            StartCoroutine(Load_level(2));
            if (PlayerPrefs.GetInt("SendAnalytics", 0) == 0)
                gameObject.SendMessage("ButtonPressed", "Pause Retry Btn");
        }

        if (GUI.Button(new Rect(Swidth * 0.35f, Sheight * 0.88f, 300, 100), string.Empty, resume_btn)) ///  resume game
        {

            Time.timeScale = 1;
            pause_ = false;
            if (PlayerPrefs.GetInt("SendAnalytics", 0) == 0)
                gameObject.SendMessage("ButtonPressed", "Pause Resume Btn");
        }
    }

    public virtual void GameOver_popup()
    {
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), gameover_bg);
        // Distance is the bike's world z divided by 200, shown rounded by F0; for example, z =
        // 4,860 gives 24.3, which prints as 24 km.
        float score_ = bikes_[PlayerPrefs.GetInt("Bike_Num", 0)].transform.position.z / 200;

        GUI.Label(new Rect(Swidth / 7.5f, Sheight * 0.53f, 400, 100), string.Empty + PlayerPrefs.GetFloat("HighScore", 0).ToString("F0") + " km", textStyle);
        GUI.Label(new Rect(Swidth / 7.5f, Sheight * 0.7f, 300, 100), string.Empty + score_.ToString("F0") + " km", textStyle);

        if (GUI.Button(new Rect(Swidth * 0.25f, Sheight * 0.88f, 350, 95), string.Empty, retry_btn))
        {
            StartCoroutine(Load_level(2));
            if (PlayerPrefs.GetInt("SendAnalytics", 0) == 0)
                gameObject.SendMessage("ButtonPressed", "GameOver Retry Btn");
        }

        if (GUI.Button(new Rect(Swidth * 0.55f, Sheight * 0.88f, 350, 95), string.Empty, menu_btn))
        {
            StartCoroutine(Load_level(0));
            PlayerPrefs.SetInt("ads", 4);
            if (PlayerPrefs.GetInt("SendAnalytics", 0) == 0)
            {
                gameObject.SendMessage("ButtonPressed", "GameOver Menu Btn");
                PlayerPrefs.SetInt("ads", 4);
            }
        }
    }
    #endregion

    public static void AutoResize(int screenWidth, int screenHeight)
    {
        // The design size is passed through parseFloat so the ratio is computed in floating point;
        // for example, 1920 / 1280.0 = 1.5.
        Vector2 resizeRatio = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityBuiltins.parseFloat(screenHeight));
        // Only x and y are scaled, each by its own ratio, so the GUI stretches unevenly when the
        // screen's aspect ratio differs from 1280:800.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
    }

}
