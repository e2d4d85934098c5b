/*
 * Deletes its own object half a second after it starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyEffect : MonoBehaviour
{
	public destroyEffect(){}
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.5f);
		Destroy (gameObject);
	}
}
