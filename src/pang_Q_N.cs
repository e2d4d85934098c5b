/*
 * Scrolls the material's texture vertically every frame, raising the offset by fadeSpeed times 5
 * per second and wrapping it back to zero at 1.
 */
using UnityEngine;

[System.Serializable]
public class pang_Q_N : MonoBehaviour {
	public float offset = 0f;
	public float fadeSpeed = 0.2f;
	
	public virtual void Update ()
	{
		Invoke( "fade", 0 );
	}
	
	public virtual void fade ()
	{
		// With the default fadeSpeed of 0.2, the step is 1 per second, so the texture wraps about
		// once a second.
		offset = offset + 1.0f * fadeSpeed * Time.deltaTime * 5;
		offset = Mathf.Clamp01( offset );
		this.renderer.material.mainTextureOffset = new Vector2(0, offset);
		
		// Clamp01 caps the offset at exactly 1, which is what lets this equality test fire.
		if(offset == 1.0f)
		{
			offset = 0;
			this.renderer.material.mainTextureOffset = new Vector2(0, offset);
		}
	}
	
	
	public virtual void Main ()
	{
	}
}
