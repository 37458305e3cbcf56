/*
 * Checks game scripts one at a time on the engine stub: each test builds a script's object
 * inactive, fills its fields, activates it, steps frames, then asserts on object states,
 * PlayerPrefs, statics or printed lines. Statics that GameTest leaves alone, such as
 * HealthController.HealthCount and the GameConstants flags, are set or put back within the tests.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// Left inactive, so Awake and OnEnable wait for Run and the test can fill the script's fields
	/// first.
	/// </summary>
	static T Script<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject go = Make(name);
		T script = go.AddComponent<T>();
		return script;
	}

	/// <summary>
	/// Activating wakes the object's scripts, then the frame runs Start and one Update.
	/// </summary>
	static T Run<T>(T script) where T : MonoBehaviour
	{
		script.gameObject.SetActive(true);
		Frames(1);
		return script;
	}

	static ChangeCamera CameraViews(int vehicleNo)
	{
		PlayerPrefs.SetInt("VehicleNo", vehicleNo);
		ChangeCamera views = Script<ChangeCamera>("ChangeCamera");
		// The vehicles are inactive, each with four children that the views target.
		views.VehicleCamera = Enumerable.Range(0, 5).Select(i => new GameObject("Camera" + i).AddComponent<VehicleCameraController>()).ToArray();
		views.Vehicles = Enumerable.Range(0, 9).Select(i => Make("Vehicle" + i, 4)).ToArray();
		for (int i = 0; i < 5; i++)
			new GameObject("Point" + i).transform.parent = views.Vehicles[7].transform.GetChild(0);
		views.car1Dashboard = new GameObject("CarDashboard");
		views.Truck2Dashboard = new GameObject("Truck2Dashboard");
		return Run(views);
	}

	[Fact]
	public void CameraViewsCycleTwoViewsOrThreeForTheLargeTrucks()
	{
		MainCamera();
		// VehicleNo 10 expects camera 0 and vehicle 0: child 3 with the car dashboard shown, then
		// child 2 with it hidden.
		ChangeCamera views = CameraViews(10);
		VehicleCameraController camera = views.VehicleCamera[0];
		Transform car = views.Vehicles[0].transform;
		views.OnCameraViewChange();
		Assert.True(camera.cameraFlag);
		Assert.Same(car.GetChild(3), camera.target);
		Assert.True(views.car1Dashboard.activeSelf);
		views.OnCameraViewChange();
		Assert.Same(car.GetChild(2), camera.target);
		Assert.False(views.car1Dashboard.activeSelf);

		// VehicleNo 41 uses camera 3 and the five points under the first child of vehicle 7.
		views = CameraViews(41);
		camera = views.VehicleCamera[3];
		Transform points = views.Vehicles[7].transform.GetChild(0);
		// Each tuple is the target point, the truck dashboard's state and the camera flag after
		// one more press; the fourth press wraps to point 2 with the flag kept.
		foreach (var (point, dashboard, flag) in new[] { (2, false, false), (3, false, false), (4, true, true), (2, false, true) })
		{
			views.OnCameraViewChange();
			Assert.Same(points.GetChild(point), camera.target);
			Assert.Equal(dashboard, views.Truck2Dashboard.activeSelf);
			Assert.Equal(flag, camera.cameraFlag);
		}
	}

	[Fact]
	public void CameraSwitchTurnsOnTheNextCameraAndArrowInTurn()
	{
		new GameObject("GPSound").AddComponent<AudioSource>();
		ChangeCameraScript cameras = Script<ChangeCameraScript>("ChangeCameraScript");
		cameras.Cameras = Enumerable.Range(0, 3).Select(i => new GameObject("Camera" + i)).ToArray();
		cameras.Arows = Enumerable.Range(0, 3).Select(i => new GameObject("Arrow" + i)).ToArray();
		for (int i = 1; i < 3; i++)
		{
			cameras.Cameras[i].SetActive(false);
			cameras.Arows[i].SetActive(false);
		}
		Run(cameras);
		// Index 0 starts shown; clicks move it to 1, 2, then back to 0, with one camera and its
		// matching arrow active at a time.
		foreach (int shown in new[] { 1, 2, 0 })
		{
			cameras.OnClick(null);
			Assert.Equal(Enumerable.Range(0, 3).Select(i => i == shown), cameras.Cameras.Select(c => c.activeSelf));
			Assert.Equal(Enumerable.Range(0, 3).Select(i => i == shown), cameras.Arows.Select(a => a.activeSelf));
		}
	}

	[Fact]
	public void CharacterWalksToTheChosenVehicleEachFrame()
	{
		PlayerPrefs.SetInt("VehicleNo", 20);
		CharacterNavigation walker = Script<CharacterNavigation>("Character");
		NavMeshAgent agent = walker.gameObject.AddComponent<NavMeshAgent>();
		walker.gameObject.AddComponent<Animator>();
		walker.destinationVehicels = Enumerable.Range(0, 6).Select(i => new GameObject("Vehicle" + i).transform).ToArray();
		walker.destinationVehicels[2].position = new Vector3(4, 0, 2);
		Run(walker);
		Assert.Same(walker.destinationVehicels[2], walker.destination);
		Assert.Equal(4, agent.destination.x);
		// One frame after the target moves, the agent holds the new spot, so the destination is
		// set again on Update.
		walker.destinationVehicels[2].position = new Vector3(6, 0, 2);
		Frames(1);
		Assert.Equal(6, agent.destination.x);
	}

	[Fact]
	public void FortyFramesAirborneFailTheLevel()
	{
		PlayerPrefs.SetInt("rate", 1);
		CheckwheelsHitting check = Script<CheckwheelsHitting>("Wheels");
		WheelCollider[] wheels = Enumerable.Range(0, 4).Select(i => new GameObject("Wheel" + i).AddComponent<WheelCollider>()).ToArray();
		check.WFL = wheels[0];
		check.WFR = wheels[1];
		check.WBL = wheels[2];
		check.WBR = wheels[3];
		// Run's frame plus these 38 give 39 airborne updates; one grounded frame then resets the
		// count.
		Run(check);
		Frames(38);
		wheels[3].isGrounded = true;
		Frames(1);
		wheels[3].isGrounded = false;
		// 39 more airborne frames still leave the level running; the 40th loads LevelFail and
		// takes rate from 1 to 0.
		Frames(39);
		Assert.Equal("Test", Application.loadedLevelName);
		Frames(1);
		Assert.Equal("LevelFail", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));
	}

	[Fact]
	public void ACollisionWithTheTaggedObjectSwitchesBothObjects()
	{
		CollisionOnEnterByTag script = Script<CollisionOnEnterByTag>("Gate");
		script.objectTag = "Player";
		script.objectToEnable = Make("Open");
		script.objectToDisable = new GameObject("Closed");
		Run(script);
		Collider other = new GameObject("Other").AddComponent<Collider>();
		script.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
		Assert.False(script.objectToEnable.activeSelf);
		Assert.True(script.objectToDisable.activeSelf);
		// While the collider's object was untagged, the collision changed nothing; Component.tag
		// writes the object's tag, so this collision swaps the two objects.
		other.tag = "Player";
		script.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
		Assert.True(script.objectToEnable.activeSelf);
		Assert.False(script.objectToDisable.activeSelf);
	}

	[Fact]
	public void FuelDrainsWhileRefillIsOnAndEmptyFailsTheLevel()
	{
		PlayerPrefs.SetInt("rate", 1);
		FuleScript fuel = Script<FuleScript>("Fuel");
		fuel.oilImg = new GameObject("Oil");
		Run(fuel);
		// From the default scale of 1, ten frames with Refill(true) give about 0.999, near 0.0001
		// a frame; with Refill(false) the scale holds.
		fuel.Refill(true);
		Frames(10);
		Assert.InRange(fuel.oilImg.transform.localScale.x, 0.9989f, 0.9991f);
		fuel.Refill(false);
		Frames(10);
		Assert.InRange(fuel.oilImg.transform.localScale.x, 0.9989f, 0.9991f);
		// Below one frame's drain, so the next frame with Refill(true) fails the level.
		fuel.oilImg.transform.localScale = new Vector3(0.00005f, 1, 1);
		fuel.Refill(true);
		Frames(1);
		Assert.Equal("LevelFail", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));
	}

	[Fact]
	public void StoreDialogPausesAndRestoresOnlyTheSteeringItHid()
	{
		InAppcontroller store = Script<InAppcontroller>("InApp");
		store.store = Make("Store");
		store.carSteer = new GameObject("Steer");
		store.cashtext = new GameObject("Cash").AddComponent<Text>();
		Run(store);
		store.EnableStoreDialog();
		Assert.True(store.store.activeSelf);
		Assert.False(store.carSteer.activeSelf);
		Assert.Equal(0, Time.timeScale);
		store.DisableStoreDialog();
		Assert.False(store.store.activeSelf);
		Assert.True(store.carSteer.activeSelf);
		Assert.Equal(1, Time.timeScale);

		// Steering hidden before the dialog opens stays hidden after it closes.
		store.carSteer.SetActive(false);
		store.EnableStoreDialog();
		store.DisableStoreDialog();
		Assert.False(store.carSteer.activeSelf);

		// Made on first use and kept on load; SetVCash saves to the temp preferences file.
		CashHandlerScript.instance.SetVCash(250);
		store.Purchased();
		Assert.Equal("250", store.cashtext.text);
	}

	[Fact]
	public void LockedVehicleShowsLockAndPriceUntilUnlocked()
	{
		PlayerPrefs.SetInt("VehicleNo", 21);
		// These fields are set after Start, so only the direct calls below act on them.
		LockedVehicleScript vehicle = Run(Script<LockedVehicleScript>("Jeep2"));
		vehicle.locked = Make("Locked");
		vehicle.price = Make("Price");
		// With no UnlockedJ2 key the lock and price are shown; with UnlockedJ2 set to 1 both are
		// hidden.
		vehicle.VehicleUnlocked();
		Assert.True(vehicle.locked.activeSelf && vehicle.price.activeSelf);

		vehicle.locked.SetActive(false);
		vehicle.price.SetActive(false);
		PlayerPrefs.SetInt("UnlockedJ2", 1);
		vehicle.VehicleUnlocked();
		Assert.False(vehicle.locked.activeSelf || vehicle.price.activeSelf);
	}

	[Fact]
	public void CashAndPriceLabelsAreFilledOnEnable()
	{
		CashHandlerScript.instance.SetVCash(1200);
		GameObject cash = Make("Cash");
		Text cashText = cash.AddComponent<Text>();
		cash.AddComponent<SetCashScript>();
		GameObject label = Make("PriceLabel");
		Text labelText = label.AddComponent<Text>();
		vehiclePrice price = label.AddComponent<vehiclePrice>();
		price.price = new GameObject("Price").AddComponent<Text>();
		price.price.text = "5000";
		// Activation runs Awake and OnEnable now; no frame is run, so the labels are filled before
		// any Start.
		cash.SetActive(true);
		label.SetActive(true);
		Assert.Equal("1200", cashText.text);
		Assert.Equal("5000", labelText.text);
	}

	rewardedVideoscript RewardedVideo()
	{
		rewardedVideoscript video = Script<rewardedVideoscript>("RewardedVideo");
		video.HealthText = new GameObject("Health").AddComponent<Text>();
		video.rewardedVideoDialog = Make("Dialog");
		video.carSteer = new GameObject("Steer");
		return Run(video);
	}

	[Fact]
	public void RewardedVideoRefillsHealthOnlyWhenWatchedOrFailsWithoutAVideo()
	{
		PlayerPrefs.SetInt("rate", 1);
		// Nothing is loaded and the ad stub never calls back, so this sets up and requests a video
		// and fails the level.
		RewardedVideo().OnRewardedVideo();
		Assert.Contains("reward video " + MoPubAds._HeyZappVideoRewardId + " set up", Output);
		Assert.Contains("reward video " + MoPubAds._HeyZappVideoRewardId + " requested", Output);
		// Outside a frame, LoadLevel cleared the scene at once, so the next rig is built in a
		// cleared scene.
		Assert.Equal("LevelFail", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));

		rewardedVideoscript video = RewardedVideo();
		// Static and not reset by GameTest, so set here.
		HealthController.HealthCount = 3;
		// The stub never calls back, so the load handler is called by hand.
		video.RewardedVideoLoad(MoPubAds._HeyZappVideoRewardId);
		video.OnRewardedVideo();
		Assert.True(video.rewardedVideoDialog.activeSelf);
		Assert.False(video.carSteer.activeSelf);
		// Cleared to show that OnButton does not set it; only the completion handler gives health
		// 20 and a counter of 5.
		countDown.counter = 0;
		video.OnButton();
		Assert.False(video.rewardedVideoDialog.activeSelf);
		Assert.Contains("reward video " + MoPubAds._HeyZappVideoRewardId + " shown", Output);
		Assert.True(video.carSteer.activeSelf);
		Assert.Equal(3, HealthController.HealthCount);
		Assert.Equal(0, countDown.counter);
		video.RewardedVideoCompleted();
		Assert.Equal(20, HealthController.HealthCount);
		Assert.Equal("20", video.HealthText.text);
		Assert.Equal(5, countDown.counter);
	}

	[Fact]
	public void SpinnersTurnAboutYEachFrame()
	{
		// The spinner runs during both Run frames, the vehicle only during the second.
		rotateScript spinner = Run(Script<rotateScript>("Spinner"));
		rotateVehicle vehicle = Run(Script<rotateVehicle>("Vehicle"));
		Assert.Equal(-10, spinner.transform.rotation.eulerAngles.y);
		Assert.Equal(1, vehicle.transform.rotation.eulerAngles.y);
		Assert.Equal(0, spinner.transform.rotation.eulerAngles.x + vehicle.transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void DistortionEffectsHandTheirSettingsToTheMaterial()
	{
		// One frame calls OnRenderImage on each script of the enabled camera, and each effect has
		// its own material.
		GameObject camera = Make("Camera");
		camera.AddComponent<Camera>();
		Twirl twirl = camera.AddComponent<Twirl>();
		twirl.angle = 30;
		camera.AddComponent<Vortex>().center = new Vector2(0.25f, 0.75f);
		camera.SetActive(true);
		Frames(1);
		// Twirl keeps its default center and radius, and Vortex its default angle and radius.
		Assert.Contains("Blit with _Angle 30, _Center (0.5, 0.5), _Radius (0.3, 0.3)", Output);
		Assert.Contains("Blit with _Angle 50, _Center (0.25, 0.75), _Radius (0.4, 0.4)", Output);
	}

	[Fact]
	public void WheelGizmoIsASphereOfTheWheelsRadius()
	{
		GameObject wheel = Make("Wheel");
		wheel.AddComponent<WheelCollider>().radius = 0.4f;
		wheel.AddComponent<ITSWheelSize>();
		wheel.transform.position = new Vector3(1, 2, 3);
		wheel.SetActive(true);
		// Expects a sphere at the wheel's position with the collider's radius, in yellow.
		Engine.DrawGizmos();
		Assert.Contains("Wire sphere at (1, 2, 3), radius 0.4, " + Color.yellow, Output);
	}

	[Fact]
	public void RestoreButtonNeedsBothKeysAndResetClearsTheRunsFlags()
	{
		// Removeads alone leaves the button enabled; adding unlocked disables it.
		PlayerPrefs.SetInt("removeads", 1);
		Assert.False(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.True(GameConstants.isRestoreButtonDisabled());

		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = GameConstants.isTimeUp = true;
		GameConstants.totalCoins = 7;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
		Assert.Equal(0, GameConstants.totalCoins);
		// Reset leaves isTimeUp alone, so the test puts it back for later tests.
		Assert.True(GameConstants.isTimeUp);
		GameConstants.isTimeUp = false;
	}
}
