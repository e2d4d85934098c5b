using UnityEngine;

[System.Serializable]
public class sound_BG : MonoBehaviour {
	public AudioClip background;
	public virtual void Start ()
	{
			// PlayClipAtPoint plays on its own temporary source, so loop set on this audio does
			// not affect that clip.
			AudioSource.PlayClipAtPoint( background, this.transform.position);
			this.audio.loop = true;
	}

	public virtual void Main ()
	{
	}
}
