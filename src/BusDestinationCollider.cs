/*
 * Reacts when a bus's base collider enters this stop trigger. It reads the level number from
 * PlayerPrefs and the shared BusLevelController.BusTotalObectiveAcheived count, and from these
 * picks a stop sequence or a passenger-drop sequence. Both sequences first hide this trigger and
 * freeze the bus by making its Rigidbody kinematic, then report progress through
 * buslevelcontroller.ObectiveAcheived after a delay. The stop sequence swaps which of two children
 * under this trigger's grandparent is active. The drop sequence shows a passenger chosen by level,
 * waits five seconds, reports, then releases the bus and re-enables its camera controller.
 */
using UnityEngine;
using System.Collections;

public class BusDestinationCollider : MonoBehaviour {
	
	/// <summary>
	/// Level index read once in Start; every branch in OnTriggerEnter and DropCivilian2 keys off
	/// it, and values outside 1 to 10 make the trigger do nothing.
	/// </summary>
	int levelno;
	public GameObject BusCamera;
	public BusLevelController buslevelcontroller;
	public GameObject[] BusStandPoints;
	/// <summary>
	/// Set true in Start; StopCamera reports the objective only while it holds.
	/// </summary>
	bool stopCountsObjective;
	/// <summary>
	/// Static, so one value is shared by every instance of this component; each instance's Start
	/// clears it, and level 5 sets it before its final drop so DropCivilian2 shows the alternate
	/// passenger.
	/// </summary>
	static bool objective;

