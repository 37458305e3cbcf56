/*
 * Runs the bus mode's objective sequence. Start reads the saved level number, defaulting it to 1,
 * turns on that level's root object and resets a shared counter. Each later call to
 * ObectiveAcheived advances the counter, and for the current level the counter picks which child
 * of the level root is hidden and which is shown next, so one marker is visible at a time. The
 * last count hands off to GamePlayController.LevelComplete. Start must run before any objective is
 * reported, since it resets the counter and sets LevelNo.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusLevelController : MonoBehaviour {
	
	/// <summary>
	/// One root object per level, indexed by level number minus one, so level 1 is element 0. Each
	/// root's children are the markers that ObectiveAcheived switches on and off, and child 1 is
	/// the one hidden at the first count in every level.
	/// </summary>
	public GameObject[] BusLevelArray;
	/// <summary>
	/// Static, so it is one counter for the whole program and other classes can read it; Start sets
	/// it back to 0 for each run of a level. It keeps rising past a level's final count, and such
	/// counts match no branch below.
	/// </summary>
	public static int BusTotalObectiveAcheived;
	public GamePlayController gameplaycontroller;
	/// <summary>
	/// Level number from 1 up, read once in Start; it picks both the root in BusLevelArray and the
	/// case in ObectiveAcheived.
	/// </summary>
	private int LevelNo;
	
	void Start () {
		BusTotalObectiveAcheived = 0;
		// PlayerPrefs.GetInt returns 0 when the key has never been saved, so a first run stores
		// and uses level 1.
		if (PlayerPrefs.GetInt ("BusLevelNo") == 0) {
			PlayerPrefs.SetInt ("BusLevelNo", 1);
		} 
		LevelNo = PlayerPrefs.GetInt ("BusLevelNo");
		ActiveLevel ();
		
		
	}
	
	
	void Update () {
	}
	void ActiveLevel () {
		// Only the current level's root is turned on here, and the others keep whatever active
		// state the scene gives them. LevelNo must be from 1 to BusLevelArray.Length, or the index
		// is out of range.
		BusLevelArray[LevelNo-1].SetActive(true); 
		
	}
	/// <summary>
	/// Counts one objective and updates the current level's markers. The count needed to finish
	/// grows with the level: 2 for levels 1 and 2, 3 for level 3, 4 for levels 4 and 5, 5 for
	/// levels 6 and 7, 6 for levels 8 and 9, and 7 for level 10. A LevelNo outside 1 to 10 only
	/// increments the counter.
	/// </summary>
	public void ObectiveAcheived () {
		BusTotalObectiveAcheived++;
		print (BusTotalObectiveAcheived);
		switch (LevelNo) 
		{
		// Level 1: count 1 hides child 1 and shows child 2, and count 2 completes the level.
		case 1 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (2).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				gameplaycontroller.LevelComplete ();
			}
			break;
			
		case 2 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				gameplaycontroller.LevelComplete ();
			}
			break;
			
		// The second if is separate from the first, but the counter has one value per call, so at
		// most one branch runs: count 1 swaps child 1 for 4, count 2 swaps 4 for 7, count 3
		// completes.
		case 3 : 
			print ("%%");
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (true);
			} 
			if (BusTotalObectiveAcheived == 2) {
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 3) {
				gameplaycontroller.LevelComplete ();
			} 
			break;
			
		// Each step hides the child shown by the step before, so the chain here is 1 to 2 to 5 to
		// 8, with count 4 completing. Changing a child index means changing both the show at one
		// count and the hide at the next.
		case 4 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (2).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				BusLevelArray [LevelNo - 1].transform.GetChild (2).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (5).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 3) {
				BusLevelArray [LevelNo - 1].transform.GetChild (5).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (8).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 4) {
				gameplaycontroller.LevelComplete ();
			}
			break;
			
		case 5 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 3) {
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (8).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 4) {
				gameplaycontroller.LevelComplete ();
			}
			break;
			
		// Level 6 follows 1, 4, 7, 10 and then 11 rather than 13; the fifth count completes.
		case 6 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 3) {
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (10).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 4) {
				BusLevelArray [LevelNo - 1].transform.GetChild (10).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (11).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 5) {
				gameplaycontroller.LevelComplete ();
			}
			break;
			
		case 7 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 3) {
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (10).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 4) {
				BusLevelArray [LevelNo - 1].transform.GetChild (10).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (13).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 5) {
				gameplaycontroller.LevelComplete ();
			}
			break;
			
		case 8 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (2).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				BusLevelArray [LevelNo - 1].transform.GetChild (2).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (5).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 3) {
				BusLevelArray [LevelNo - 1].transform.GetChild (5).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (8).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 4) {
				BusLevelArray [LevelNo - 1].transform.GetChild (8).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (11).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 5) {
				BusLevelArray [LevelNo - 1].transform.GetChild (11).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (14).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 6) {
				gameplaycontroller.LevelComplete ();
			}
			break;
			
		// Level 9 moves in steps of three, 1 to 4 to 7 to 10 to 13 to 16, and completes at count
		// 6.
		case 9 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				BusLevelArray [LevelNo - 1].transform.GetChild (4).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 3) {
				BusLevelArray [LevelNo - 1].transform.GetChild (7).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (10).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 4) {
				BusLevelArray [LevelNo - 1].transform.GetChild (10).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (13).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 5) {
				BusLevelArray [LevelNo - 1].transform.GetChild (13).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (16).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 6) {
				gameplaycontroller.LevelComplete ();
			}
			break;
			
		// Level 10 has the longest chain, 1, 2, 5, 8, 11, 14, 17: six swaps before the seventh
		// count calls LevelComplete.
		case 10 : 
			if (BusTotalObectiveAcheived == 1) {
				BusLevelArray [LevelNo - 1].transform.GetChild (1).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (2).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 2) {
				BusLevelArray [LevelNo - 1].transform.GetChild (2).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (5).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 3) {
				BusLevelArray [LevelNo - 1].transform.GetChild (5).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (8).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 4) {
				BusLevelArray [LevelNo - 1].transform.GetChild (8).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (11).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 5) {
				BusLevelArray [LevelNo - 1].transform.GetChild (11).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (14).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 6) {
				BusLevelArray [LevelNo - 1].transform.GetChild (14).gameObject.SetActive (false);
				BusLevelArray [LevelNo - 1].transform.GetChild (17).gameObject.SetActive (true);
			} else if (BusTotalObectiveAcheived == 7) {
				gameplaycontroller.LevelComplete ();
			}
			break;
		}
	}
}
