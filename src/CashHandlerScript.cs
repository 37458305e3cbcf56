using UnityEngine;

/// <summary>
/// Keeps the player's virtual cash in PlayerPrefs, so it lasts across scenes and runs.
/// </summary>
public class CashHandlerScript : MonoBehaviour {

	private static CashHandlerScript _instance;

	/// <summary>
	/// Lazy singleton, written as GameManager.instance is.
	/// </summary>
	public static CashHandlerScript instance {
		get {
			if (_instance == null) {
				_instance = (CashHandlerScript) FindObjectOfType (typeof(CashHandlerScript));
				if (_instance == null) {
					GameObject go = new GameObject ("_cashhandler");
					DontDestroyOnLoad (go);
					_instance = go.AddComponent<CashHandlerScript> ();
				}
			}
			return _instance;
		}
	}

	public int GetVCash () {
		return PlayerPrefs.GetInt ("VCash");
	}

	/// <summary>
	/// Saved at once, so the cash survives the app being killed.
	/// </summary>
	public void SetVCash (int cash) {
		PlayerPrefs.SetInt ("VCash", cash);
		PlayerPrefs.Save ();
	}
}
