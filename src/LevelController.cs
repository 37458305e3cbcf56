/*
 * Drives the level-end screen. On load it preloads an interstitial and shows it unless ads were
 * removed, may raise the rating prompt, and fills the cash dialog, crediting 500 when flag is set.
 * Each button handler plays the click clip first. The handlers then advance the stored level
 * counter for the current vehicle group and return to level selection, or reload gameplay, go
 * home, open feedback mail, or open the rating link.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{

	public GameObject loading;
	public GameObject rate;
	public GameObject removeads;
	int vehicleNo;
	public AudioClip audio;
	public bool flag ;
	public Text[] DialogText ;

	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);

	}
	void Start()
	{
		// A stored "rate" of 2 raises the rating panel unless Onreview has already stored "review"
		// as 1. The flag is then reset to 0, so the prompt doesn't come back on the next load.
		if (PlayerPrefs.GetInt ("rate") == 2) {

			if (PlayerPrefs.GetInt ("review") != 1) {
				rate.SetActive (true);
			}

			if (rate != null)
				PlayerPrefs.SetInt ("rate",0);
		}


		vehicleNo = PlayerPrefs.GetInt ("VehicleNo");

		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 0) {
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			MoPubAds.showBanner ();
		} else {
			MoPubAds.hideBanner ();
		}

		if (flag)
		{
			// Slot 0 shows cash before the award, slot 1 the award, and slot 2 cash after; for
			// example, 1200 shows as 1200, 500, 1700. The credit happens in Start, so it is given
			// once per scene load.
			DialogText[0].text = CashHandlerScript.instance.GetVCash().ToString();
			DialogText[1].text = "500";
			CashHandlerScript.instance.SetVCash(CashHandlerScript.instance.GetVCash()+500);
			DialogText[2].text = CashHandlerScript.instance.GetVCash().ToString();

		}
		else
		{
			DialogText[0].text = CashHandlerScript.instance.GetVCash().ToString();
			DialogText[1].text = "0";
			DialogText[2].text = CashHandlerScript.instance.GetVCash().ToString();
		}

	}

	void Update()
	{
		// Polled every frame so the remove-ads button disappears as soon as the pref turns 1, even
		// in the middle of the scene.
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1) {
			if (removeads.activeSelf)
				removeads.SetActive (false);
		}

	}

	public void OnNext()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot (audio);
		loading.SetActive (true);

		// Vehicles below 22 advance CarORJeepLevelNo, 22 to 31 advance BusLevelNo, and 32 to 42
		// advance TruckLevelNo. The last level (TotalLevels), or 0 when unset, wraps to 1. Vehicle 43
		// and above changes nothing.
		if (vehicleNo < 12) {
			// Example: a stored level of 3 becomes 4, while a level equal to TotalLevels becomes
			// 1.
			if (PlayerPrefs.GetInt ("CarORJeepLevelNo") == 0 || PlayerPrefs.GetInt ("CarORJeepLevelNo") == GameConfigurations.TotalLevels) {
				PlayerPrefs.SetInt ("CarORJeepLevelNo", 1);
			} else {
				PlayerPrefs.SetInt ("CarORJeepLevelNo", PlayerPrefs.GetInt ("CarORJeepLevelNo") + 1);
			}

		} else if (vehicleNo < 22) {
			if (PlayerPrefs.GetInt("CarORJeepLevelNo") == 0 || PlayerPrefs.GetInt("CarORJeepLevelNo") == GameConfigurations.TotalLevels){
				PlayerPrefs.SetInt ("CarORJeepLevelNo", 1);
			}else{
				PlayerPrefs.SetInt ("CarORJeepLevelNo",PlayerPrefs.GetInt ("CarORJeepLevelNo") + 1);
			}

		} else if (vehicleNo < 32) {
			if (PlayerPrefs.GetInt ("BusLevelNo") == 0 || PlayerPrefs.GetInt ("BusLevelNo") == GameConfigurations.TotalLevels) {
				PlayerPrefs.SetInt ("BusLevelNo", 1);
			} else {
				PlayerPrefs.SetInt ("BusLevelNo", PlayerPrefs.GetInt ("BusLevelNo") + 1);
			}

		} else if (vehicleNo < 43) {
			if (PlayerPrefs.GetInt("TruckLevelNo") == 0 || PlayerPrefs.GetInt("TruckLevelNo") == GameConfigurations.TotalLevels){
				PlayerPrefs.SetInt ("TruckLevelNo", 1);
			}else{
				PlayerPrefs.SetInt ("TruckLevelNo",PlayerPrefs.GetInt ("TruckLevelNo") + 1);
			}
		}

		Application.LoadLevel ("LevelSelection");
	}

	public void OnRestart()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot (audio);
		loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}

	public void OnHome()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot (audio);
		loading.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}

	public void ButtonSound(AudioClip audio)
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (audio);
	}

	public void OnFeedback()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot (audio);
		// The subject text is escaped so spaces and symbols survive inside the mailto link.
		Application.OpenURL ("mailto:" + GameConstants.EMAIL_ID + "?subject=" + System.Uri.EscapeDataString (GameConstants.EMAIL_SUBJECT + " " + GameConstants.EMAIL_VERSION));
	}


	public void Onreview()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot (audio);
		// Storing 1 keeps Start from raising the rating panel on later loads.
		PlayerPrefs.SetInt ("review", 1);
		AGameUtils.rateUsLink ();
	}

	public void OnNo()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (audio);
	   rate.SetActive (false);

	}
}
