/*
 * Plays myclip once at this object's position through PlayClipAtPoint, which creates a temporary
 * audio source.
 */
using UnityEngine;

[System.Serializable]
public class sound_effect : MonoBehaviour {
	public AudioClip myclip;
	public virtual void Pangsound ()
	{
		AudioSource.PlayClipAtPoint( myclip, this.transform.position);
	}

	public virtual void Main ()
	{
	}
}
