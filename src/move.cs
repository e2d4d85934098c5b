/*
 * Floats the object upward with a speed that keeps growing, and destroys it once its y position
 * passes 25.
 */
using UnityEngine;

[System.Serializable]
public class move : MonoBehaviour {
	public float speed = 4.5f;
	
	public virtual void Update ()
	{
		if( this.transform.position.y > 25 ) UnityEngine.Object.Destroy( this.gameObject );
		// Speed gains 4.5 per second, so starting from 4.5 it reaches about 13.5 after two
		// seconds.
		speed = speed + 4.5f * Time.deltaTime;
		
		this.transform.Translate( new Vector3( 0, speed, 0 ) * Time.deltaTime );
	}
	
	
	public virtual void Main ()
	{
	}
}
