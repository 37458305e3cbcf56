using UnityEngine;

public class refuleBus : MonoBehaviour 
{
    private bool playRefuleBar;
    private GameObject vehical;

    public GameObject refuleBar;
    public BusLevelController buscontroller;
    public GameObject refillBar;
    public GameObject controles;
    /// <summary>
    /// Use to initialize reraferences.
    /// </summary>
    void Start() 
    {
        vehical = null;
        playRefuleBar = false;
    }

    /// <summary>
    /// Update is called once per frame.
    /// </summary>
    void Update () 
    {
        if (playRefuleBar == true) 
        {
            refuleBar.SetActive (true);
            // From zero, the bar reaches 1.0 after 34 frames (34 × 0.03 = 1.02).
            refuleBar.transform.localScale += new Vector3 (0.03f, 0, 0);

            if (refuleBar.transform.localScale.x >= 1.0f) {
                playRefuleBar = false;
                refuleBar.SetActive (false);
                // Reset to zero so the bar starts empty if it runs again.
                refuleBar.transform.localScale = new Vector3 (0, 0, 0);


                refillBar.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
                controles.SetActive (true);	
                // vehical is set on trigger before the bar starts, so it is non-null here; this
                // unfreezes the bus.
                vehical.transform.parent.parent.GetComponent<Rigidbody> ().isKinematic = false;

                buscontroller.ObectiveAcheived();
            }
        }
    }

    /// <summary>
    /// Method called when collideri is triggered
    /// </summary>
    /// <param name="other">reference of collide gameobject</param>
    void OnTriggerEnter(Collider other)
    {
        // Print collied gameobject
        print (other.gameObject.name);

        // Check if collieded gameobject is player's vehcile or not
        if (other.gameObject.name == "ve_Bus_SP_collider_base") 
        {
            controles.SetActive (false);
            // Disabling the collider stops the trigger from firing again.
            gameObject.GetComponent<MeshCollider> ().enabled = false;
            gameObject.GetComponent<MeshRenderer> ().enabled = false;
            gameObject.transform.parent.GetChild (0).gameObject.SetActive (false);

            vehical = other.gameObject;
            // A kinematic body holds the bus still while the bar fills.
            vehical.transform.parent.parent.GetComponent <Rigidbody> ().isKinematic = true;
            playRefuleBar = true;
        }
    }
}
