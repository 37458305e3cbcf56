// Stand-in for the vehicle physics package EVP: only the camera and vehicle controller fields the
// game's scripts set. No driving is simulated.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public bool cameraFlag;
		public Transform target;
	}

	public class VehicleController : MonoBehaviour
	{
		public float throttleInput;
	}
}
