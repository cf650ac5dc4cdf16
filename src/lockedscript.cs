/*
 * Polls two PlayerPrefs integer flags each frame to show or clear a locked message, setting each
 * flag back to 0 so it acts once.
 */
using UnityEngine;
using UnityEngine.UI;

public class lockedscript : MonoBehaviour
{

    public Text txtLocked;
    private bool flag;
    // Use this for initialization
    void Start()
    {
        txtLocked.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("Text") == 1)
        {
            PlayerPrefs.SetInt("Text", 0);
            txtLocked.text = "Not Enough Points To Get New Ones!";
        }
        // This check comes after the Text check, so if both flags are 1 in the same frame, the
        // message ends up cleared.
        if (PlayerPrefs.GetInt("flag") == 1)
        {
            PlayerPrefs.SetInt("flag", 0);
            txtLocked.text = string.Empty;

        }
    }
}
