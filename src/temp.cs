/*
 * Lerps toward end with Time.time as the factor, landing exactly on it after one second; on
 * arrival x is set to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class temp : MonoBehaviour
{
	public Transform end;

	public virtual void Update()
	{
		transform.position = Vector3.Lerp(transform.position, end.position, Time.time);
		if (transform.position == end.position)
		{
			Vector3 position = transform.position;
			position.x = 1f;
			transform.position = position;
		}
	}
}
