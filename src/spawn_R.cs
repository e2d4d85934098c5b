/*
 * Holds only an empty Main method and has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class spawn_R : MonoBehaviour {
	public virtual void Main ()
	{
	}
}
