/*
 * Every 0.1 seconds, spawns prefab_T at a random point, but only while main_B.pangtime is true and
 * bo on main_B's life is above zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class spawn_P : MonoBehaviour {
	public GameObject prefab_T;
	public virtual IEnumerator Start () {
		int i = 0;
		Vector3 position;
		life deadpang = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		for(i = 0; true; i++)
		{
			position = new Vector3(Random.Range(-2f,5f),Random.Range(-2.0F,0F),0);
			// The 0.1-second wait allows up to ten spawns per second of scaled time while pangtime
			// lasts.
			yield return new WaitForSeconds( 0.1f);
			if( deadpang.bo > 0 && main_B.pangtime ) Instantiate( this.prefab_T, position, Quaternion.identity );
		}
	}
	
	public virtual void Main ()
	{
	}
}
