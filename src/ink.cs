/*
 * Shows the starting alpha on the material, then fades it at fadeSpeed per second and deletes the
 * object once it is fully transparent.
 */
using UnityEngine;

[System.Serializable]
public class ink : MonoBehaviour
{
	public float alpha;
	public float fadeSpeed;
	public bool pause;
	public ink()
	{
		alpha=1.0f;
		fadeSpeed=0.2f;
		pause=true;
	}
	public virtual void Awake ()
	{
		if(pause==true){
			// wait is a plain method here. It only writes the starting alpha and does not pause.
			wait();
			pause=false;
		}
	}
	public virtual void Update ()
	{
		// Scheduled every frame, so after the first second fade runs about once per frame. At 0.2
		// per second the fade takes about five seconds.
		Invoke ("fade",1);
	}
	public virtual void fade ()
	{
		if(!pause){
			alpha += -1 * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);

			Color color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
		}
		// Clamp01 stops the alpha at exactly 0, so this test does fire.
		if(!pause && alpha==0){
			alpha=1.0f;
			pause=true;
			Destroy (gameObject);
		}
	}
	public virtual void wait ()
	{
		
		Color color = renderer.material.color;
		color.a = alpha;
		renderer.material.color = color;
	}
}
