/*
 * Holds one static count that scripts share without needing an instance.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {

	public static int HealthCount;
}
