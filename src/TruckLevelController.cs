using UnityEngine;

/// <summary>
/// Shows one level object out of TruckLevelArray and counts its objectives. Element i of the array
/// belongs to level i+1. The destinations hide their own markers.
/// </summary>
public class TruckLevelController : MonoBehaviour {

	public GameObject[] TruckLevelArray;
	/// <summary>
	/// Static, so every instance shares one count. Start sets it back to zero.
	/// </summary>
	public static int TruckTotalObectiveAcheived;
	public GamePlayController gameplaycontroller;
	private int LevelNo;
	/// <summary>
	/// Objectives of levels 1 to 10, as TruckDestinationCollider and the crane steps count them.
	/// </summary>
	static readonly int[] LevelObjectives = { 2, 3, 4, 5, 5, 5, 6, 5, 5, 6 };

	void Start () {
		TruckTotalObectiveAcheived = 0;
		// GetInt returns 0 when the key is missing, so the first run is stored as level 1.
		if (PlayerPrefs.GetInt ("TruckLevelNo") == 0) {
			PlayerPrefs.SetInt ("TruckLevelNo", 1);
		}
		LevelNo = PlayerPrefs.GetInt ("TruckLevelNo");
		ActiveLevel ();
	}

	void ActiveLevel () {
		TruckLevelArray[LevelNo-1].SetActive(true);
	}

	/// <summary>
	/// Each call counts one objective; the call that reaches the level's total completes it, and
	/// calls past it do nothing.
	/// </summary>
	public void ObectiveAcheived () {
		TruckTotalObectiveAcheived++;
		print (TruckTotalObectiveAcheived);
		if (TruckTotalObectiveAcheived == LevelObjectives[LevelNo-1]) {
			gameplaycontroller.LevelComplete ();
		}
	}
}
