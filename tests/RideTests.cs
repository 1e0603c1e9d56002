/*
 * Checks a ride against a fresh scene for each test. xUnit builds a new instance per test, so the
 * field loads the scene and the constructor runs one 0.1 s frame, which gives every enabled,
 * active script its Start. Ride sends the car's trigger for each stop. The tests then run whole
 * frames through Program.Run and read positions, active flags, the cash text and the time scale.
 */
using UnityEngine;
using Xunit;

public class RideTests
{
	ParkingDetection parking = Scene.Load ();

	public RideTests () => Program.Run (0.1f);

	void Ride (params string[] stops)
	{
		foreach (string stop in stops) {
			// Every stop but the first waits five seconds before its trigger. A later stop with
			// the same name as the first would skip that wait.
			if (stop != stops[0])
				Program.Run (5);
			// Find returns only active objects, so a stop that is still inactive gives null here
			// and the call throws.
			parking.gameObject.SendMessageUpwards ("OnTriggerEnter", GameObject.Find (stop).AddComponent<Collider> ());
		}
	}

	[Fact]
	public void StartsWithNoCashAndTheArrowOnTheFirstStop ()
	{
		Assert.Equal ("0", parking.CashText.text);
		Assert.Equal ("destination", parking.arrowPoint);
	}

	[Fact]
	public void ParkingSnapsAndFreezesTheCarForTwoSecondsAndOpensTheNextStop ()
	{
		Ride ("destination");
		// Expects destinationRef's x and z, 10 and 1, with the car's height of 1 kept.
		Assert.Equal (new Vector3 (10, 1, 1), parking.transform.position);
		Assert.False (parking.controls.activeSelf || parking.camera.activeSelf || GameObject.Find ("destination") != null);
		Assert.Equal ("destination3", parking.arrowPoint);
		// Frames are 0.1 s, so 1.9 s and then 2.1 s in total fall on either side of two seconds.
		Program.Run (1.9f);
		Assert.True (parking.rigidbody.isKinematic);
		Program.Run (0.2f);
		Assert.False (parking.rigidbody.isKinematic);
	}

	[Fact]
	public void PassengersWalkOnlyOnceParkedAndBoardOnReachingTheCar ()
	{
		Program.Run (3);
		// After three seconds passenger2 still stands where the scene put it.
		Assert.Equal (new Vector3 (12, 0, 1), parking.passenger.transform.position);
		Ride ("destination");
		Program.Run (5);
		Assert.True (!parking.passenger.activeSelf && parking.sitted.activeSelf && parking.sittedBack.activeSelf && parking.controls.activeSelf && parking.camera.activeSelf);
		Ride ("destination3");
		Assert.Equal (parking.cubecamera.transform.position, parking.maincamera.transform.position);
		Program.Run (5);
		Assert.True (!parking.passenger3.activeSelf && parking.sittedGirl.activeSelf);
		Ride ("destination4");
		Program.Run (5);
		Assert.True (!parking.passenger4.activeSelf && parking.sittedFront.activeSelf);
	}

	[Fact]
	public void TheMainCameraTurnsToThePassengerOfEachStop ()
	{
		string[] stops = { "destination", "destination3", "dropOff2", "dropOff3" };
		GameObject[] passengers = { parking.passenger, parking.passenger3, parking.passengerDrop2, parking.passengerDrop3 };
		Transform camera = parking.maincamera.transform;
		for (int i = 0; i < 4; i++) {
			Ride (stops[i]);
			Program.Run (0.1f);
			// LateUpdate runs after the passengers move in Update, so the camera's forward must
			// match this direction exactly.
			Assert.Equal ((passengers[i].transform.position - camera.position).normalized, camera.forward);
		}
	}

	[Fact]
	public void ADropOffPaysAHundredAndLetsThePassengerOut ()
	{
		Ride ("destination", "destination3", "destination4", "dropOff2");
		Assert.Equal ("100", parking.CashText.text);
		Program.Run (2.9f);
		Assert.False (parking.camera.activeSelf || parking.sittedBack.activeSelf);
		// Being more than three units away means passengerDrop2 has walked toward home2 at (30, 0,
		// 5).
		Assert.True ((parking.passengerDrop2.transform.position - parking.transform.position).magnitude > 3);
		Program.Run (0.2f);
		Assert.True (parking.camera.activeSelf);
		Ride ("dropOff3");
		Assert.Equal ("200", parking.CashText.text);
		Assert.True (!parking.sittedGirl.activeSelf && parking.passengerDrop3.activeSelf);
	}

	[Fact]
	public void TheRideEndsOnceFourSecondsAfterTheLastDropOff ()
	{
		Ride ("destination", "destination3", "destination4", "dropOff2", "dropOff3");
		GameObject dialog = parking.maincamera.GetComponent<GameDialogs> ().successDialog;
		// The end must come between 3.9 s and 4.2 s after the last drop-off.
		Program.Run (3.9f);
		Assert.True (!dialog.activeSelf && Time.timeScale == 1);
		Program.Run (0.3f);
		Assert.True (dialog.activeSelf && Time.timeScale == 0);
		// After a manual reset, five more seconds must not open the dialog again.
		dialog.SetActive (false);
		Time.timeScale = 1;
		Program.Run (5);
		Assert.False (dialog.activeSelf);
	}

	[Fact]
	public void ATriggerOrBumpOfAnyOtherNameChangesNothing ()
	{
		GameObject tree = new GameObject ("tree");
		parking.gameObject.SendMessageUpwards ("OnTriggerEnter", tree.AddComponent<Collider> ());
		parking.gameObject.SendMessageUpwards ("OnCollisionEnter", new Collision { gameObject = tree });
		Assert.Equal (new Vector3 (0, 1, 0), parking.transform.position);
		Assert.False (parking.collision || parking.rigidbody.isKinematic || parking.sitted.activeSelf);
		Assert.True (parking.arrowPoint == "destination" && parking.controls.activeSelf && parking.passenger.activeSelf);
	}
}
