// Plays the host: loads the scene and drives one ride through the engine's loop.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		ParkingDetection parking = Scene.Load ();
		Run (1);
		Report (parking, "start");
		foreach (string stop in new[] { "destination", "destination3", "destination4", "dropOff2", "dropOff3" }) {
			parking.gameObject.SendMessageUpwards ("OnTriggerEnter", GameObject.Find (stop).AddComponent<Collider> ());
			Run (5);
			Report (parking, stop);
		}
		Console.WriteLine ("success dialog open: " + (GameObject.Find ("successDialog") != null) + ", time scale: " + Time.timeScale);
	}

	// Frames of a tenth of a second; a passenger who reaches the car bumps into it.
	public static void Run (float seconds)
	{
		GameObject car = GameObject.Find ("Car");
		for (int frame = 0; frame < Math.Round (seconds * 10); frame++) {
			Engine.Frame (0.1f);
			foreach (string name in new[] { "passenger2", "passenger3", "passenger4" }) {
				GameObject passenger = GameObject.Find (name);
				if (passenger != null && (passenger.transform.position - car.transform.position).magnitude < 0.5f)
					car.SendMessageUpwards ("OnCollisionEnter", new Collision { gameObject = passenger });
			}
		}
	}

	static void Report (ParkingDetection parking, string stop)
	{
		Console.WriteLine (stop + ": cash " + parking.CashText.text + ", arrow " + parking.arrowPoint + ", seated: "
			+ string.Join (" ", new[] { "sitted", "sittedBack", "sittedGirl", "sittedFront" }.Where (seat => GameObject.Find (seat) != null)));
	}
}
