/*
 * Shows successDialog when Dia_Success is called or sent.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {
	public GameObject successDialog;

	public void Dia_Success () {
		successDialog.SetActive (true);
	}
}
