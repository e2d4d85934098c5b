/*
 * Moves the object upward with a speed that grows by 2 units per second each second, and deletes
 * it once it rises above y 25.
 */
using UnityEngine;

[System.Serializable]
public class E_move : MonoBehaviour
{
	public float _speed;
	public E_move()
	{
		_speed = 5f;
	}
	public virtual void Update ()
	{
		if (transform.position.y > 25) {
			Destroy (gameObject);
		}
		// The speed starts at 5, so after one second it is about 7 and the step per frame keeps
		// growing.
		_speed += 2f * Time.deltaTime;
		transform.Translate(new Vector3(0,_speed,0) * Time.deltaTime);
	}
}
