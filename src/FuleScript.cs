using UnityEngine;

public class FuleScript : MonoBehaviour {

	public GameObject oilImg;
	bool draining;

	// Use this for initialization
	void Start () {
		draining = false;
	}
	
	// Update is called once per frame
	void Update () {

		// Drains only while Refill was last given true, at 0.0001 per frame.
		if (draining) {
			oilImg.transform.localScale -= new Vector3 (0.0001f, 0, 0);
		}
		if (oilImg.transform.localScale .x< 0) {
			PlayerPrefs.SetInt ("rate",0);
			Application.LoadLevel ("LevelFail");
		}
	}

	public void Refill(bool drain)
	{
		draining = drain;
	}
}
