/*
 * Sends the character's NavMeshAgent toward a target picked in Start from the saved VehicleNo, and
 * reissues the target every frame so the agent follows it if it moves.
 */
using UnityEngine;

public class CharacterNavigation : MonoBehaviour {
	 public NavMeshAgent navMeshAgent;
	public Transform[] destinationVehicels;
	public Transform destination;
	/// <summary>
	/// When false, or when VehicleNo matches no case, destination keeps whatever was assigned in
	/// the Inspector.
	/// </summary>
	public bool pass = true;
	// Use this for initialization
	void Start () 
	{
		navMeshAgent = GetComponent<NavMeshAgent>();
		GetComponent<Animator> (). SetFloat ("speed", 1);
		if (pass) 
		{
			int vehicleNo= PlayerPrefs.GetInt("VehicleNo");
			switch(vehicleNo)
			{
			case 10:
				destination = destinationVehicels[0];
				break;
			case 11:
				destination = destinationVehicels[1];
				break;
				
			case 20:
				destination = destinationVehicels[2];
				break;
			case 21:
				destination = destinationVehicels[3];
				break;	
				
			case 30:
				destination = destinationVehicels[4];
				break;

			case 31:
				// Here the goal is the entry's first child, not the entry itself.
				destination = destinationVehicels[5].transform.GetChild(0).transform;
				break;

			default:
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(navMeshAgent){
			navMeshAgent.SetDestination(destination.position);

		}
	}
}
