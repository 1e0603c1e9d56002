/*
 * Runs a staged vehicle pickup and drop-off sequence. Trigger volumes, matched by object name,
 * freeze the vehicle's physics, destroy themselves and usually snap the vehicle onto a reference
 * point, switch on the next trigger and advance arrowPoint. Solid collisions with passenger
 * objects seat them. Each drop-off adds 100 to a cash total shown in a TextMesh. The final
 * drop-off sets a flag that Update turns into a delayed success dialog and a paused game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingDetection : MonoBehaviour
{
		public bool collision;
		public string arrowPoint;

		private int CashCount;
		public TextMesh CashText;
		/// <summary>
		/// Set only by the dropOff3 trigger and cleared by Update on the next frame, so each
		/// setting starts the complete coroutine exactly once.
		/// </summary>
		private bool success;

		public GameObject passenger;
		public GameObject passenger3;
		public GameObject passenger4;
		public GameObject destination;
		public GameObject destinationRef;
		public GameObject destination3;
		public GameObject destination3Ref;
		public GameObject dropOff2;
		public GameObject dropOff2Ref;
		public GameObject dropOff3;
		public GameObject dropOff3Ref;


		public GameObject controls;
		public GameObject sitted;
		public GameObject sittedBack;
		public GameObject sittedGirl;
		public GameObject sittedFront;
		public GameObject camera;
		public GameObject passengerDrop2;
		public GameObject passengerDrop3;
		public GameObject maincamera;
		public GameObject cubecamera;
		void Start ()
		{
				// Holds the name of the next trigger to reach; only the trigger handlers change it
				// after this.
				arrowPoint = "destination";

				CashCount = 0;
				CashText.text = CashCount.ToString ();
		}
	
		void Update ()
		{
				if (success) {
						success = false;
						StartCoroutine ("complete");
				
				}
		}
	
		void OnTriggerEnter (Collider col)
		{
				if (col.gameObject.name == "destination") {
						// Only x and z come from the reference object, so the vehicle keeps its
						// current height while being snapped into place.
						transform.position = new Vector3 (destinationRef.transform.position.x, transform.position.y, destinationRef.transform.position.z);
						camera.SetActive (false);
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
						print ("Collided with parking");
						// Kinematic mode stops physics from moving the vehicle; the rikshaw
						// coroutine started below turns it back off after 2 seconds.
						rigidbody.isKinematic = true;
						// Destroying the trigger object stops the same stage from firing again.
						Destroy (col.gameObject);
						collision = true;
						arrowPoint = "destination3";
						controls.SetActive (false);
						StartCoroutine ("rikshaw");
						destination3.SetActive (true);
				}
				if (col.gameObject.name == "destination3") {
						transform.position = new Vector3 (destination3Ref.transform.position.x, transform.position.y, destination3Ref.transform.position.z);
						camera.SetActive (false);
						maincamera.transform.position = cubecamera.transform.position;
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
						print ("Collided with parking");
						rigidbody.isKinematic = true;
						Destroy (col.gameObject);
						collision = true;
						arrowPoint = "dropOff2";
						controls.SetActive (false);
						GameObject.Find ("passenger3").GetComponent<passengerMovement> ().enabled = true;
						StartCoroutine ("rikshaw");
						dropOff2.SetActive (true);
				}
				// Unlike the other stages, this one neither snaps the vehicle, switches cameras,
				// changes arrowPoint nor activates a following trigger.
				if (col.gameObject.name == "destination4") {
						
						print ("Collided with parking");
						rigidbody.isKinematic = true;
						Destroy (col.gameObject);
						collision = true;
						
						controls.SetActive (false);
						
						GameObject.Find ("passenger4").GetComponent<passengerMovement> ().enabled = true;
						StartCoroutine ("rikshaw");
						
				}
				if (col.gameObject.name == "dropOff2") {
						transform.position = new Vector3 (dropOff2Ref.transform.position.x, transform.position.y, dropOff2Ref.transform.position.z);
						camera.SetActive (false);
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar3");
						
						print ("Collided with drop off");
						rigidbody.isKinematic = true;
						Destroy (col.gameObject);
						collision = true;
						arrowPoint = "dropOff3";
						controls.SetActive (false);
						passengerDrop2.SetActive (true);
						GameObject.Find ("passengerDrop2").GetComponent<passengerMovement> ().enabled = true;
						sittedBack.SetActive (false);
		
						StartCoroutine ("rikshaw");
						StartCoroutine ("Drop2");
						// Controls are disabled earlier in this branch and re-enabled in the same
						// frame, so the net result here is that they stay on. The camera object
						// waits 3 seconds in Drop2.
						controls.SetActive (true);
						dropOff3.SetActive (true);

						// Starting from 0, the total reads 100 after this drop-off and 200 after
						// dropOff3.
						CashCount = CashCount + 100;
						CashText.text = CashCount.ToString ();
				}
				if (col.gameObject.name == "dropOff3") {
						transform.position = new Vector3 (dropOff3Ref.transform.position.x, transform.position.y, dropOff3Ref.transform.position.z);
						camera.SetActive (false);
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar4");
						
						print ("Collided with drop off");
						rigidbody.isKinematic = true;
						Destroy (col.gameObject);
						collision = true;
						
						controls.SetActive (false);
						passengerDrop3.SetActive (true);
						GameObject.Find ("passengerDrop3").GetComponent<passengerMovement> ().enabled = true;
						sittedGirl.SetActive (false);
						
						StartCoroutine ("rikshaw");
						StartCoroutine ("Drop3");
						controls.SetActive (true);
						CashCount = CashCount + 100;
						CashText.text = CashCount.ToString ();
						// Picked up by Update on the next frame, which starts the complete
						// coroutine.
						success = true;
				}
		}
		
		/// <summary>
		/// Pickups use solid collisions rather than triggers. The else-if chain handles one
		/// passenger per contact. The passenger4 branch does not turn the camera object back on.
		/// </summary>
		void OnCollisionEnter (Collision col)
		{
				if (col.gameObject.name == "passenger2") {
						passenger.SetActive (false);
						controls.SetActive (true);
						sitted.SetActive (true);
						sittedBack.SetActive (true);
						camera.SetActive (true);
				} else if (col.gameObject.name == "passenger3") {
						passenger3.SetActive (false);
						controls.SetActive (true);
						sittedGirl.SetActive (true);
						camera.SetActive (true);
				} else if (col.gameObject.name == "passenger4") {
						passenger4.SetActive (false);
						controls.SetActive (true);
						sittedFront.SetActive (true);
				}
		}
		IEnumerator rikshaw ()
		{	
				yield return new WaitForSeconds (2.0f);
				rigidbody.isKinematic = false;
		
		}
		IEnumerator Drop2 ()
		{	
				yield return new WaitForSeconds (3.0f);
				camera.SetActive (true);
		
		}
		IEnumerator Drop3 ()
		{	
				yield return new WaitForSeconds (3.0f);
				camera.SetActive (true);
		
		}
		IEnumerator complete ()
		{	
				yield return new WaitForSeconds (4.0f);
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
				// A timeScale of 0 pauses scaled time, so WaitForSeconds delays in running
				// coroutines stop advancing.
				Time.timeScale = 0.0f;
		
		}
		/// <summary>
		/// Performs the same steps as the passenger2 collision branch, but only after a 4 second
		/// delay.
		/// </summary>
		IEnumerator passenger2 ()
		{	
		
				yield return new WaitForSeconds (4.0f);
				passenger.SetActive (false);
				controls.SetActive (true);
				sitted.SetActive (true);
				sittedBack.SetActive (true);
				camera.SetActive (true);
		}
}
