/*
 * Draws a yellow editor wire sphere sized to this object's WheelCollider radius.
 */
using UnityEngine;

public class ITSWheelSize : MonoBehaviour
{
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, transform.GetComponent<WheelCollider>().radius);
    }
}
