/*
 * Drives a shark right at about 6 units per second while go is true. Once it passes x 8, it gets a
 * new random height in the other band, its second texture and a leftward speed of about 10. It is
 * destroyed once it passes x -8.5.
 */
using UnityEngine;

[System.Serializable]
public class sharkmove : MonoBehaviour {
	public bool go = true;
	
	public virtual void Update ()
	{
		// This shark's own texture and its own trail spawner, even while other sharks are out.
		shark sharktext = (shark)this.GetComponent( typeof(shark) );
		GameObject spawner = this.GetComponentInChildren( typeof(shark_spawn_R) ).gameObject;
		float speed = 6f;
		if( go )
		{
			sharktext.renderer.material.mainTexture = sharktext.textures[0];
			// speed is reset to 6 at the start of each Update, so this adds only 5 times
			// deltaTime, about 0.08 at 60 fps, and no acceleration builds up.
			speed = speed + 5f * Time.deltaTime;
			this.transform.Translate( new Vector3( speed, 0, 0 ) * Time.deltaTime );
		}
		// This block runs on every frame that x stays above 8, so the spawner moves another 3
		// units along x and y is picked again on each of those frames.
		if(this.transform.position.x > 8f)
		{
			go = false;
			Vector3 spawnerPosition = spawner.transform.position;
			spawnerPosition.x = spawner.transform.position.x + 3;
			spawner.transform.position = spawnerPosition;
			// A height above 7 is moved into 2 to 7, and one below 7 into 7 to 12; a height of
			// exactly 7 matches neither branch and stays as it is.
			if( this.transform.position.y > 7 )
			{
				Vector3 position = this.transform.position;
				position.y = Random.Range(2f,7f);
				this.transform.position = position;
			}
			else if( this.transform.position.y < 7 )
			{
				Vector3 position = this.transform.position;
				position.y = Random.Range(7f,12f);
				this.transform.position = position;
			}
		}
		if( !go )
		{
			sharktext.renderer.material.mainTexture = sharktext.textures[1];
			speed = 10f;
			speed = speed + 5f * Time.deltaTime;
			this.transform.Translate( new Vector3( -speed, 0, 0 ) * Time.deltaTime );
		}
		if( this.transform.position.x < -8.5f )
		{
			go = true;
			UnityEngine.Object.Destroy( this.gameObject );
		}
	}
	
	
	public virtual void Main ()
	{
	}
}
