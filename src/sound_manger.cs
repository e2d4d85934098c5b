/*
 * A left click whose ray hits a collider tagged sound_manger flips sound_C between 1 and 0. Each
 * frame the texture shows the current state: textures[0] for 1 and textures[1] for 0.
 */
using UnityEngine;

[System.Serializable]
public class sound_manger : MonoBehaviour {
	[System.NonSerialized]
	public static int sound_C = 1;
	public Texture[] textures;
	
	public virtual void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		RaycastHit hit = new RaycastHit();
		
		Object sound = Resources.Load("sound_BG");
		
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit) && hit.collider.tag == "sound_manger")
		{
			if(sound_C == 1)
			{
				sound_C--;
				
			}
			else if(sound_C == 0)
			{
				sound_C++;
				
			}
			
		}
		
		
		if(sound_C == 1)
		{
			this.renderer.material.mainTexture = textures[0];
		}
		else if(sound_C == 0)
		{
			this.renderer.material.mainTexture = textures[1];
		}
	}

	public virtual void Main ()
	{
	}
}
