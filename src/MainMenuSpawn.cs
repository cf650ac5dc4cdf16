/*
 * Spawns the cars prefabs one after another at this object's position and rotation, on a timer
 * that first fires after one second and then every time seconds.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuSpawn : MonoBehaviour
{
    public GameObject[] cars;
    public GameObject[] Bikes;
    public float time;
    public int index;

    #region Methods

    public MainMenuSpawn()
    {
        time = 1;
    }

    public virtual void Start()
    {
        InvokeRepeating("sapwn_obj", 1, time);
    }

    public virtual void Update()
    {

    }

    public virtual void sapwn_obj()
    {
        // With three cars and index starting at 0, the spawn order is 1, 2, 0, 1 and so on.
        if (index < cars.Length - 1)
            index++;
        else
            index = 0;
        Instantiate(cars[index], gameObject.transform.position, gameObject.transform.rotation);
    }
    #endregion
}
