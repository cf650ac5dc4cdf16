using UnityEngine;
using UnityEngine.SocialPlatforms;

public class setscore : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Score()
    {
        if (PlayerPrefs.GetInt("GooglePlay", 0) == 1)
        {
            const string leaderboardId = "YOUR_LEADERBOARD_ID";
            // The best score is stored as a float; the cast drops any fraction, so 12.9 reports as
            // 12.
            int highScore = (int)PlayerPrefs.GetFloat("HighScore",0f);
            Social.ReportScore(highScore, leaderboardId, succ => { });
        }
    }
}
