// The host's scene: every object that the scripts use, under the names they look up.
using UnityEngine;

/// <summary>
/// Builds the scene that the scripts and the host look up by name. GameObject.Find returns only
/// active objects, so destination3, dropOff2 and dropOff3 are created inactive here, and the host
/// can trigger them only once something activates them.
/// </summary>
public static class Scene
{
	// Clears the stand-in's scene and builds the ride's.
	public static ParkingDetection Load ()
	{
		Engine.Clear ();
		GameObject car = At ("Car");
		// The car sits one unit above the ground plane y = 0 that At uses.
		car.transform.position = new Vector3 (0, 1, 0);
		car.AddComponent<Rigidbody> ();
		ParkingDetection parking = car.AddComponent<ParkingDetection> ();
		parking.CashText = At ("CashText").AddComponent<TextMesh> ();
		parking.controls = At ("controls");
		parking.camera = At ("camera");
		parking.sitted = At ("sitted", 0, 0, false);
		parking.sittedBack = At ("sittedBack", 0, 0, false);
		parking.sittedGirl = At ("sittedGirl", 0, 0, false);
		parking.sittedFront = At ("sittedFront", 0, 0, false);

		parking.destination = At ("destination", 10, 0);
		parking.destinationRef = At ("destinationRef", 10, 1);
		parking.destination3 = At ("destination3", 20, 0, false);
		parking.destination3Ref = At ("destination3Ref", 20, 1);
		At ("destination4", 20, 2);
		parking.dropOff2 = At ("dropOff2", 30, 0, false);
		parking.dropOff2Ref = At ("dropOff2Ref", 30, 1);
		parking.dropOff3 = At ("dropOff3", 40, 0, false);
		parking.dropOff3Ref = At ("dropOff3Ref", 40, 1);

		// Only passenger2 starts with passengerMovement enabled. Every passenger's CharterScript
		// starts disabled; it aims at the car for pickups and at home2 or home3 for the two
		// drop-offs.
		parking.passenger = Passenger ("passenger2", 12, 1, car, true, true);
		parking.passenger3 = Passenger ("passenger3", 22, 1, car);
		parking.passenger4 = Passenger ("passenger4", 20, 3, car);
		parking.passengerDrop2 = Passenger ("passengerDrop2", 30, 2, At ("home2", 30, 5), false);
		parking.passengerDrop3 = Passenger ("passengerDrop3", 40, 2, At ("home3", 40, 5), false);

		parking.maincamera = At ("Main Camera", 0, -10);
		parking.maincamera.tag = "MainCamera";
		parking.maincamera.AddComponent<GameDialogs> ().successDialog = At ("successDialog", 0, 0, false);
		CameraTarget look = parking.maincamera.AddComponent<CameraTarget> ();
		// SetTar to SetTar4 turn the camera toward passenger2, passenger3, passengerDrop2 and
		// passengerDrop3; passenger4 has no camera target.
		look.target = parking.passenger.transform;
		look.target2 = parking.passenger3.transform;
		look.target3 = parking.passengerDrop2.transform;
		look.target4 = parking.passengerDrop3.transform;
		parking.cubecamera = At ("cubecamera", 20, -5);
		return parking;
	}

	/// <summary>
	/// Places the object on the ground, with x and z as given and y always 0, so At ("destination",
	/// 10, 0) stands at (10, 0, 0).
	/// </summary>
	static GameObject At (string name, float x = 0, float z = 0, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, 0, z);
		g.SetActive (active);
		return g;
	}

	static GameObject Passenger (string name, float x, float z, GameObject target, bool active = true, bool moving = false)
	{
		GameObject g = At (name, x, z, active);
		g.AddComponent<passengerMovement> ().enabled = moving;
		CharterScript walk = g.AddComponent<CharterScript> ();
		walk.target = target.transform;
		walk.enabled = false;
		g.AddComponent<Animation> ().enabled = false;
		return g;
	}
}