	// Use this for initialization
	void Start () {
		objective = false;
		stopCountsObjective = true;
		// GetInt returns 0 when the key is missing, and 0 matches no case in OnTriggerEnter.
		levelno = PlayerPrefs.GetInt ("BusLevelNo");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Stop sequence where obj is the bus's base collider, whose grandparent carries the Rigidbody.
	/// It deactivates child childno of this trigger's grandparent and activates childno+1, so
	/// childno 5 hides child 5 and shows child 6; callers pass indices three apart.
	/// </summary>
	IEnumerator StopCamera(GameObject obj,int childno)
	{
		// Collision and rendering are turned off first so no further OnTriggerEnter call can start
		// a second sequence while this one waits.
		gameObject.GetComponent<MeshCollider> ().enabled = false;
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		gameObject.transform.parent.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		// Freezes the bus in place before the bus camera object is switched off.
		obj.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = true;
		BusCamera.SetActive (false);
		gameObject.transform.parent.parent.GetChild (childno).gameObject.SetActive (false);
		gameObject.transform.parent.parent.GetChild (childno+1).gameObject.SetActive (true);
		// Always true here because Start sets it, so every completed stop reports one objective.
		if (stopCountsObjective) {
			buslevelcontroller.ObectiveAcheived ();
		}	
	}
	/// <summary>
	/// Second half of the drop, which activates one child of the bus's child 1 chosen by level,
	/// normally index levelno minus 2 (level 7 shows child 6). Level 5 picks child 3, or child 4
	/// once objective is set.
	/// </summary>
	IEnumerator DropCivilian2(GameObject obj)
	{
		if (levelno == 2) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (0).gameObject.SetActive (true);
		}		
		else if (levelno == 3) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (1).gameObject.SetActive (true);
		}
		else if (levelno == 4) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (2).gameObject.SetActive (true);
		}
		else if (levelno == 5) {
			if(!objective)
			obj.transform.parent.parent.GetChild (1).transform.GetChild (3).gameObject.SetActive (true);
			else
				obj.transform.parent.parent.GetChild (1).transform.GetChild (4).gameObject.SetActive (true);
		}
		else if (levelno == 6) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (5).gameObject.SetActive (true);
		}
		else if (levelno == 7) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (6).gameObject.SetActive (true);
		}
		else if (levelno == 8) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (7).gameObject.SetActive (true);
		}
		else if (levelno == 9) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (8).gameObject.SetActive (true);
		}
		else if (levelno == 10) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (9).gameObject.SetActive (true);
		}
		// The bus stays frozen for these five seconds; only afterwards is the objective reported
		// and the bus released.
		yield return new WaitForSeconds (5f);
		
		buslevelcontroller.ObectiveAcheived ();
		
		obj.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
		// Re-enables only the camera controller component; if StopCamera earlier deactivated the
		// BusCamera object itself, this does not reactivate it.
		BusCamera.GetComponent<EVP.VehicleCameraController>().enabled=true;

		// Only levels 5 and 6 hide the passenger again; level 5 hides child 3 only, so child 4,
		// shown after objective was set, stays active.
		if (levelno == 5) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (3).gameObject.SetActive (false);
		}
		if (levelno == 6) {
			obj.transform.parent.parent.GetChild (1).transform.GetChild (5).gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Drop sequence entry that hides the trigger like StopCamera does and waits 0.2 seconds. It
	/// then forces Time.timeScale back to 1, freezes the bus, shows this trigger's own child 1 and
	/// chains to DropCivilian2.
	/// </summary>
	IEnumerator DropCivilian(GameObject obj)
	{
		gameObject.GetComponent<MeshCollider> ().enabled = false;
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		gameObject.transform.parent.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		// Restores normal speed before the five-second wait in DropCivilian2, which WaitForSeconds
		// measures in scaled time.
		Time.timeScale = 1f;
		obj.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = true;
		gameObject.transform.GetChild(1).gameObject.SetActive (true);

		StartCoroutine (DropCivilian2(obj));

	}
	IEnumerator StopCamera()
	{
		UnityEngine.GameObject.Find ("Car and Jeep Main Camera").GetComponent<EVP.VehicleCameraController> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		buslevelcontroller.ObectiveAcheived ();
	}
	IEnumerator StopCamera2()
	{
		BusCamera.GetComponent<EVP.VehicleCameraController>().enabled=false;
		
		yield return new WaitForSeconds (0.3f);
		buslevelcontroller.ObectiveAcheived ();
		BusCamera.GetComponent<EVP.VehicleCameraController> ().enabled = true;
	}
	void OnTriggerEnter(Collider other)
	{
		print (other.gameObject.name);
		// Only the collider named ve_Bus_SP_collider_base acts; any other object entering is just
		// logged above.
		if (other.gameObject.name == "ve_Bus_SP_collider_base") {
			switch (levelno) {
			// Level 1 reports at once, without hiding the trigger or freezing the bus, so the
			// trigger stays live.
			case 1:
				buslevelcontroller.ObectiveAcheived ();
				break;
			case 2:
				if (BusLevelController.BusTotalObectiveAcheived == 0) {
					StartCoroutine (StopCamera(other.gameObject,2));
				}
				else {
					StartCoroutine (DropCivilian(other.gameObject));
				}
			break;
			case 3:
				if (BusLevelController.BusTotalObectiveAcheived == 0) {
					StartCoroutine (StopCamera(other.gameObject,2));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 1) {
					StartCoroutine (StopCamera(other.gameObject,5));
				}
				else {
					StartCoroutine (DropCivilian(other.gameObject));
				}
			break;
			// Level 4 starts its stops at count 1, so a count of 0, like any count from 3 up,
			// falls to the drop branch.
			case 4:
				if (BusLevelController.BusTotalObectiveAcheived == 1) {
					StartCoroutine (StopCamera(other.gameObject,3));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 2) {
					StartCoroutine (StopCamera(other.gameObject,6));
				}
				else {
					StartCoroutine (DropCivilian(other.gameObject));
				}
			break;
			// Level 5 runs stop, drop, stop, then a final drop with objective set, so
			// DropCivilian2 shows child 4 instead of child 3.
			case 5:
				if (BusLevelController.BusTotalObectiveAcheived == 0) {
					StartCoroutine (StopCamera(other.gameObject,2));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 1) {
					StartCoroutine (DropCivilian(other.gameObject));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 2) {
					StartCoroutine (StopCamera(other.gameObject,5));
				}
				else {
					objective = true;
					StartCoroutine (DropCivilian(other.gameObject));
				}
			break;
			case 6:
				if (BusLevelController.BusTotalObectiveAcheived == 0) {
					StartCoroutine (StopCamera(other.gameObject,2));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 1) {
					StartCoroutine (StopCamera(other.gameObject,5));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 2) {
					StartCoroutine (StopCamera(other.gameObject,8));
				}
				else {
					// Level 6 drops passengers at counts 3 and 4; the second drop completes it.
					StartCoroutine (DropCivilian(other.gameObject));
				}
				break;
			// Level 7 stops at counts 0 to 3 with indices 2, 5, 8 and 11, and drops at 4; any
			// higher count does nothing.
			case 7:
				if (BusLevelController.BusTotalObectiveAcheived == 0) {
					StartCoroutine (StopCamera(other.gameObject,2));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 1) {
					StartCoroutine (StopCamera(other.gameObject,5));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 2) {
					StartCoroutine (StopCamera(other.gameObject,8));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 3) {
					StartCoroutine (StopCamera(other.gameObject,11));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 4) {
					StartCoroutine (DropCivilian(other.gameObject));
				}
				break;
			// Levels 8 and 10 begin at count 1 with index 3, so a count of 0 does nothing; level 8
			// drops at 5 and level 10 at 6.
			case 8:
				if (BusLevelController.BusTotalObectiveAcheived == 1) {
					StartCoroutine (StopCamera(other.gameObject,3));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 2) {
					StartCoroutine (StopCamera(other.gameObject,6));
				}	
				else if (BusLevelController.BusTotalObectiveAcheived == 3) {
					StartCoroutine (StopCamera(other.gameObject,9));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 4) {
					StartCoroutine (StopCamera(other.gameObject,12));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 5) {
					StartCoroutine (DropCivilian(other.gameObject));
				}
				break;
			// Level 9 follows level 7's pattern with one more stop, index 14 at count 4, before
			// dropping at 5.
			case 9:
				if (BusLevelController.BusTotalObectiveAcheived == 0) {
					StartCoroutine (StopCamera(other.gameObject,2));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 1) {
					StartCoroutine (StopCamera(other.gameObject,5));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 2) {
					StartCoroutine (StopCamera(other.gameObject,8));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 3) {
					StartCoroutine (StopCamera(other.gameObject,11));
				}	
				else if (BusLevelController.BusTotalObectiveAcheived == 4) {
					StartCoroutine (StopCamera(other.gameObject,14));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 5) {
					StartCoroutine (DropCivilian(other.gameObject));
				}
				break;
			case 10:
				if (BusLevelController.BusTotalObectiveAcheived == 1) {
					StartCoroutine (StopCamera(other.gameObject,3));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 2) {
					StartCoroutine (StopCamera(other.gameObject,6));
				}	
				else if (BusLevelController.BusTotalObectiveAcheived == 3) {
					StartCoroutine (StopCamera(other.gameObject,9));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 4) {
					StartCoroutine (StopCamera(other.gameObject,12));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 5) {
					StartCoroutine (StopCamera(other.gameObject,15));
				}
				else if (BusLevelController.BusTotalObectiveAcheived == 6) {
					StartCoroutine (DropCivilian(other.gameObject));
				}
				break;
			}
		}
	}
}
