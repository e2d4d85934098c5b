/*
 * Waits one second after the scene starts, then loads scene index 1.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class title : MonoBehaviour
{
	public Texture[] textures;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(1);
	}
}
