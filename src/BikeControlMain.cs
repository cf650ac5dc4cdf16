using System;
using UnityEngine;

/// <summary>
/// Moves the menu display bike forward along z at a fixed 30 units per second.
/// </summary>
[System.Serializable]
public class BikeControlMain : MonoBehaviour
{

public BikeControlMain()
{
}

public virtual void Start()
{
}

public virtual void Update()
{
float newZ = 0.0f;
Vector3 position = new Vector3();
// Time.deltaTime keeps the speed the same at any frame rate.
newZ = gameObject.transform.position.z + Time.deltaTime * 30;
position = gameObject.transform.position;
position.z = newZ;
gameObject.transform.position = position;
}

}
