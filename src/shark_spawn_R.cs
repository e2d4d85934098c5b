/*
 * Start runs as a coroutine that spawns prefab_S_R at this object's position every 0.2 seconds for
 * as long as the object exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class shark_spawn_R : MonoBehaviour {
	public GameObject prefab_S_R;
	public virtual IEnumerator Start () {
		while (true) {
			Instantiate( this.prefab_S_R, this.transform.position, Quaternion.identity );
			yield return new WaitForSeconds( 0.2f );
		}
	}
	
	public virtual void Main ()
	{
	}
}
