// Stand-in for another vehicle controller package's VehicleControl: only the throttle fields the
// trucks' scripts set. No driving is simulated.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float accel;
	public float accelFwd;
}
