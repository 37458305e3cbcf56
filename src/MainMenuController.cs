/*
 * Runs the main menu. When ads are not removed, Awake sets up a bottom banner and preloads a
 * selection interstitial, and Start then shows or hides the banner. Escape opens the exit dialog
 * and shows that interstitial; OnYes quits, OnNo closes the dialog, and OnPlay stores mode 0
 * before loading car selection.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public GameObject exitmenu;
   public  GameObject loading ;
	public GameObject removeads;

	void Awake(){

		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 0) {
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
			MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		}

	}

	void Start()
	{
		MoPubAds.showLogs (true);

		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1) {
			MoPubAds.hideBanner ();
		} else {
			MoPubAds.showBanner ();

		}
		print (CashHandlerScript.instance.GetVCash ());
	}

	public void OnPlay()
	{
		loading.SetActive (true);
		PlayerPrefs.SetInt ("mode",0);
		Application.LoadLevel ("Car Selection");

	}

	public void OnMoreApps()
	{
        Application.OpenURL (GameConstants.MORE_APPS_URL);
	}

	public void OnYes()
	{
		Application.Quit ();
	}

	public void OnNo()
	{
		exitmenu.SetActive (false);
	}

	public void ButtonSound(AudioClip audio)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (audio);
	}

	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {

			exitmenu.SetActive (true);

			if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 0) {
				MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
			}
		}
		// Checked each frame so the remove-ads button hides once the pref turns 1.
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1) {
			if (removeads.activeSelf)
				removeads.SetActive (false);
		}
		
	}
}
