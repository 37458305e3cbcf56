/*
 * Shows the price and lock markers when the vehicle saved under VehicleNo still has unlock flag 0.
 * Five vehicle numbers each map to their own PlayerPrefs key; other numbers or a nonzero flag
 * leave both markers as they are, since nothing here deactivates them.
 */
using UnityEngine;

public class LockedVehicleScript : MonoBehaviour {

	public GameObject locked;
	public GameObject price;
	void Start () {
	
	}
	
	public void VehicleUnlocked(){
		int vehicleNo;
		int unlocked;
		
		vehicleNo = PlayerPrefs.GetInt ("VehicleNo");
		print (gameObject.name);
		
		// For example, VehicleNo 21 with no UnlockedJ2 key saved reads 0 and shows both markers.
		if(vehicleNo == 11)
		{
			
			unlocked = PlayerPrefs.GetInt("UnlockedC2",0);		// default value = 0 i.e locked by default
			if(unlocked == 0)
			{
				price.SetActive(true);
				locked.SetActive(true);
			}
		}
		
		else if(vehicleNo == 21)
		{
			
			unlocked = PlayerPrefs.GetInt("UnlockedJ2",0);
			if(unlocked == 0)
			{
				price.SetActive(true);
				locked.SetActive(true);
			}
		}
		else if(vehicleNo == 31)
		{
			
			unlocked = PlayerPrefs.GetInt("UnlockedB2",0);
			if(unlocked == 0)
			{
				price.SetActive(true);
				locked.SetActive(true);
			}
		}
		else if(vehicleNo == 41)
		{
			
			unlocked = PlayerPrefs.GetInt("UnlockedT2",0);
			if(unlocked == 0)
			{
				price.SetActive(true);
				locked.SetActive(true);
			}
		}
		else if(vehicleNo == 42)
		{
			
			unlocked = PlayerPrefs.GetInt("UnlockedT3",0);
			if(unlocked == 0)
			{
				price.SetActive(true);
				locked.SetActive(true);
			}
		}
		
	}
}
