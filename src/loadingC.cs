/*
 * Spins the object around its z axis at a steady 150 degrees per second in the negative direction.
 */
using UnityEngine;

[System.Serializable]
public class loadingC : MonoBehaviour
{
	public loadingC(){}
	public virtual void Update ()
	{
		transform.Rotate (0,0,-150 * Time.deltaTime);
	}
}
