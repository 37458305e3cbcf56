using UnityEngine;

public class ChangeCameraScript : MonoBehaviour {

	public GameObject[] Cameras;
	int no;
	public GameObject[] Arows;

	// Use this for initialization
	void Start () {
		no = 1;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Rotates through three cameras and their arrows; each step turns on the next and turns off
	/// only the one before it, so all must start in step with no = 1.
	/// </summary>
	public void OnClick(AudioClip audio)
	{
		GameObject.Find("GPSound").GetComponent<AudioSource>().PlayOneShot(audio);
		if(no == 3)
		{
			no =1;
		}
		else
		{
			no++;
		}
		if(no == 1)
		{
			Arows[2].SetActive (false);
			Arows[0].SetActive (true);
			Cameras[0].SetActive (true);
			Cameras[2].SetActive(false);

		}
		else if(no == 2)
		{
			Arows[1].SetActive (true);
			Arows[0].SetActive (false);
			Cameras[1].SetActive(true);
			Cameras[0].SetActive(false);
		
		}
		else if(no == 3)
		{
			Arows[1].SetActive (false);
			Arows[2].SetActive (true);
			Cameras[2].SetActive(true);
			Cameras[1].SetActive(false);
		}




	}

}
