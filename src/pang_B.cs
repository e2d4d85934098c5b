/*
 * When this object's trigger touches something tagged wall, it calls life_S on main_B's life
 * component and spawns miss if bo is still above zero. It then plays the sound_miss effect and
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class pang_B : MonoBehaviour {
	public GameObject miss;
	
	public virtual void OnTriggerEnter ( Collider col )
	{
		sound_effect sound_miss = (sound_effect)GameObject.Find( "sound_miss" ).GetComponent( typeof(sound_effect) );
		life deadcounter = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		if( col.tag == "wall" )
		{
			deadcounter.life_S();
			// bo is read after life_S has run, so the check sees any change that call made.
			if( deadcounter.bo > 0 ) Instantiate( this.miss );
			sound_miss.Pangsound();
			UnityEngine.Object.Destroy( this.gameObject );
		}
	}
	
	
	public virtual void Main ()
	{
	}
}
