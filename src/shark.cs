/*
 * Sets the material's texture to the first entry of textures when the shark starts.
 */
using UnityEngine;

[System.Serializable]
public class shark : MonoBehaviour {
	public Texture[] textures;
	
	public virtual void Start ()
	{
		this.renderer.material.mainTexture = textures[0];
	}
	
	
	public virtual void Main ()
	{
	}
}
