/*
 * Lets the player pick one of three levels and shows a progress slider before loading that level's
 * scene. Each public LoadScene method stores a level number from 1 to 3 and reveals the hidden
 * slider. Update then adds 0.05 to the slider every frame and loads the matching scene once the
 * value reaches 80.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectScript : MonoBehaviour
{

    private AsyncOperation asyn;
    public Slider slider;
    /// <summary>
    /// Stays 0 until a LoadScene method runs, so Update changes nothing before then.
    /// </summary>
    private int level;

    // Use this for initialization
    void Start()
    {
        // The slider stays hidden until a level is chosen, and its value is reset so the rise
        // starts from zero.
        slider.gameObject.SetActive(false);
        slider.value = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (level == 1)
        {
            slider.value = slider.value + 0.05f;
            if (slider.value >= 80)
            {
                Application.LoadLevel("GamePlay");
                slider.value = 95;
            }
        }
        if (level == 2)
        {
            slider.value = slider.value + 0.05f;
            if (slider.value >= 80)
            {
                Application.LoadLevel("GamePlay 1");
                slider.value = 95;
            }
        }
        if (level == 3)
        {
            slider.value = slider.value + 0.05f;
            if (slider.value >= 80)
            {
                Application.LoadLevel("GamePlay 2");
                slider.value = 95;
            }
        }
    }

    public void LoadScene1()
    {
        level = 1;
        slider.gameObject.SetActive(true);
    }


    public void LoadScene2()
    {
        level = 2;
        slider.gameObject.SetActive(true);
    }



    public void LoadScene3()
    {
        level = 3;
        slider.gameObject.SetActive(true);
    }
}
