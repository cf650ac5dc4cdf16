/*
 * Moves its object forward along z at a steady 30 units per second of frame time, independent of
 * physics and input.
 */
using System;
using UnityEngine;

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
Vector3 position = gameObject.transform.position;
position.z = gameObject.transform.position.z + Time.deltaTime * 30;
gameObject.transform.position = position;
}

}
