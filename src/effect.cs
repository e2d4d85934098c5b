/*
 * Shows a short pop effect. It sets the starting alpha and steps the scale from 0.3 down to 0.22,
 * then fades the material out and deletes the object once the alpha reaches 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class effect : MonoBehaviour
{
	public float alpha;
	public float fadeSpeed;
	public bool pause;
	public effect()
	{
		alpha=1.0f;
		fadeSpeed=0.2f;
		pause=true;
	}
	public virtual void Awake ()
	{
		if(pause==true){
			// wait runs as a coroutine. Clearing pause here lets fade change the alpha as soon as
			// it is first called.
			StartCoroutine (wait());
			pause=false;
		}
	}
	public virtual void Update ()
	{
		// A call is scheduled every frame, so after the first 0.55 s fade runs about once per
		// frame.
		Invoke ("fade",0.55f);
	}
	public virtual void fade ()
	{
		if(!pause){
			// With the default fadeSpeed of 0.2, the factor of 5 drops alpha by 1 per second, so
			// the fade takes about one second.
			alpha += -1 * fadeSpeed * Time.deltaTime*5;
			alpha = Mathf.Clamp01(alpha);
			
			Color color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
		}
		// Clamp01 stops the alpha at exactly 0, so the equality test does match.
		if(!pause && alpha==0){
			alpha=1.0f;
			pause=true;
			Destroy (gameObject);
		}
	}
	public virtual IEnumerator wait ()
	{

		Color color = renderer.material.color;
		color.a = alpha;
		renderer.material.color = color;

		yield return new WaitForSeconds(0.2f);
		transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);

		yield return new WaitForSeconds(0.45f);
		transform.localScale = new Vector3 (0.22f, 0.22f, 0.22f);
	}
}
