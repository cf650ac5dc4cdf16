/*
 * Scrolls two road pieces left along x each frame. When the piece at index i reaches x 0.02, i
 * advances (wrapping to 0 after the last index) and the piece at the new index jumps to x 124, so
 * the two pieces leapfrog endlessly.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class BgScript_BikeSelect1 : MonoBehaviour
{
public float speed;
public GameObject[] road_;
private float min_point;
private float max_point;
public int i = 1;

public BgScript_BikeSelect1()
{
i = 1;
}

public virtual void Start()
{
}

public virtual void Update()
{
if ( !( road_[i].transform.position.x <= 0.02f ) )
{
Vector3 firstPos = road_[0].transform.position;
firstPos.x = road_[0].transform.position.x - Time.deltaTime * speed;
road_[0].transform.position = firstPos;
Vector3 secondPos = road_[1].transform.position;
secondPos.x = road_[1].transform.position.x - Time.deltaTime * speed;
road_[1].transform.position = secondPos;
}
else
{
if ( i >= road_.Length - 1 )
{
i = 0;
}
else
{
i++;
}
Vector3 resetPos = road_[i].transform.position;
resetPos.x = 124;
road_[i].transform.position = resetPos;
}
}

}
