/*
 * When this object's trigger touches something tagged bear, it sends PangB with its own position
 * to main_B's object and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class pang_B_Ch : MonoBehaviour {
	Vector3 Position;
	
	public virtual void OnTriggerEnter ( Collider col )
	{
		main_B m_input = (main_B)GameObject.Find( "main_B" ).GetComponent( typeof(main_B) );
		Position = this.transform.position;
		if( col.tag == "bear" )
		{
			// SendMessage calls any PangB method on main_B's object, passing the position as its
			// argument.
			m_input.SendMessage( "PangB", Position );
			UnityEngine.Object.Destroy( this.gameObject );
		}
	}
	
	
	public virtual void Main ()
	{
	}
}
