/*
 * Runs one destination trigger zone of the truck levels: when a vehicle's child collider enters
 * it, the zone picks a step from the level number saved under "TruckLevelNo" and the static
 * counter TruckLevelController.TruckTotalObectiveAcheived. In levels 1 to 3 a collider named
 * "Base" starts a timed station sequence (OilDepoStation or fuelStation). That sequence freezes or
 * hides the vehicle, plays an animation object, then reports the objective. In levels 4 to 10 a
 * collider named "Collision" parks the truck through setTruck, which reports the objective, and
 * SetAssets then switches the scene between crane and driving controls for vehicles 41 and 42.
 * Order matters: SetAssets reads the counter after setTruck's ObectiveAcheived call, and stopBack1
 * checks back2 one second after setTruck starts it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EVP;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One instance sits on each destination zone mesh. The objective counter it branches on is static
/// on TruckLevelController and is reached through the class name, so every zone in the scene sees
/// the same value.
/// </summary>
public class TruckDestinationCollider : MonoBehaviour {
	/// <summary>
	/// Level number cached in Start and used by OnTriggerEnter. SetAssets re-reads it from
	/// PlayerPrefs on each call instead of trusting this cache.
	/// </summary>
	int levelno;
	/// <summary>
	/// TruckPosition gives the pose the vehicle is snapped to in OilDepoStation.
	/// FuelStationAnimation is the object passed to fuelStation; its child 1's child 0 holds the
	/// exit pose.
	/// </summary>
	public GameObject TruckCamera, TruckPosition, OilDepoAnimation, FuelStationAnimation;
	/// <summary>
	/// Scene reference used to report each finished objective. Every path that completes a step
	/// goes through its ObectiveAcheived method.
	/// </summary>
	public TruckLevelController trucklevelcontroller;
	bool flag;
	/// <summary>
	/// steer, truckControles and cameraButton are the driving UI, and CraneControls is the crane
	/// UI. SetAssets always flips these as a group: crane on with the three driving objects off, or
	/// the reverse. The Truck2 fields are used only for vehicle 41, and the Truck3 fields for
	/// vehicle 42 or for levels 7 and 10.
	/// </summary>
	public GameObject steer, truckControles, Truck2AttachTriggerToActive1, Truck3AttachTriggerToActive1, Truck3AttachTriggerToActive2;
	public GameObject Truck2DetachTriggerToActive1, Truck3DetachTriggerToActive1, Truck3DetachTriggerToActive2;
	public GameObject container1, container2, CraneControls, Controls, cameraButton;
	/// <summary>
	/// Set in OnTriggerEnter from the "Collision" collider's grandparent before setTruck, SetAssets
	/// or stopBack1 use it. It stays null until a "Collision" collider has entered this zone.
	/// </summary>
	public GameObject truck;
	static bool objective;
	/// <summary>
	/// Set true by OnTriggerEnter on the steps that should also freeze the truck parent's child 2.
	/// stopBack1 consumes it and clears it after acting.
	/// </summary>
	bool back2;
	// Use this for initialization
	void Start () {
		// Resets per-instance state each time the zone starts. The static objective is reset by
		// every instance's Start.
		objective = false;
		flag = true;
		back2 = false;
		// Read once here. If the saved level changes later, OnTriggerEnter keeps using this value
		// until the component restarts.
		levelno = PlayerPrefs.GetInt ("TruckLevelNo");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Timed oil depot sequence for the vehicle root obj, taking about 3.5 seconds in total. It is
	/// 0.5 s with the camera controller off, then 3 s of animation with the vehicle frozen and the
	/// Controls UI hidden, then everything is restored and the objective is reported.
	/// </summary>
	IEnumerator OilDepoStation(GameObject obj)
	{
		// Turns off the camera follow script first so the camera does not chase the vehicle while
		// it is teleported and frozen. It is turned back on only at the end of the coroutine.
		TruckCamera.GetComponent<VehicleCameraController> ().enabled = false;
		yield return new WaitForSeconds(0.5f);
        // Disabling the mesh collider stops this zone from raising further trigger events. This
        // happens only after the 0.5 s wait, so the zone still reacts to colliders during that
        // half second.
        gameObject.GetComponent<MeshCollider>().enabled = false;
        gameObject.GetComponent<MeshRenderer> ().enabled = false;
		// Hides the zone parent's child at index 0. The index is positional, so reordering the
		// zone's siblings in the hierarchy changes which object is hidden.
		gameObject.transform.parent.GetChild (0).gameObject.SetActive (false);
		// Snaps the vehicle to the station pose before freezing it. Setting isKinematic afterwards
		// keeps physics from moving it during the animation.
		obj.transform.position = TruckPosition.transform.position;
		obj.transform.rotation = TruckPosition.transform.rotation;
		obj.GetComponent<Rigidbody> ().isKinematic = true;
		Controls.SetActive (false);
		OilDepoAnimation.SetActive (true);
		// The animation object stays active for exactly 3 seconds. The objective is reported only
		// after it is switched off.
		yield return new WaitForSeconds(3.0f);
		OilDepoAnimation.SetActive (false);
		// The objective is reported before the camera, physics and controls are restored. Anything
		// that reacts to ObectiveAcheived therefore still sees the vehicle frozen.
		trucklevelcontroller.ObectiveAcheived();
		TruckCamera.GetComponent<VehicleCameraController> ().enabled = true;
		obj.GetComponent<Rigidbody> ().isKinematic = false;
		Controls.SetActive (true);
	}
	/// <summary>
	/// Timed fuel station sequence. Unlike OilDepoStation, the vehicle obj is deactivated during
	/// the animation and then placed at an exit pose taken from the fuelstation object's hierarchy,
	/// fuelstation child 1 then child 0.
	/// </summary>
	IEnumerator fuelStation(GameObject obj, GameObject fuelstation)
	{
		TruckCamera.GetComponent<VehicleCameraController> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		// The camera controller is only paused for the first 0.5 s here and is already running
		// again while the vehicle is hidden.
		TruckCamera.GetComponent<VehicleCameraController> ().enabled = true;
		gameObject.GetComponent<MeshCollider>().enabled = false;
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		gameObject.transform.parent.GetChild (0).gameObject.SetActive (false);
		// The whole vehicle object is deactivated rather than frozen, so its physics and scripts
		// stop until it is reactivated after being moved.
		obj.SetActive (false);
		Controls.SetActive (false);
		fuelstation.SetActive (true);
		yield return new WaitForSeconds(3.0f);
		fuelstation.SetActive (false);
		Controls.SetActive (true);
		// The pose is read after fuelstation was deactivated. Transforms of inactive objects keep
		// their positions, so this still works, but fuelstation must have at least two children
		// and child 1 at least one.
		obj.transform.position = fuelstation.transform.GetChild(1).transform.GetChild(0).transform.position;
		obj.transform.rotation = fuelstation.transform.GetChild(1).transform.GetChild(0).transform.rotation;
		obj.SetActive (true);
		// Reported last, after the vehicle is active again at the exit pose.
		trucklevelcontroller.ObectiveAcheived();
	}
	/// <summary>
	/// Started by name from setTruck, so renaming this method breaks that call without a compile
	/// error. After one second it freezes the truck parent's child 2, but only when back2 is set
	/// and the saved vehicle is 42.
	/// </summary>
	IEnumerator stopBack1()
	{
		// Requires the truck's parent to have at least two children. This line runs in the same
		// frame setTruck starts the coroutine, before the first yield.
		print ("%%%11%" + truck.transform.parent.GetChild (1).gameObject.name);
		yield return new WaitForSeconds(1f);
		print ("%%%%" + truck.transform.parent.GetChild (1).gameObject.name);
		// back2 is checked only after the one-second wait. OnTriggerEnter sets it in the same
		// frame as setTruck, either just before or just after the call, so either order is seen
		// here as true.
		if (back2 && PlayerPrefs.GetInt ("VehicleNo") == 42) {
			// Needs a third child under the truck's parent. The freeze stays until SetAssets sets
			// isKinematic false on child 2 again, which happens only in the vehicle-42 releases of
			// levels 4 and 5.
			truck.transform.parent.GetChild (2).GetComponent<Rigidbody>().isKinematic = true;
			back2 = false;
		}
	}
	/// <summary>
	/// Parks the truck on the zone's parking pose when park is true. ObectiveAcheived is always
	/// called, even when park is false.
	/// </summary>
	void setTruck(bool park)
	{
		// Disabling this zone's own collider and renderer stops it from triggering again. Later
		// steps of a level rely on other zone instances or on the shared counter.
		gameObject.GetComponent<MeshCollider>().enabled = false;
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		// Hides the zone parent's child 2, while the station coroutines hide child 0. Here child 0
		// is instead read as the parking pose.
		gameObject.transform.parent.GetChild (2).gameObject.SetActive (false);
		if (park) {
			// The truck is snapped to the parent's child 0 pose and then made kinematic. It stays
			// frozen until a SetAssets release branch sets isKinematic false.
			truck.transform.position = gameObject.transform.parent.GetChild (0).transform.position;
			truck.transform.rotation = gameObject.transform.parent.GetChild (0).transform.rotation;
			truck.GetComponent<Rigidbody> ().isKinematic = true;
			print ("%%%%");
			// stopBack1 runs its first print immediately and then waits one second. back2 can
			// therefore still be set by the caller after this method returns.
			StartCoroutine ("stopBack1");
		}
		// Runs whether or not park was true. With park false (level 5, counter 0) the step is
		// counted without moving or freezing the truck.
		trucklevelcontroller.ObectiveAcheived();
	}
	/// <summary>
	/// Applies the scene state that follows a parked step, branching on level and then on the
	/// current counter value. In levels 4, 5, 6, 8 and 9 the per-count blocks are separate ifs, but
	/// the counter does not change inside the method, so at most one block runs. In those levels
	/// any vehicle other than 41 or 42 changes nothing.
	/// </summary>
	public void SetAssets()
	{
		int veh = PlayerPrefs.GetInt ("VehicleNo");
		// Re-read here so the switch uses the saved level even if this instance's cached levelno
		// was read earlier.
		levelno = PlayerPrefs.GetInt ("TruckLevelNo");
		print (veh + " : " +levelno);
		// Levels 4, 6, 8 and 9 share one pattern. Count 1 enters crane mode and shows container1
		// with the detach trigger. Count 2 unfreezes the truck and child 1, returns to driving and
		// shows the attach trigger. Count 3 returns to crane mode with the attach trigger's child
		// 0 shown. Count 4 drives again with both triggers hidden.
		switch (levelno)
		{
		case 4:
			// Reached when OnTriggerEnter at level 4 and counter 0 calls setTruck and then this
			// method. The value tested here is whatever the counter holds after setTruck's
			// ObectiveAcheived call.
			if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
				// Vehicle 42 uses the Truck3 objects and vehicle 41 the Truck2 objects. Apart from
				// that, and a debug print, the two blocks are the same.
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					print ("******");
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			// Releases the truck that setTruck froze, plus the parent's child 1 (and for vehicle 42
			// child 2, which stopBack1 froze), and hands control back to driving.
			if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
				if (veh == 42) {
					print ("**********************");
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (2).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					Truck3AttachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					Truck2AttachTriggerToActive1.SetActive (true);
				}
			}
			// Crane mode again, but instead of enabling the attach trigger itself it enables only
			// that trigger's first child, alongside the detach trigger.
			if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck3AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck2AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			// Last step of the pattern: the truck and the parent's child 1 are unfrozen, driving
			// controls return, both triggers are hidden and container1 is shown again.
			if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
				if (veh == 42) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck3AttachTriggerToActive1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck2AttachTriggerToActive1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
			}
			break;
		case 5:
			// Level 5 follows the same steps one count later. Its first "Collision" entry calls
			// setTruck(false), which only counts an objective. Here count 2 is crane, 3 is the
			// release, 4 is crane again and 5 is driving.
			if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
				if (veh == 42) {
					print ("**********************");
					// Vehicle 42 also unfreezes the parent's child 2 here. That child is the one
					// stopBack1 froze after level 5's count-1 parking, where OnTriggerEnter set
					// back2.
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (2).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					container1.SetActive (false);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (false);
					Truck3AttachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					Truck2AttachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck3AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck2AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 5) {
				if (veh == 42) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck3AttachTriggerToActive1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck2AttachTriggerToActive1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
			}
			break;
		case 6:
			// Level 6 repeats the level 4 sequence. The only differences are that vehicle 42 at
			// count 2 does not touch the parent's child 2, and the order of the cameraButton and
			// CraneControls calls at count 4 for vehicle 41.
			if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
				if (veh == 42) {
					print ("**********************");
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					Truck3AttachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					Truck2AttachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck3AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck2AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
				if (veh == 42) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck3AttachTriggerToActive1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					cameraButton.SetActive (true);
					CraneControls.SetActive (false);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck2AttachTriggerToActive1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
			}
			break;
		case 7:
			// Levels 7 and 10 do not check the vehicle number and use only the Truck3 and
			// container2 objects, with an else-if chain over counts 1 to 5. They handle two
			// containers, each with its own detach and attach trigger.
			if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
				CraneControls.SetActive (true);
				cameraButton.SetActive (false);
				steer.SetActive (false);
				truckControles.SetActive (false);
				container1.SetActive (true);
				Truck3DetachTriggerToActive1.SetActive (true);

			} else if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
					// Stays in crane mode and moves from the first container to the second. It
					// hides container1 and its detach trigger, shows the first attach trigger, and
					// shows container2 with the second detach trigger.
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (false);
				Truck3DetachTriggerToActive1.SetActive (false);
				Truck3AttachTriggerToActive1.SetActive (true);
				container2.SetActive (true);
				Truck3DetachTriggerToActive2.SetActive (true);
			} else if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
					// Returns to driving and unfreezes the truck and the parent's child 1.
					// Truck3DetachTriggerToActive2 is set false twice, and the second call does
					// not change the result.
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container2.SetActive (false);
				Truck3DetachTriggerToActive2.SetActive (false);
				Truck3AttachTriggerToActive2.SetActive (true);
					Truck3DetachTriggerToActive2.SetActive (false);
					// Child 2 is not released here, although level 7's count-3 parking sets back2.
					// A vehicle-42 truck leaves child 2 as stopBack1 left it.
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
			} else if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
					// Crane mode for unloading onto the first attach point, with that trigger's
					// child 0 shown and the first detach trigger reactivated.
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck3AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 5) {
					// Only switches triggers: the first pair is hidden and the second attach
					// trigger's child 0 and detach trigger are shown. The control mode is left as
					// the count-4 branch set it.
					Truck3AttachTriggerToActive1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					Truck3AttachTriggerToActive2.transform.GetChild (0).gameObject.SetActive (true);
					Truck3DetachTriggerToActive2.SetActive (true);
				}
			break;
		case 8:
			// Level 8 is step for step the same as level 4, without the debug prints and without
			// releasing child 2 for vehicle 42.
			if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
				if (veh == 42) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					Truck3AttachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					Truck2AttachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck3AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck2AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
				if (veh == 42) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck3AttachTriggerToActive1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck2AttachTriggerToActive1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
			}
			break;
		case 9:
			// Level 9 is also the level 4 sequence, with vehicle 42 at count 2 releasing only the
			// truck and the parent's child 1.
			if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					container1.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
				if (veh == 42) {
					print ("**********************");
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					Truck3AttachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					container1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					Truck2AttachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
				if (veh == 42) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck3AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck3DetachTriggerToActive1.SetActive (true);
				}
				if (veh == 41) {
					CraneControls.SetActive (true);
					cameraButton.SetActive (false);
					steer.SetActive (false);
					truckControles.SetActive (false);
					Truck2AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
					Truck2DetachTriggerToActive1.SetActive (true);
				}
			}
			if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
				if (veh == 42) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck3AttachTriggerToActive1.SetActive (false);
					Truck3DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
				if (veh == 41) {
					truck.GetComponent<Rigidbody> ().isKinematic = false;
					truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
					CraneControls.SetActive (false);
					cameraButton.SetActive (true);
					steer.SetActive (true);
					truckControles.SetActive (true);
					Truck2AttachTriggerToActive1.SetActive (false);
					Truck2DetachTriggerToActive1.SetActive (false);
					container1.SetActive (true);
				}
			}
			break;
		case 10:
			// Same sequence as level 7, except the count-3 branch.
			if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
				CraneControls.SetActive (true);
				cameraButton.SetActive (false);
				steer.SetActive (false);
				truckControles.SetActive (false);
				container1.SetActive (true);
				Truck3DetachTriggerToActive1.SetActive (true);
			} else if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
				CraneControls.SetActive (true);
				cameraButton.SetActive (false);
				steer.SetActive (false);
				truckControles.SetActive (false);
				container1.SetActive (false);
				Truck3DetachTriggerToActive1.SetActive (false);
				Truck3AttachTriggerToActive1.SetActive (true);
				container2.SetActive (true);
				Truck3DetachTriggerToActive2.SetActive (true);
			} else if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
				CraneControls.SetActive (false);
				cameraButton.SetActive (true);
				steer.SetActive (true);
				truckControles.SetActive (true);
				// Unlike level 7, this hides container2's parent object, not container2 itself, so
				// any siblings of container2 under that parent are hidden too.
				container2.transform.parent.gameObject.SetActive (false);
				Truck3DetachTriggerToActive2.SetActive (false);
				Truck3AttachTriggerToActive2.SetActive (true);
				Truck3DetachTriggerToActive2.SetActive (false);
				truck.GetComponent<Rigidbody> ().isKinematic = false;
				truck.transform.parent.GetChild (1).GetComponent<Rigidbody> ().isKinematic = false;
			} else if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
				CraneControls.SetActive (true);
				cameraButton.SetActive (false);
				steer.SetActive (false);
				truckControles.SetActive (false);
				Truck3AttachTriggerToActive1.transform.GetChild (0).gameObject.SetActive (true);
				Truck3DetachTriggerToActive1.SetActive (true);
			} else if (TruckLevelController.TruckTotalObectiveAcheived == 5) {
				Truck3AttachTriggerToActive1.SetActive (false);
				Truck3DetachTriggerToActive1.SetActive (false);
				Truck3AttachTriggerToActive2.transform.GetChild (0).gameObject.SetActive (true);
				Truck3DetachTriggerToActive2.SetActive (true);
			}
			break;
		// Levels 1 to 3 and any unknown level change nothing here.
		default:
			break;
		}
	}
	/// <summary>
	/// Dispatches on the entering collider's object name and expects the vehicle root two levels
	/// above it (parent of parent). Station steps use "Base" and parking steps use "Collision". Any
	/// other name is ignored.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		// Only levels 1 to 3 react to "Base". Other levels fall to default and do nothing.
		if (other.gameObject.name == "Base") {
			switch (levelno) {
			case 1:
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					// Counter 0 in levels 1 to 3 is the oil depot. Counters 1 up to the level
					// number (1 in level 1, 1 to 2 in level 2, 1 to 3 in level 3) are fuel stops
					// through the same FuelStationAnimation object.
					StartCoroutine (OilDepoStation (other.gameObject.transform.parent.parent.gameObject));
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
					StartCoroutine (fuelStation (other.gameObject.transform.parent.parent.gameObject, FuelStationAnimation));
				}
				break;
			case 2:
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					StartCoroutine (OilDepoStation (other.gameObject.transform.parent.parent.gameObject));
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
					StartCoroutine (fuelStation (other.gameObject.transform.parent.parent.gameObject, FuelStationAnimation));
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
					StartCoroutine (fuelStation (other.gameObject.transform.parent.parent.gameObject, FuelStationAnimation));
				}
				break;
			case 3:
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					StartCoroutine (OilDepoStation (other.gameObject.transform.parent.parent.gameObject));
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
					StartCoroutine (fuelStation (other.gameObject.transform.parent.parent.gameObject, FuelStationAnimation));
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
					StartCoroutine (fuelStation (other.gameObject.transform.parent.parent.gameObject, FuelStationAnimation));
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
					StartCoroutine (fuelStation (other.gameObject.transform.parent.parent.gameObject, FuelStationAnimation));
				}
				break;
			default:
				break;
			}
		} else if (other.gameObject.name == "Collision") {
			// Stored in the field because setTruck, stopBack1 and SetAssets all work on it.
			// Assigned before the level check, so levels 1 to 3 also overwrite it even though no
			// case below runs for them.
			truck = other.gameObject.transform.parent.parent.gameObject;
			// Zeroes the vehicle's acceleration values as it enters, before any parking.
			truck.GetComponent<VehicleControl> ().accel = 0f;
			truck.GetComponent<VehicleControl> ().accelFwd = 0f;

			// The usual step is setTruck and then SetAssets. setTruck reports the objective first,
			// and SetAssets branches on the counter as left by that report.
			switch (levelno) {
			case 4:
				// Level 4 parks at counters 0 and 2 and only reports at counter 4. back2 is set
				// right after setTruck, which is still in time for stopBack1's delayed check.
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					setTruck (true);
					back2 = true;
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
						setTruck (true);
						SetAssets ();
				}else if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
					// Final delivery: the objective is reported without parking, freezing or
					// running SetAssets.
					trucklevelcontroller.ObectiveAcheived ();
				}
				break;
			case 5:
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					// The first level 5 entry is only counted: park is false, so the truck keeps
					// moving and SetAssets is not called.
					setTruck (false);
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 1) {
					setTruck (true);
					back2 = true;
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
					setTruck (true);
					SetAssets ();
				}
				break;
			case 6:
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
					trucklevelcontroller.ObectiveAcheived ();
				}
				break;
			case 7:
				// Level 7 parks at counters 0 and 3. At counter 5 it turns on the crane UI and
				// container1 directly and parks without calling SetAssets.
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
					// Here back2 is set before setTruck, unlike levels 4 and 5. Both orders are in
					// place before stopBack1's one-second check.
					back2 = true;
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 5) {
					// These two objects are turned on before setTruck hides this zone, and the
					// rest of the crane-mode UI is not switched.
					CraneControls.SetActive (true);
					container1.SetActive (true);
					setTruck (true);
				}
				break;
			case 8:
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
					trucklevelcontroller.ObectiveAcheived ();
				}
				break;
			case 9:
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 2) {
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 4) {
					trucklevelcontroller.ObectiveAcheived ();
				}
				break;
			case 10:
				// Level 10 parks at counters 0 and 3 with the same back2 handling as level 7. It
				// differs at counter 5, where it only reports the objective.
				if (TruckLevelController.TruckTotalObectiveAcheived == 0) {
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 3) {
					back2 = true;
					setTruck (true);
					SetAssets ();
				} else if (TruckLevelController.TruckTotalObectiveAcheived == 5) {
					// Reports without parking, so the truck is not frozen and no SetAssets branch
					// runs from this entry.
					trucklevelcontroller.ObectiveAcheived ();
				}
				break;
			}
		}
	}

}
