/*
 * Turns the object toward whichever of four transforms the last SetTar message chose, after other
 * scripts' Update; until one arrives it keeps its heading.
 */
using UnityEngine;

public class CameraTarget : MonoBehaviour {
	public Transform target;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	Transform current;

	void SetTar () {
		current = target;
	}

	void SetTar2 () {
		current = target2;
	}

	void SetTar3 () {
		current = target3;
	}

	void SetTar4 () {
		current = target4;
	}

	void LateUpdate () {
		if (current != null)
			transform.LookAt (current);
	}
}
