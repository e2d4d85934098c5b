/*
 * Loops forever: it waits 5 to 30 seconds, then spawns prefab_J at a random x from -3 to 4 and y
 * from -2 to 0 whenever bo on main_B's life is above zero, without checking pangtime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class spawn_J : MonoBehaviour {
	public GameObject prefab_J;
	public virtual IEnumerator Start () {
		int i = 0;
		Vector3 position;
		life deadpang = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		for(i = 0; true; i++)
		{
			position = new Vector3(Random.Range(-3f,4f),Random.Range(-2.0F,0F),0);
			yield return new WaitForSeconds( Random.Range(5f,30f) );
			if( deadpang.bo > 0 ) Instantiate( this.prefab_J, position, Quaternion.identity );
		}
	}
	
	public virtual void Main ()
	{
	}
}
