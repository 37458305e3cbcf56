using UnityEngine;

/// <summary>
/// Ends a level when its last objective is reached.
/// </summary>
public class GamePlayController : MonoBehaviour {

	/// <summary>
	/// Counts one more success in a row in "rate" (the fail paths set it back to 0), then loads the
	/// level-complete screen.
	/// </summary>
	public void LevelComplete () {
		PlayerPrefs.SetInt ("rate", PlayerPrefs.GetInt ("rate") + 1);
		Application.LoadLevel ("LevelComplete");
	}
}
