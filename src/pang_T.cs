/*
 * Destroys this object when its trigger touches an object named wall; the match is by name, not by
 * tag.
 */
using UnityEngine;

[System.Serializable]
public class pang_T : MonoBehaviour {
	public virtual void OnTriggerEnter ( Collider myTrigger )
	{
		if( myTrigger.gameObject.name == "wall" ) UnityEngine.Object.Destroy( this.gameObject );
	}
	
	
	public virtual void Main ()
	{
	}
}
