using UnityEngine;

public class passengerMovement : MonoBehaviour {
	bool col;
	GameObject otherObject;
	public Animation selfAnim;
	
	void Start () {
		selfAnim = gameObject.GetComponent<Animation>();
	}
	
	void Update () {
		GameObject take= GameObject.Find("Car");
		ParkingDetection flag= take.GetComponent<ParkingDetection>();	
		col = flag.collision;
		// Once parking is detected, walking stays on; nothing here disables it again.
		if (col){
			GetComponent<CharterScript>().enabled = true;
			selfAnim.enabled = true;
		}
	}
}
