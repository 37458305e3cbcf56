using UnityEngine;

public class rotateScript : MonoBehaviour {


    // Use this for initialization
    void Start () 
    {

    }
    
    // Update is called once per frame
    void Update ()
    {
        // Spins 5 degrees each frame in the negative Y direction.
        gameObject.transform.Rotate(new Vector3(0,-5,0));
    }
}
