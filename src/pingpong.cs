/*
 * Gives the object a random uniform scale between 0.16 and 0.2 when it starts.
 */
using UnityEngine;

[System.Serializable]
public class pingpong : MonoBehaviour {
	public virtual void Start ()
	{
		float size = Random.Range(0.16f,0.2f);
		this.transform.localScale = new Vector3(size,size,size);
	}
	
	
	public virtual void Main ()
	{
	}
}
