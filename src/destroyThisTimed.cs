/*
 * Destroys its own game object destroyTime seconds (default 5) after Start runs.
 */
using UnityEngine;

[System.Serializable]
public 	class destroyThisTimed : MonoBehaviour
{
	public	 float					destroyTime						=		5;

	public virtual void  Start (){
		Destroy(gameObject,destroyTime);
	}
	public virtual void  Update (){}
	public virtual void  Main (){}
}
