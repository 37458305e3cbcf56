/*
 * Handles the vehicle reaching a destination trigger in the car and jeep mode. OnTriggerEnter cuts
 * the car's throttle, then uses the level number saved in PlayerPrefs and the level controller's
 * TotalObectiveAcheived count to choose between counting an objective at once, swapping a marker
 * with StopCamera, or dropping a passenger with DropCivilian and DropCivilian2. Both paths freeze
 * the vehicle and count one objective through CarAndJeepLevelController.ObectiveAcheived, except
 * StopCamera once stopCountsObjective has been cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CarAndJeepDestinationCollider : MonoBehaviour {
	/// <summary>
	/// Read once in Start from CarORJeepLevelNo with no default, so an unsaved key gives 0 and
	/// every trigger falls to the default case after the throttle is cut.
	/// </summary>
	int levelno;
	public GameObject CarAndJeepCamera;
	public CarAndJeepLevelController carandjeeplevelcontroller;
	public GameObject[] BusStandPoints;
	bool stopCountsObjective;
	/// <summary>
	/// Static, so it is shared by every instance of this class and reset by each one's Start. Once
	/// level 9 or 10 sets it at count 2, DropCivilian2 shows passenger child 7 instead of 6.
	/// </summary>
	static bool objective;
	public GameObject Steer;
	public GameObject Controles;
	void Start () {
		objective = false;
		stopCountsObjective = true;
		levelno = PlayerPrefs.GetInt ("CarORJeepLevelNo");
	}
	
	
	void Update () {
	
	}
	/// <summary>
	/// Switches off this trigger's collider and renderer at once so the same arrival cannot fire
	/// twice, and hides the parent's child 0 and the driving UI. After 0.1 seconds it freezes the
	/// car, turns off the follow camera, and in this object's grandparent hides child childno and
	/// shows childno + 1, so childno 4 swaps child 4 for child 5.
	/// </summary>
	IEnumerator StopCamera (GameObject obj, int childno ) {
		GetComponent<MeshCollider>().enabled = false;
		GetComponent<MeshRenderer>().enabled = false;
		gameObject.transform.parent.GetChild (0).gameObject.SetActive (false);
		Steer.SetActive (false);
		Controles.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		obj.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = true;
		CarAndJeepCamera.SetActive (false);
		gameObject.transform.parent.parent.GetChild (childno).gameObject.SetActive (false);
		gameObject.transform.parent.parent.GetChild (childno+1).gameObject.SetActive (true);
		// When stopCountsObjective is false, this coroutine only swaps the markers. In levels 9 and
		// 10 the objective is then counted once, by DropCivilian2.
		if (stopCountsObjective) {
			carandjeeplevelcontroller.ObectiveAcheived ();
		}
	
	}
	/// <summary>
	/// Shows the dropped-off passenger for this level, waits three seconds, counts the objective,
	/// then gives control back to the player. Levels 5 and 6 use the same passenger child, 3, and
	/// levels 9 and 10 the same children, 6 and 7.
	/// </summary>
	IEnumerator DropCivilian2 (GameObject obj) {
		Steer.SetActive (false);
		Controles.SetActive (false);
		if (levelno == 2) {
            // obj's grandparent is the vehicle, and its child 1 holds the passenger objects
            // indexed in these branches.
            obj.transform.parent.parent.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
		}	 else if (levelno == 3) {
            obj.transform.parent.parent.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
		} else if (levelno == 4) {
            obj.transform.parent.parent.GetChild(1).transform.GetChild(2).gameObject.SetActive(true);
		} else if (levelno == 5) {
            obj.transform.parent.parent.GetChild(1).transform.GetChild(3).gameObject.SetActive(true);
		} else if (levelno == 6) {
            obj.transform.parent.parent.GetChild(1).transform.GetChild(3).gameObject.SetActive(true);
		} else if (levelno == 7) {
            obj.transform.parent.parent.GetChild(1).transform.GetChild(4).gameObject.SetActive(true);
		} else if (levelno == 8) {
            obj.transform.parent.parent.GetChild(1).transform.GetChild(5).gameObject.SetActive(true);
		} else if (levelno == 9 || levelno == 10) {
			if (objective) {
                obj.transform.parent.parent.GetChild(1).transform.GetChild(7).gameObject.SetActive(true);
			} else {
                obj.transform.parent.parent.GetChild(1).transform.GetChild(6).gameObject.SetActive(true);
				}
		} 
		// The objective is counted only after this pause, so TotalObectiveAcheived stays unchanged
		// for about 3.2 seconds after the trigger, counting DropCivilian's 0.2 second wait.
		yield return new WaitForSeconds (3);
		carandjeeplevelcontroller.ObectiveAcheived ();
        obj.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
		CarAndJeepCamera.GetComponent<EVP.VehicleCameraController>().enabled = true;
		Steer.SetActive (true);
		Controles.SetActive (true);
		// In levels 6, 9 and 10 the passenger is hidden again after the drop. In the other levels it
		// stays visible.
		if (levelno == 6) {
            obj.transform.parent.parent.GetChild(1).transform.GetChild(3).gameObject.SetActive(false);
		} else if (levelno == 9 || levelno == 10) {
            obj.transform.parent.parent.GetChild(1).transform.GetChild(6).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// First half of a drop: like StopCamera it disables this trigger and hides the parent's child
	/// 0, but it leaves the driving UI to DropCivilian2 and shows this object's own child 1 after
	/// 0.2 seconds.
	/// </summary>
	IEnumerator DropCivilian (GameObject obj) {
		GetComponent<MeshCollider>().enabled = false;
		GetComponent<MeshRenderer>().enabled = false;
		gameObject.transform.parent.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		// WaitForSeconds runs on scaled time, so this reset comes after the wait, and
		// DropCivilian2's 3 second pause then runs at normal speed.
		Time.timeScale = 1;
        obj.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = true;
		gameObject.transform.GetChild (1).gameObject.SetActive (true);

		StartCoroutine ( DropCivilian2 (obj));
	}
	IEnumerator StopCamera () {
		GameObject.Find ("Car and Jeep Main Camera").GetComponent<EVP.VehicleCameraController>().enabled = false;
		yield return new WaitForSeconds (0.5f);
		carandjeeplevelcontroller.ObectiveAcheived ();
	}
	IEnumerator StopCamera2 () {
		CarAndJeepCamera.GetComponent<EVP.VehicleCameraController>().enabled = false;
		yield return new WaitForSeconds (0.3f);
		carandjeeplevelcontroller.ObectiveAcheived ();
		CarAndJeepCamera.GetComponent<EVP.VehicleCameraController>().enabled = true;
	}
	void OnTriggerEnter (Collider other) {
        // Only the object named CarColider counts as arriving; other colliders entering do
        // nothing. Throttle is zeroed on every arrival, even in a branch that starts no coroutine.
        if (other.gameObject.name == "CarColider") {
            other.transform.parent.parent.GetComponent<EVP.VehicleController>().throttleInput = 0;
			// The branch depends on the count before this arrival. For example, in level 5 the
			// first arrival (count 0) swaps marker 1 for 2, the second (count 1) swaps 4 for 5,
			// and later ones are drops.
			switch (levelno) {
			
			case 1:
				// Level 1 counts at once with no coroutine, so the trigger stays enabled and each
				// further entry counts again.
				carandjeeplevelcontroller.ObectiveAcheived ();
			
				break;
			case 2:
				if (CarAndJeepLevelController.TotalObectiveAcheived == 0) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else {
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				
				break;
			case 3:
			
				if (CarAndJeepLevelController.TotalObectiveAcheived == 0) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else {
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				break;
			case 4 :
				if (CarAndJeepLevelController.TotalObectiveAcheived == 1) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else {
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				
				break;
			case 5 :
				if (CarAndJeepLevelController.TotalObectiveAcheived == 0) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else if (CarAndJeepLevelController.TotalObectiveAcheived == 1) {
                    StartCoroutine(StopCamera(other.gameObject, 4));
				} else {
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				
				break;
			case 6 :
				if (CarAndJeepLevelController.TotalObectiveAcheived == 0) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else if (CarAndJeepLevelController.TotalObectiveAcheived == 1) {
                    StartCoroutine(StopCamera(other.gameObject, 4));
				} else {
					// Level 6 drops passengers at counts 2 and 3; the second drop completes it.
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				
				break;
			case 7 :
				if (CarAndJeepLevelController.TotalObectiveAcheived == 0) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else {
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				
				break;
			case 8 :
				// Level 8 acts only at counts 1 and 2; at any other count the car stops but
				// nothing else changes.
				if (CarAndJeepLevelController.TotalObectiveAcheived == 1) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else if (CarAndJeepLevelController.TotalObectiveAcheived == 2) {
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				
				break;
			case 9 :
				if (CarAndJeepLevelController.TotalObectiveAcheived == 0) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else if (CarAndJeepLevelController.TotalObectiveAcheived == 1) {
                    // Two coroutines start on the same frame. Both turn off the same collider and
                    // renderer. stopCountsObjective is cleared before StopCamera's resume so that
                    // only the drop counts this objective.
                    StartCoroutine(DropCivilian(other.gameObject));
					stopCountsObjective = false;
                    StartCoroutine(StopCamera(other.gameObject, 4));
				} else if (CarAndJeepLevelController.TotalObectiveAcheived == 2) {
					// Set before DropCivilian starts, because DropCivilian2 reads it after the 0.2
					// second wait to pick child 7.
					objective = true;
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				
				break;
			case 10 :
				if (CarAndJeepLevelController.TotalObectiveAcheived == 0) {
                    StartCoroutine(StopCamera(other.gameObject, 1));
				} else if (CarAndJeepLevelController.TotalObectiveAcheived == 1) {
                    StartCoroutine(DropCivilian(other.gameObject));
					stopCountsObjective = false;
                    StartCoroutine(StopCamera(other.gameObject, 4));
				} else if (CarAndJeepLevelController.TotalObectiveAcheived == 2) {
					objective = true;
                    StartCoroutine(DropCivilian(other.gameObject));
				}
				
				break;
			default: break;
			}
		}
	}
}
