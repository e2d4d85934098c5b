/*
 * Polls every 0.1 seconds. Whenever ay on the score object's counter is a positive multiple of
 * 100, it spawns prefab_Q at a random point, if bo is above zero and pangtime is false, and then
 * waits 5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class spawn_Q : MonoBehaviour {
	public GameObject prefab_Q;
	public virtual IEnumerator Start () {
		counter score = (counter)GameObject.Find( "score" ).GetComponent( typeof(counter) );
		life deadpang = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		
		Vector3 position;
		int i = 0;
		for(i = 0; true; i++)
		{
			if(score.ay % 100 == 0 && score.ay > 0 )
			{
				position = new Vector3(Random.Range(-2.0F,5.2F),Random.Range(-2.0F,0F),0);
				if( deadpang.bo > 0 && !main_B.pangtime ) Instantiate( this.prefab_Q, position, Quaternion.identity );
				// The 5-second wait stops a single multiple, such as 200, from spawning again on
				// every poll while ay stays at that value.
				yield return new WaitForSeconds( 5f );
			}
			yield return new WaitForSeconds( 0.1f );
		}
	}
	
	public virtual void Main ()
	{
	}
}
