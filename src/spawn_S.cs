/*
 * Loops forever: it picks a random point, waits 1 to 30 seconds, then spawns prefab_S there. It
 * spawns only if bo on main_B's life is above zero and main_B.pangtime is false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class spawn_S : MonoBehaviour {
	public GameObject prefab_S;
	public virtual IEnumerator Start () {
		
		int i = 0;
		Vector3 position;
		life deadpang = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		
		for(i = 0; true; i++)
		{
			position = new Vector3(Random.Range(-2.0F,5.2F),Random.Range(-2.0F,0F),0);
			yield return new WaitForSeconds( Random.Range(1f,30f) );
			if( deadpang.bo > 0 && !main_B.pangtime ) Instantiate( this.prefab_S, position, Quaternion.identity );
		}
	}
	
	public virtual void Main ()
	{
	}
}
