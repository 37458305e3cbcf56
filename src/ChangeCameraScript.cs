using UnityEngine;

public class ChangeCameraScript : MonoBehaviour {

	public GameObject[] Cameras;
	int view;
	public GameObject[] Arows;

	// Use this for initialization
	void Start () {
		view = 1;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Rotates through three cameras and their arrows; each step turns on the next and turns off
	/// only the one before it, so all must start in step with view = 1.
	/// </summary>
	public void OnClick(AudioClip audio)
	{
		GameObject.Find("GPSound").GetComponent<AudioSource>().PlayOneShot(audio);
		if(view == 3)
		{
			view =1;
		}
		else
		{
			view++;
		}
		if(view == 1)
		{
			Arows[2].SetActive (false);
			Arows[0].SetActive (true);
			Cameras[0].SetActive (true);
			Cameras[2].SetActive(false);

		}
		else if(view == 2)
		{
			Arows[1].SetActive (true);
			Arows[0].SetActive (false);
			Cameras[1].SetActive(true);
			Cameras[0].SetActive(false);
		
		}
		else if(view == 3)
		{
			Arows[1].SetActive (false);
			Arows[2].SetActive (true);
			Cameras[2].SetActive(true);
			Cameras[1].SetActive(false);
		}




	}

}
