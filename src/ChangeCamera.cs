/*
 * Cycles the current vehicle's camera view on each OnCameraViewChange call and plays a click
 * sound. Each call retargets one VehicleCamera controller to a child transform of the vehicle and
 * toggles that vehicle's dashboard overlay. The saved VehicleNo, read once in Start, selects both
 * the Vehicles entry and the VehicleCamera entry. Most vehicles alternate between two views, while
 * 41 and 42 step through three. view and dashboardViewReached persist between calls, so each press
 * continues from the last one.
 */
using UnityEngine;

public class ChangeCamera : MonoBehaviour {

	public EVP.VehicleCameraController[] VehicleCamera;
	public GameObject car1Dashboard;
	public GameObject JeepDashboard;
	public GameObject BusDashboard;
	public GameObject TruckDashboard;
	public GameObject Truck2Dashboard;
	public GameObject Truck3Dashboard;
	public GameObject[]  Vehicles;


	public AudioClip audio;
	/// <summary>
	/// Holds 1 or 2 for two-view vehicles and 1 to 3 for 41 and 42.
	/// </summary>
	int view;
	/// <summary>
	/// Set once the third view of 41 or 42 has been shown; after that, returning to view 1 also
	/// sets cameraFlag.
	/// </summary>
	bool dashboardViewReached;
	int vehicleNo; 



	// Use this for initialization
	void Start () {
		view = 1;
		dashboardViewReached =false;
		// Read only here, so a VehicleNo saved later has no effect on this component.
		vehicleNo = PlayerPrefs.GetInt("VehicleNo");
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnCameraViewChange()
	{

		// Needs an AudioSource on the main camera; the sound plays even when vehicleNo matches no
		// case.
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (audio);

		switch(vehicleNo)
		{
		case 10:
			VehicleCamera [0].cameraFlag = true;

			// view is advanced before use, so the first press after Start lands on view 2, which is
			// child 3 with the dashboard on.
			if (view == 2) {
				view = 1;
			} else {
				view++;
			}
			if (view == 2) {
				VehicleCamera [0].target = Vehicles [0].transform.GetChild(3).transform;
				car1Dashboard.SetActive (true);
			} else {
				car1Dashboard.SetActive (false);
				VehicleCamera [0].target = Vehicles [0].transform.GetChild(2).transform;
			}
			
			break;
		case 11:
			VehicleCamera [0].cameraFlag = true;
			
			if (view == 2) {
				view = 1;
			} else {
				view++;
			}
			if (view == 2) {
				VehicleCamera [0].target = Vehicles [1].transform.GetChild(3).transform;
				car1Dashboard.SetActive (true);
			} else {
				car1Dashboard.SetActive (false);
				VehicleCamera [0].target = Vehicles [1].transform.GetChild(2).transform;
			}
			
			break;
		case 20:
			VehicleCamera [0].cameraFlag = true;
			
			if (view == 2) {
				view = 1;
			} else {
				view++;
			}
			if (view == 2) {
				VehicleCamera [0].target =  Vehicles [2].transform.GetChild(3).transform;
				JeepDashboard.SetActive (true);
			} else {
				JeepDashboard.SetActive (false);
				VehicleCamera [0].target = Vehicles [2].transform.GetChild(2).transform;
				
			}
			
			break;

		case 21:

			VehicleCamera [0].cameraFlag = true;
			
			if (view == 2) {
				view = 1;
			} else {
				view++;
			}
			if (view == 2) {
				VehicleCamera [0].target = Vehicles [3].transform.GetChild(3).transform;
				JeepDashboard.SetActive (true);
			} else {
				JeepDashboard.SetActive (false);
				VehicleCamera [0].target = Vehicles [3].transform.GetChild(2).transform;
				
			}
			
			break;
		case 30:
			// Cases 10 to 21 share VehicleCamera[0], 30 and 31 use [1], and 40, 41 and 42 use [2],
			// [3] and [4].
			VehicleCamera [1].cameraFlag = true;

			if (view == 2) {
				view = 1;
			} else {
				view++;
			}
			if (view == 2) {
				VehicleCamera [1].target = Vehicles [4].transform.GetChild(3).transform;
				BusDashboard.SetActive (true);
			} else {
				BusDashboard.SetActive (false);
				VehicleCamera [1].target = Vehicles [4].transform.GetChild(2).transform;
			}
			
			break;
		case 31:
			VehicleCamera [1].cameraFlag = true;
			
			if (view == 2) {
				view = 1;
			} else {
				view++;
			}
			if (view == 2) {
				// For this vehicle, and for 41 and 42, the view points sit one level deeper, under
				// child 0.
				VehicleCamera [1].target = Vehicles [5].transform.GetChild(0).transform.GetChild(2).transform;
				BusDashboard.SetActive (true);
			} else {
				BusDashboard.SetActive (false);
				VehicleCamera [1].target = Vehicles [5].transform.GetChild(0).transform.GetChild(0).transform;
			}
			
			break;
		case 40:
			VehicleCamera [2].cameraFlag = true;
			
			if (view == 2) {
				view = 1;
			} else {
				view++;
			}
			if (view == 2) {
				VehicleCamera [2].target = Vehicles [6].transform.GetChild(3).transform;
				TruckDashboard.SetActive (true);
			} else {
				TruckDashboard.SetActive (false);
				VehicleCamera [2].target = Vehicles [6].transform.GetChild(2).transform;
			}
			
			break;
		case 41:
			// Here view is advanced after use. The first press targets child 2, the second child
			// 3, and the third shows child 4 with the dashboard and wraps to 1.
			if(view == 1)
			{
				if(dashboardViewReached)
				{
					VehicleCamera[3].cameraFlag = true;
				}
				VehicleCamera[3].target = Vehicles[7].transform.GetChild(0).transform.GetChild(2).transform;
				Truck2Dashboard.SetActive(false);
			
				view= view + 1;
			}
			else if(view == 2)
			{
				VehicleCamera[3].target = Vehicles[7].transform.GetChild(0).transform.GetChild(3).transform;
				view=view+1;
			}
			else if(view == 3)
			{
				// cameraFlag is set here, never on the middle view, and on view 1 only after this
				// branch has run once.
				VehicleCamera[3].cameraFlag = true;
				dashboardViewReached = true;
				VehicleCamera[3].target =  Vehicles[7].transform.GetChild(0).transform.GetChild(4).transform;
				Truck2Dashboard.SetActive(true);
				view =1;
			}
			break;

		case 42:
			if(view == 1)
			{
				if(dashboardViewReached)
				{
					VehicleCamera[4].cameraFlag = true;
				}
				VehicleCamera[4].target = Vehicles[8].transform.GetChild(0).transform.GetChild(1).transform;
				Truck3Dashboard.SetActive(false);
				
				view= view + 1;
			}
			else if(view == 2)
			{
				VehicleCamera[4].target = Vehicles[8].transform.GetChild(0).transform.GetChild(2).transform;
				view=view+1;
			}
			else if(view == 3)
			{
				VehicleCamera[4].cameraFlag = true;
				dashboardViewReached = true;
				VehicleCamera[4].target =  Vehicles[8].transform.GetChild(0).transform.GetChild(3).transform;
				Truck3Dashboard.SetActive(true);
				view =1;
			}
			break;

		default:
			break;
		}

	}
}
