using UnityEngine;

public class rotateVehicle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Turns 1 degree each frame about Y, so speed follows frame rate.
        this.gameObject.transform.Rotate(0, 1, 0);
	}
}
