/*
 * Holds a single static counter, shared across scripts with no instance needed.
 */
using UnityEngine;

public class countDown : MonoBehaviour {

	public static int counter;
}
