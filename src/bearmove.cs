/*
 * Walks the object back and forth along x between -4.5 and 4.5 at _speed units per second. The
 * back flag picks the direction, and rotateP mirrors it so that bear can turn the sprite.
 */
using UnityEngine;

[System.Serializable]
public class bearmove : MonoBehaviour
{
	public float _speed;
	public bool back;
	public bool rotateP;
	public bearmove()
	{
		_speed = 3f;
	}
	public virtual void Update ()
	{
		// The direction flips only past the bounds, so the object overshoots by up to one frame's
		// step before turning.
		if (transform.position.x > 4.5f) {
			back = true;
			rotateP = true;
		} else if (transform.position.x < -4.5f) {
			back = false;
			rotateP = false;
		}
		if (!back) {
			transform.Translate (new Vector3 (_speed ,0, 0) * Time.deltaTime);
		} else if (back == true) {
			transform.Translate (new Vector3 (-_speed,0, 0) * Time.deltaTime);
		}
	}
}
