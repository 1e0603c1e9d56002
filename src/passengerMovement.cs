/*
 * Each frame, checks the car's ParkingDetection and, once it reports a collision, enables this
 * object's CharterScript and Animation.
 */
using UnityEngine;

public class passengerMovement : MonoBehaviour {
	bool col;
	GameObject otherObject;
	public Animation selfAnim;
	
	void Start () {
		selfAnim = gameObject.GetComponent<Animation>();
	}
	
	void Update () {
		col = GameObject.Find("Car").GetComponent<ParkingDetection>().collision;
		// Nothing here disables them again, so they stay on after the first collision frame.
		if (col){
			GetComponent<CharterScript>().enabled = true;
			selfAnim.enabled = true;
		}
	}
}
