using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// With no rewarded video loaded, asking for a refill sends the player to the fail screen.
/// </summary>
public class rewardedVideoscript : MonoBehaviour {


	public Text HealthText;
	bool rewardedVideoLoaded;
	public GameObject rewardedVideoDialog;
	public GameObject carSteer;


	bool steerHidden;
	// Use this for initialization
	void Start () 
	{
		rewardedVideoLoaded = false;
		steerHidden = false;

		HealthController.HealthCount = 20;

		PlayerPrefs.SetInt("stop",0);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void OnRewardedVideo()
	{
		if (rewardedVideoLoaded == true)
		{
			rewardedVideoDialog.SetActive(true);
			rewardedVideoLoaded = false;
			// steerHidden records that steering was hidden here, so OnButton restores only what
			// this method turned off.
			if (carSteer.activeInHierarchy) {
				carSteer.SetActive (false);
				steerHidden = true;
			}
		}
		else
		{
			
			PlayerPrefs.SetInt ("rate",0);
			Application.LoadLevel ("LevelFail");
		}
	}

	public void RewardedVideoLoad(string adUnit)
	{
		rewardedVideoLoaded = true;
	}



	void Awake()
	{
		MoPubAds.initializeRewardVideo(MoPubAds._HeyZappVideoRewardId);
		MoPubAds.requestRewardVideo(MoPubAds._HeyZappVideoRewardId);
	}


	public void RewardedVideoCompleted()
	{
		rewardedVideoDialog.SetActive(false);
		HealthController.HealthCount = 20;
		// "00" pads to two digits: 20 shows as "20", 5 as "05".
		HealthText.text = HealthController.HealthCount.ToString("00");
		countDown.counter = 5;
		rewardedVideoLoaded = false;
	}

	public void OnButton()
	{
		rewardedVideoDialog.SetActive(false);
		// Health and the countdown are refilled by RewardedVideoCompleted, once the video is watched.
		MoPubAds.showRewardVideo(MoPubAds._HeyZappVideoRewardId);
		if (steerHidden) {
			steerHidden = false;
			carSteer.SetActive (true);
		}

	}

	public void fail()
	{
	}


	public void failtoload()
	{
	}
}
