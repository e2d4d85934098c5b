using UnityEngine;

[System.Serializable]
public class sound_BG : MonoBehaviour {
	public AudioClip background;
	public virtual void Start ()
	{
			// Played on this audio, so the music loops and the pause's mute silences it.
			this.audio.clip = background;
			this.audio.loop = true;
			this.audio.Play();
	}

	public virtual void Main ()
	{
	}
}
