/*
 * Spins a wheel model about its Z axis to match its WheelCollider's rpm.
 */
using UnityEngine;

[System.Serializable]
public class wheelspin : MonoBehaviour
{
    public Transform wheelTransform;
    public WheelCollider wheelCollider;

    #region Methods
    public virtual void Start()
    {
        wheelCollider = (WheelCollider)gameObject.GetComponent(typeof(WheelCollider));
    }

    public virtual void Update()
    {
        // rpm / 60 * 360 gives degrees per second; 120 rpm at a deltaTime of 0.02 turns 14.4
        // degrees.
        wheelTransform.Rotate(0, 0, (wheelCollider.rpm / 60) * -360 * Time.deltaTime);
    }
    #endregion
}
