/*
 * Loads the LevelFail scene once all four wheels have been off the ground for 40 consecutive
 * frames.
 */
using UnityEngine;

public class CheckwheelsHitting : MonoBehaviour
{


	public WheelCollider WFL;
	public WheelCollider WFR;
	public WheelCollider WBL;
	public WheelCollider WBR;
	float airborneFrames;
	float countR;

	// Update is called once per frame
	void Update () 
	{
		
		WheelHit hit;
		bool wheelFL=true;
		bool wheelFR=true;
		bool wheelBL=true;
		bool wheelBR=true;

		wheelFL = WFL.GetGroundHit(out hit);
		wheelFR = WFR.GetGroundHit(out hit);
		wheelBL =  WBL.GetGroundHit (out hit);
		wheelBR =  WBR.GetGroundHit (out hit);

		if (!wheelFL && !wheelBL && !wheelFR && !wheelBR ) 
		{
			// Counts Update calls, so the limit is in frames, not seconds; any grounded wheel
			// resets the count.
			if((airborneFrames+=1f)==40f)
			{
				PlayerPrefs.SetInt("rate",0);
				Application.LoadLevel("LevelFail");
			}

		}
		else 
		{
			airborneFrames=0;
		}
	}
}
