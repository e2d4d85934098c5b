/*
 * Cycles the material's texture through textures, one every changeInterval seconds, and destroys
 * the object when it touches something named wall.
 */
using UnityEngine;

[System.Serializable]
public class pang_E : MonoBehaviour {
	public Texture[] textures;
	public float changeInterval = 0.33f;
	
	public virtual void Update ()
	{
		if( textures.Length == 0 ) return;
		// With 0.33 seconds per frame, a time of 1.0 gives index 3; the modulo then wraps it
		// within the array length.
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
