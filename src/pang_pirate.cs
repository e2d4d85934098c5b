/*
 * Randomly faces one of two ways on spawn, flips through textures on a timer, and is destroyed
 * when it touches an object named wall.
 */
using UnityEngine;

[System.Serializable]
public class pang_pirate : MonoBehaviour {
	public Texture[] textures;
	public float changeInterval = 0.33f;
	
	public virtual void Start ()
	{
		// The integer Random.Range excludes its maximum, so rand is 1 or 2, and about half of all
		// spawns turn 180 degrees about y.
		int rand = Random.Range(1,3);
		if(rand == 2)
		{
			this.transform.Rotate(new Vector3(0,180,0));
		}
	}
	
	
	public virtual void Update ()
	{
		if( textures.Length == 0 ) return;
		int index = (int)(Time.time / changeInterval);
		index = index % textures.Length;
		this.renderer.material.mainTexture = textures[index];
	}
	
	public virtual void OnTriggerEnter ( Collider myTrigger )
	{
		if( myTrigger.gameObject.name == "wall" ) UnityEngine.Object.Destroy( this.gameObject );
	}
	
	
	public virtual void Main ()
	{
	}
}
