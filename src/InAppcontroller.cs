/*
 * Shows the store panel with the game paused and restores play on close; Purchased refreshes the
 * cash label from CashHandlerScript.instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppcontroller : MonoBehaviour {

	public GameObject store;
	public Text cashtext;
	public GameObject carSteer;
	/// <summary>
	/// Set only when EnableStoreDialog hid the steering, so closing the store re-shows it only in
	/// that case.
	/// </summary>
	bool steerHidden;

	void Start () {
		steerHidden = false;
	}
	
	void Update () {
	
	}

	public void EnableStoreDialog(){
		if(carSteer.activeInHierarchy){
			carSteer.SetActive(false);
			steerHidden = true;
		}
		store.SetActive (true);
		Time.timeScale = 0;
	}
	public void DisableStoreDialog(){
		store.SetActive (false);
		if(steerHidden){
			steerHidden = false;
			carSteer.SetActive(true);
		}
		Time.timeScale = 1;
	}

	public void Purchased(){
		print ("#$#$#$#$#$#$#$#$#$#$#$#$");
		cashtext.text = CashHandlerScript.instance.GetVCash().ToString();
		print ("#$#$#$#$#$#$#$#$#$#$#$#$" + cashtext.text);
	}
	}
