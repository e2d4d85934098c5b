/*
 * Loops forever: it waits 20 to 60 seconds, then spawns prefab_T at a random point and plays the
 * siren effect. It does so only while bo on main_B's life is above zero and main_B.pangtime is
 * false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class spawn_pirate : MonoBehaviour {
	public GameObject prefab_T;
	public virtual IEnumerator Start () {
		
		
		int i = 0;
		Vector3 position;
		life deadpang = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		// Looked up once when Start runs, so an object named sound_siren must already exist by
		// then.
		sound_effect siren_sound = (sound_effect)GameObject.Find( "sound_siren" ).GetComponent( typeof(sound_effect) );
		for(i = 0; true; i++)
		{
			position = new Vector3(Random.Range(-2.0F,5.0F),Random.Range(-2.0F,0F),0);
			yield return new WaitForSeconds( Random.Range(20f,60f) );
			if( deadpang.bo > 0 && !main_B.pangtime )
			{
				Instantiate( this.prefab_T, position, Quaternion.identity );
				siren_sound.Pangsound();
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
