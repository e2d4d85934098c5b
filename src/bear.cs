/*
 * Flips through the textures on the material at a fixed interval. When the penguin flag is set, it
 * also turns the object to match the walking direction reported by the bearmove component on
 * "Penguin_G".
 */
using UnityEngine;

[System.Serializable]
public class bear : MonoBehaviour
{
	public Texture[] textures;
	public float changeInterval;
	public bool penguin;
	/// <summary>
	/// Holds the facing the object has already taken, so it turns only once for each change of
	/// rotateP.
	/// </summary>
	private bool rotatebreak;
	public bear()
	{
		changeInterval = 0.33f;
		rotatebreak = true;
	}
	public virtual void Update ()
	{
		if (textures.Length == 0) {
			return;
		}
		// The frame number comes from elapsed time. For example, at a time of 1.0 with a 0.33
		// interval the index is 3, which wraps to 1 with two textures.
		var index = (int)(Time.time / changeInterval);
		index = index % textures.Length;
		renderer.material.mainTexture = textures[index];
		if (penguin == true) {
			// The lookup runs every frame and needs a "Penguin_G" object with a bearmove component
			// on it.
			var pengu = (bearmove) GameObject.Find ("Penguin_G").GetComponent (typeof(bearmove));
			if (pengu.rotateP == true && rotatebreak == true) {
				rotatebreak = false;
				transform.Rotate (new Vector3 (0, 180, 0));
			} else if (pengu.rotateP == false && rotatebreak == false) {
				rotatebreak = true;
				transform.Rotate (new Vector3 (0, 180, 0));
			}
		}
	}
}
