/*
 * Runs a staged level: Start picks the saved level number and activates that level's object. Each
 * call to ObectiveAcheived then advances a shared counter, hides the current child of that object
 * and shows the next one. When the level's last count is reached, it calls
 * gameplaycontroller.LevelComplete. Children are addressed by fixed indices, so each level object
 * must keep its children in the order the switch expects. Start must run before the first
 * objective call, because it resets the counter and sets LevelNo.
 */
using UnityEngine;

public class CarAndJeepLevelController : MonoBehaviour
{
	/// <summary>
	/// One-based level number set in Start; ActiveLevel and ObectiveAcheived subtract 1 to index
	/// CarORJeepLevelsArray.
	/// </summary>
	int LevelNo;
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads; Start
	/// resets it so each run counts from 0.
	/// </summary>
	public static int TotalObectiveAcheived;
	/// <summary>
	/// Element 0 is level 1; the array needs at least LevelNo entries.
	/// </summary>
	public GameObject[] CarORJeepLevelsArray;
	public GamePlayController gameplaycontroller;

	void ActiveLevel()
	{
		CarORJeepLevelsArray[LevelNo-1].SetActive (true);
	}

	void Start ()
	{
		TotalObectiveAcheived = 0;


		// GetInt returns 0 for a key never saved, so a first run stores level 1 before it is read
		// back.
		if (PlayerPrefs.GetInt("CarORJeepLevelNo")==0) {
			PlayerPrefs.SetInt ("CarORJeepLevelNo",1);
		}

		LevelNo = PlayerPrefs.GetInt ("CarORJeepLevelNo");
		ActiveLevel ();



	}
	public void ObectiveAcheived()
	{
		// Incremented before the switch, so the first call sees 1. In level 4, call 1 swaps child
		// 0 for 3, call 2 swaps 3 for 4, and call 3 completes the level.
		TotalObectiveAcheived += 1;
		switch(LevelNo)
		{
		case 1:
			// Level 1 is the only level that reveals child 1 rather than child 3 after the first
			// objective.
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(1).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				gameplaycontroller.LevelComplete();
			}
			break;
		case 2:
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				gameplaycontroller.LevelComplete();
			}
			break;
		case 3:
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				gameplaycontroller.LevelComplete();
			}
			break;
		case 4:
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(4).gameObject.SetActive (true);

			}

			else if(TotalObectiveAcheived == 3)
			{
				gameplaycontroller.LevelComplete();
			}
			break;
		case 5:
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(6).gameObject.SetActive (true);

			}
			
			else if(TotalObectiveAcheived == 3)
			{
				gameplaycontroller.LevelComplete();
			}
			
			break;
		case 6:
			// Longest chain: children 0, 3, 6 and 7 in turn, completing on the fourth objective.
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(6).gameObject.SetActive (true);
				
			}
			else if(TotalObectiveAcheived == 3)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(6).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(7).gameObject.SetActive (true);
			
			}
			
			else if(TotalObectiveAcheived == 4)
			{
				gameplaycontroller.LevelComplete();
			}
			break;

		case 7:
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				gameplaycontroller.LevelComplete();
			}
			break;
		case 8:
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(4).gameObject.SetActive (true);

			}
			
			else if(TotalObectiveAcheived == 3)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(4).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(5).gameObject.SetActive (true);

			}
			
			else
			{
				// This branch has no upper bound, so LevelComplete runs on the fourth objective
				// and again on any later one.
				gameplaycontroller.LevelComplete();
			}
			break;
		case 9:
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(6).gameObject.SetActive (true);
			}		
			else
			{
				// Runs on the third objective and on every later one.
				gameplaycontroller.LevelComplete();
			}

			break;
		case 10:
			if(TotalObectiveAcheived == 1)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(0).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (true);
			}
			else if(TotalObectiveAcheived == 2)
			{
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(3).gameObject.SetActive (false);
				CarORJeepLevelsArray[LevelNo-1].transform.GetChild(6).gameObject.SetActive (true);
				
			}			
			else
			{
				gameplaycontroller.LevelComplete();
			}
			break;

		default:
			// Other level numbers still increment the counter but change nothing in the scene.
			break;
		}
	}
}
