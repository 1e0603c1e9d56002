/*
 * Walks the object straight toward target, speed units per second.
 */
using UnityEngine;

public class CharterScript : MonoBehaviour {
	public Transform target;
	public float speed = 1.0f;

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
	}
}
