using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// Scrolls two menu road pieces left and, once the watched piece nears x = 0, moves the next piece
/// to x = 124 so the road loops.
/// </summary>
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
float firstX = 0.0f;
Vector3 firstPos = new Vector3();
float secondX = 0.0f;
Vector3 secondPos = new Vector3();
int resetX = 0;
Vector3 resetPos = new Vector3();
// Only road_[0] and road_[1] are moved, so the array needs at least two pieces.
if ( !( road_[i].transform.position.x <= 0.02f ) )
{
firstX = road_[0].transform.position.x - Time.deltaTime * speed;
firstPos = road_[0].transform.position;
firstPos.x = firstX;
road_[0].transform.position = firstPos;
secondX = road_[1].transform.position.x - Time.deltaTime * speed;
secondPos = road_[1].transform.position;
secondPos.x = secondX;
road_[1].transform.position = secondPos;
}
else
{
// Index i wraps back to 0 after the last road piece.
if ( i >= road_.Length - 1 )
{
i = 0;
}
else
{
i++;
}
// A piece reset to x = 124 sits one road length ahead of the piece at x = 0.
resetX = 124;
resetPos = road_[i].transform.position;
resetPos.x = resetX;
road_[i].transform.position = resetPos;
}
}

}
