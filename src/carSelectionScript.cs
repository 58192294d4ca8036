/*
 * Drives a vehicle selection screen: each frame it copies the current, total and unlocked vehicle
 * values from PlayerInfo, hides lock icons up to the unlocked index, and looks up the spawned
 * current vehicle by its clone name. The four button handlers swap the shown vehicle for another
 * prefab when that one is unlocked and not already in use, then save the choice through
 * PlayerInfo; otherwise they show a message that a coroutine clears two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class carSelectionScript : MonoBehaviour {

	public GameObject vehiclePosition;
	public Text messageText;
	private string vehicleName = string.Empty;
	public GameObject[] vehiclesPrefab;
	public GameObject[] lockIcons;
	private int currentVehicle;
	private int totalVehicles;
	private int unlockedVehicles;
	private int vehicleIndex;
	private GameObject findVehicle;


	void Start () {

		messageText.text = string.Empty;
	}

	void Update () {

		currentVehicle = PlayerInfo.currentVehicle;
		totalVehicles = PlayerInfo.totalVehicles;
		unlockedVehicles = PlayerInfo.unlockedVehicles;

		// The bound is inclusive, so unlockedVehicles acts as the highest unlocked index: a value
		// of 1 hides lockIcons[0] and lockIcons[1]. lockIcons needs at least unlockedVehicles + 1
		// entries.
		for (int i = 0; i <= unlockedVehicles; i++) {
				lockIcons [i].SetActive (false);
		}

		Debug.Log ("Vehicles Unlocked: " + unlockedVehicles);

		// Maps indices 0 to 3 to scene object names ending in (Clone), the suffix Unity adds to
		// instantiated objects; any other value leaves the previous name in place.
		if (currentVehicle == 0) {
			vehicleName = "VEHICLE-1(Clone)";
		} else if (currentVehicle == 1) {
			vehicleName = "VEHICLE-2(Clone)";
		} else if (currentVehicle == 2) {
			vehicleName = "VEHICLE-3(Clone)";
		} else if (currentVehicle == 3) {
			vehicleName = "VEHICLE-4(Clone)";
		} 

		// The search runs only while no vehicle is held; after a handler destroys the old one the
		// reference compares equal to null, so a later frame finds the new clone under the updated
		// name.
		if (findVehicle == null) {
			findVehicle = GameObject.Find (vehicleName);
		}
	}

	/// <summary>
	/// Shows vehicle index 0; the three handlers below repeat this logic for indices 1 to 3 with
	/// their own unlock messages.
	/// </summary>
	public void vehicleOne () {

		vehicleIndex = 0;
		Debug.Log ("m in 0");
		// currentVehicle and unlockedVehicles are the values cached by the last Update, not read
		// fresh from PlayerInfo.
		if (currentVehicle != vehicleIndex) {
			if (vehicleIndex <= unlockedVehicles) {
				// Removes the found vehicle at once, spawns the chosen prefab at vehiclePosition's
				// position and rotation, then saves the new index so the next Update searches for
				// that clone.
				DestroyImmediate (findVehicle);
				Instantiate(vehiclesPrefab[vehicleIndex], vehiclePosition.transform.position, vehiclePosition.transform.rotation);
				PlayerInfo.currentVehicle = vehicleIndex;
				PlayerInfo.SaveValues ();
			}
			else {
				messageText.text = "Unlock vehicle by travelling 5km";
				StartCoroutine (textDisappear ());
			}
		}
		else {
			messageText.text = "Vehicle in use";
			StartCoroutine (textDisappear ());
		}
	}

	public void vehicleTwo () {

		vehicleIndex = 1;

		if (currentVehicle != vehicleIndex) {
			if (vehicleIndex <= unlockedVehicles) {
				DestroyImmediate (findVehicle);
				Instantiate(vehiclesPrefab[vehicleIndex], vehiclePosition.transform.position, vehiclePosition.transform.rotation);
				PlayerInfo.currentVehicle = vehicleIndex;
				PlayerInfo.SaveValues ();
			}
			else {
				messageText.text = "Unlock vehicle by travelling 10km";
				StartCoroutine (textDisappear ());
			}
		}
		else {
			messageText.text = "Vehicle in use";
			StartCoroutine (textDisappear ());
		}
	}

	public void vehicleThree () {

		vehicleIndex = 2;

		if (currentVehicle != vehicleIndex) {
			if (vehicleIndex <= unlockedVehicles) {
				DestroyImmediate (findVehicle);
				Instantiate(vehiclesPrefab[vehicleIndex], vehiclePosition.transform.position, vehiclePosition.transform.rotation);
				PlayerInfo.currentVehicle = vehicleIndex;
				PlayerInfo.SaveValues ();
			}
			else {
				messageText.text = "Unlock vehicle by travelling 15km";
				StartCoroutine (textDisappear ());
			}
		}
		else {
			messageText.text = "Vehicle in use";
			StartCoroutine (textDisappear ());
		}
	}

	public void vehicleFour () {

		vehicleIndex = 3;

		if (currentVehicle != vehicleIndex) {
			if (vehicleIndex <= unlockedVehicles) {
				DestroyImmediate (findVehicle);
				Instantiate(vehiclesPrefab[vehicleIndex], vehiclePosition.transform.position, vehiclePosition.transform.rotation);
				PlayerInfo.currentVehicle = vehicleIndex;
				PlayerInfo.SaveValues ();
			}
			else {
				messageText.text = "Unlock vehicle by travelling 20km";
				StartCoroutine (textDisappear ());
			}
		}
		else {
			messageText.text = "Vehicle in use";
			StartCoroutine (textDisappear ());
		}
	}

	/// <summary>
	/// Each call starts its own coroutine, so an earlier one can clear a newer message before that
	/// message's two seconds are up.
	/// </summary>
	IEnumerator textDisappear () {

		yield return new WaitForSeconds (2f);
		messageText.text = string.Empty;

	}

}
