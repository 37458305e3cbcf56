/*
 * When a collision's collider tag equals objectTag, enables one object and disables another;
 * either may be left unassigned.
 */
using UnityEngine;

public class CollisionOnEnterByTag : MonoBehaviour 
{
	public GameObject objectToEnable;
	public GameObject objectToDisable;
	public string objectTag = string.Empty;

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.tag == objectTag)
		{
			if(objectToEnable)
			{
				objectToEnable.SetActive(true);
			}
			if(objectToDisable)
			{
				objectToDisable.SetActive(false);
			}
		}
	}

}
