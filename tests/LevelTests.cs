/*
 * Drives the bus, refuel and car-and-jeep level controllers, and briefly the truck one, through
 * scripted trigger entries, then checks what each stop shows, hides, freezes and counts. The
 * helpers build vehicle and level hierarchies whose child indices the controllers walk. A
 * vehicle's collider sits two levels below a Rigidbody root whose child 1 holds passenger groups,
 * and each stop trigger follows a marker under a level child. Tests send OnTriggerEnter, advance
 * time with Frames and Seconds, and assert on active flags, kinematic state, static objective
 * counters, PlayerPrefs and the loaded scene. CarLevel keeps its controller, camera, steer and
 * controls in fields for later steps.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>A vehicle root with a Rigidbody; its child 0 holds the collider, its child 1 ten
	/// hidden passenger groups.</summary>
	static Collider Vehicle(string colliderName)
	{
		GameObject root = new GameObject("Vehicle");
		root.AddComponent<Rigidbody>();
		GameObject body = new GameObject("Body");
		body.transform.parent = root.transform;
		GameObject collider = new GameObject(colliderName);
		collider.transform.parent = body.transform;
		// Body was parented first, so this holder becomes child 1 of the root, which is the index
		// Passengers reads.
		GameObject passengers = Make("Passengers", 10);
		passengers.transform.parent = root.transform;
		// The holder is shown while every group in it is hidden, so a single group's activeSelf
		// tells whether a stop dropped passengers there.
		passengers.SetActive(true);
		for (int i = 0; i < 10; i++)
			Child(passengers, i).SetActive(false);
		return collider.AddComponent<Collider>();
	}

	static Rigidbody Body(Collider vehicle)
	{
		// Climbs two parents, collider to Body to root; a collider made at any other depth would
		// not reach the Rigidbody.
		return vehicle.transform.parent.parent.GetComponent<Rigidbody>();
	}

	static GameObject Passengers(Collider vehicle, int group)
	{
		// Child 1 of the root is the passenger holder from Vehicle, and group indexes its ten
		// groups from 0.
		return Child(vehicle.transform.parent.parent.GetChild(1).gameObject, group);
	}

	/// <summary>A stop trigger placed under child index of the level, after its marker; the
	/// trigger's second child is hidden.</summary>
	static T Stop<T>(GameObject level, int index) where T : MonoBehaviour, new()
	{
		GameObject point = Child(level, index);
		// The marker is parented first so that it is child 0 and the trigger child 1 of the level
		// child.
		new GameObject("Marker").transform.parent = point.transform;
		GameObject trigger = Make("Stop", 2);
		trigger.transform.parent = point.transform;
		// This hidden second child lets a test see a stop reveal it, as the last bus stop does.
		Child(trigger, 1).SetActive(false);
		// Tests read MeshCollider.enabled to tell whether a stop has been used up.
		trigger.AddComponent<MeshCollider>();
		trigger.AddComponent<MeshRenderer>();
		trigger.SetActive(true);
		return trigger.AddComponent<T>();
	}

	/// <summary>A level object with the given children, of which those listed start hidden.</summary>
	static GameObject Level(int children, params int[] hidden)
	{
		GameObject level = Make("Level", children);
		foreach (int i in hidden)
			Child(level, i).SetActive(false);
		return level;
	}

	static void Enter(MonoBehaviour trigger, Collider other)
	{
		// SendMessage invokes OnTriggerEnter by name and runs synchronously, so asserts right
		// after Enter already see the stop's immediate effects without any physics step.
		trigger.gameObject.SendMessage("OnTriggerEnter", other);
	}

	static BusLevelController BusController(int levelNo, GameObject level)
	{
		// Stored before the object is activated below, so it is in place when the controller's
		// startup callbacks run.
		PlayerPrefs.SetInt("BusLevelNo", levelNo);
		GameObject go = Make("BusLevelController");
		BusLevelController controller = go.AddComponent<BusLevelController>();
		// Levels are numbered from 1, and only the slot for levelNo holds the test's level; for
		// levelNo 3 it lands at array index 2, and the rest are placeholders.
		controller.BusLevelArray = Enumerable.Range(1, 10).Select(i => i == levelNo ? level : Make("Level" + i)).ToArray();
		controller.gameplaycontroller = go.AddComponent<GamePlayController>();
		go.SetActive(true);
		return controller;
	}

	[Fact]
	public void BusStopsInOrderThenDropsPassengersToCompleteTheLevel()
	{
		// Completing the level should raise this from 1 to 2, as the end of the test checks.
		PlayerPrefs.SetInt("rate", 1);
		GameObject level = Level(8, 3, 4, 6, 7);
		BusLevelController controller = BusController(3, level);
		GameObject camera = new GameObject("BusCamera");
		camera.AddComponent<VehicleCameraController>().enabled = false;
		// Stops sit under children 1, 4 and 7, of which 4 and 7 start hidden.
		BusDestinationCollider[] stops = new[] { 1, 4, 7 }.Select(i => Stop<BusDestinationCollider>(level, i)).ToArray();
		foreach (BusDestinationCollider stop in stops)
		{
			stop.buslevelcontroller = controller;
			stop.BusCamera = camera;
		}
		Collider bus = Vehicle("ve_Bus_SP_collider_base");
		// Lets the controllers and stops finish starting before any trigger is sent.
		Frames(2);

		// A collider that is not the bus leaves the stop enabled and counts nothing.
		Enter(stops[0], new GameObject("Pedestrian").AddComponent<Collider>());
		Seconds(1);
		Assert.True(stops[0].GetComponent<MeshCollider>().enabled);
		Assert.Equal(0, BusLevelController.BusTotalObectiveAcheived);

		Enter(stops[0], bus);
		Assert.False(stops[0].GetComponent<MeshCollider>().enabled);
		Seconds(0.1f);
		Assert.True(Body(bus).isKinematic);
		Assert.False(camera.activeSelf);
		// After the first stop, children 1 and 2 are hidden and children 3 and 4, which began
		// hidden, are shown.
		Assert.Equal(new[] { false, false, true, true, true }, Enumerable.Range(1, 5).Select(i => Child(level, i).activeSelf));

		Frames(1);
		Enter(stops[1], bus);
		Seconds(0.1f);
		// The second stop hides children 4 and 5 and shows 6 and 7, and the counter reads 2.
		Assert.Equal(new[] { false, true, false, false, true, true }, Enumerable.Range(2, 6).Select(i => Child(level, i).activeSelf));
		Assert.Equal(2, BusLevelController.BusTotalObectiveAcheived);

		// Unfrozen by hand, so the later isKinematic check proves the last stop froze the bus
		// again.
		Body(bus).isKinematic = false;
		Frames(1);
		Enter(stops[2], bus);
		Seconds(0.2f);
		Assert.True(Body(bus).isKinematic);
		Assert.True(Child(stops[2].gameObject, 1).activeSelf);
		Assert.True(Passengers(bus, 1).activeSelf);
		// The scene is still Test 5 seconds after the last entry and LevelComplete 0.4 seconds
		// later, which bounds when the load happens.
		Seconds(4.8f);
		Assert.Equal("Test", Application.loadedLevelName);
		Seconds(0.4f);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("rate"));
		Assert.False(Body(bus).isKinematic);
		Assert.True(camera.GetComponent<VehicleCameraController>().enabled);
	}

	[Fact]
	public void RefuellingFillsTheBarThenReleasesTheBusAndCountsTheObjective()
	{
		// Child 2 starts hidden and should be shown once refuelling ends.
		GameObject level = Level(3, 2);
		BusLevelController controller = BusController(1, level);
		refuleBus pump = Stop<refuleBus>(level, 1);
		pump.buscontroller = controller;
		pump.refuleBar = new GameObject("RefuelBar");
		// The refuel bar starts empty and the fuel bar at 0.2, so each bar's end scale shows which
		// one was reset and which was filled.
		pump.refuleBar.transform.localScale = new Vector3(0, 1, 1);
		pump.refillBar = new GameObject("FuelBar");
		pump.refillBar.transform.localScale = new Vector3(0.2f, 1, 1);
		pump.controles = new GameObject("Controls");
		Collider bus = Vehicle("ve_Bus_SP_collider_base");
		Frames(2);

		Enter(pump, bus);
		Assert.False(pump.controles.activeSelf);
		Assert.True(Body(bus).isKinematic);
		Frames(20);
		Assert.True(pump.refuleBar.activeSelf);
		// A window of 0.59 to 0.61 after 20 frames is about 0.03 a frame, which passes 1 within
		// the 14 further frames (34 × 0.03 = 1.02).
		Assert.InRange(pump.refuleBar.transform.localScale.x, 0.59f, 0.61f);
		Assert.Equal(0, BusLevelController.BusTotalObectiveAcheived);
		Frames(14);
		Assert.False(pump.refuleBar.activeSelf);
		Assert.Equal(0, pump.refuleBar.transform.localScale.x);
		Assert.Equal(1, pump.refillBar.transform.localScale.x);
		Assert.True(pump.controles.activeSelf);
		Assert.False(Body(bus).isKinematic);
		Assert.Equal(1, BusLevelController.BusTotalObectiveAcheived);
		Assert.True(Child(level, 2).activeSelf);
	}

	/// <summary>
	/// Set by CarLevel and read by later steps that call the controller directly or check steer and
	/// controls.
	/// </summary>
	CarAndJeepLevelController carController;
	GameObject carCamera, steer, controls;

	/// <summary>
	/// Builds the car level as BusController builds the bus level, then places stops under the
	/// given level children and wires each one to the shared camera, steer and controls.
	/// </summary>
	CarAndJeepDestinationCollider[] CarLevel(int levelNo, GameObject level, params int[] stopsAt)
	{
		PlayerPrefs.SetInt("CarORJeepLevelNo", levelNo);
		GameObject go = Make("CarAndJeepLevelController");
		carController = go.AddComponent<CarAndJeepLevelController>();
		carController.CarORJeepLevelsArray = Enumerable.Range(1, 10).Select(i => i == levelNo ? level : Make("Level" + i)).ToArray();
		carController.gameplaycontroller = go.AddComponent<GamePlayController>();
		go.SetActive(true);
		carCamera = new GameObject("CarCamera");
		carCamera.AddComponent<VehicleCameraController>().enabled = false;
		steer = new GameObject("Steer");
		controls = new GameObject("Controls");
		CarAndJeepDestinationCollider[] stops = stopsAt.Select(i => Stop<CarAndJeepDestinationCollider>(level, i)).ToArray();
		foreach (CarAndJeepDestinationCollider stop in stops)
		{
			stop.carandjeeplevelcontroller = carController;
			stop.CarAndJeepCamera = carCamera;
			stop.Steer = steer;
			stop.Controles = controls;
		}
		// Two frames let the controller and the stops finish starting before the caller acts.
		Frames(2);
		return stops;
	}

	[Theory]
	[InlineData(9)]
	[InlineData(10)]
	public void CarStopsAndDropsThroughLevelsNineAndTenCountingTheJointStopOnce(int levelNo)
	{
		PlayerPrefs.SetInt("rate", 0);
		// Stops go under children 0, 3 and 6, while 2, 3, 5 and 6 start hidden.
		GameObject level = Level(8, 2, 3, 5, 6);
		CarAndJeepDestinationCollider[] stops = CarLevel(levelNo, level, 0, 3, 6);
		Collider car = Vehicle("CarColider");
		VehicleController vehicle = Body(car).gameObject.AddComponent<VehicleController>();

		// A non-zero throttle lets the next assert prove that the stop cut it to 0.
		vehicle.throttleInput = 1;
		Enter(stops[0], car);
		Assert.Equal(0, vehicle.throttleInput);
		Assert.False(steer.activeSelf);
		Assert.False(controls.activeSelf);
		Seconds(0.1f);
		Assert.True(Body(car).isKinematic);
		Assert.False(carCamera.activeSelf);
		Assert.Equal(new[] { false, false, true, true }, Enumerable.Range(0, 4).Select(i => Child(level, i).activeSelf));

		Frames(1);
		Enter(stops[1], car);
		// The second stop is a drop. Passenger group 6 shows at once and the counter reads 1.
		// Three seconds later the counter is 2, the group is hidden again, and the car and its
		// controls are released.
		Seconds(0.2f);
		Assert.True(Passengers(car, 6).activeSelf);
		Assert.True(Child(level, 5).activeSelf);
		Assert.Equal(1, CarAndJeepLevelController.TotalObectiveAcheived);
		Seconds(3);
		Assert.Equal(2, CarAndJeepLevelController.TotalObectiveAcheived);
		Assert.False(Passengers(car, 6).activeSelf);
		Assert.True(Child(level, 6).activeSelf);
		Assert.False(Body(car).isKinematic);
		Assert.True(steer.activeSelf);
		Assert.True(controls.activeSelf);
		Assert.True(carCamera.GetComponent<VehicleCameraController>().enabled);

		Frames(1);
		Enter(stops[2], car);
		// At the third stop passenger group 7 shows, and the level loads within 3 further seconds;
		// rate goes from 0 to 1.
		Seconds(0.2f);
		Assert.True(Passengers(car, 7).activeSelf);
		Assert.Equal("Test", Application.loadedLevelName);
		Seconds(3);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
	}

	/// <summary>Enters the two stops in turn, each a drop after which the level's passenger group
	/// is hidden again; the second one completes the level.</summary>
	void DropTwiceToComplete(MonoBehaviour[] stops, Collider vehicle, float seconds, int passengers)
	{
		// Counted relative to earlier loads, because the level-six test calls this twice within
		// one run.
		int completed = Count("Loading level LevelComplete");
		Enter(stops[0], vehicle);
		Seconds(seconds);
		Assert.False(Passengers(vehicle, passengers).activeSelf);
		// The first drop must not complete the level, and the second must load LevelComplete
		// exactly once.
		Assert.Equal(completed, Count("Loading level LevelComplete"));
		Enter(stops[1], vehicle);
		Seconds(seconds);
		Assert.Equal(completed + 1, Count("Loading level LevelComplete"));
	}

	[Fact]
	public void BusAndCarLevelSixDropAtTheirLastTwoStopsToComplete()
	{
		GameObject level = Level(12);
		BusLevelController controller = BusController(6, level);
		GameObject camera = new GameObject("BusCamera");
		camera.AddComponent<VehicleCameraController>();
		BusDestinationCollider[] stops = new[] { 10, 11 }.Select(i => Stop<BusDestinationCollider>(level, i)).ToArray();
		foreach (BusDestinationCollider stop in stops)
		{
			stop.buslevelcontroller = controller;
			stop.BusCamera = camera;
		}
		Collider bus = Vehicle("ve_Bus_SP_collider_base");
		Frames(2);
		// Objectives counted directly beforehand, so the two drops that follow are the ones that
		// finish the level.
		for (int i = 0; i < 3; i++)
			controller.ObectiveAcheived();
		DropTwiceToComplete(stops, bus, 5.3f, 5);

		CarAndJeepDestinationCollider[] carStops = CarLevel(6, Level(8), 6, 7);
		Collider car = Vehicle("CarColider");
		Body(car).gameObject.AddComponent<VehicleController>();
		for (int i = 0; i < 2; i++)
			carController.ObectiveAcheived();
		// The car drop waits 3.3 seconds and uses passenger group 3, against 5.3 seconds and group
		// 5 for the bus.
		DropTwiceToComplete(carStops, car, 3.3f, 3);
	}

	[Fact]
	public void ADropMadeWhileTheStoreHasPausedTheGameWaitsForItToClose()
	{
		// Stops go under children 0 and 2, and child 3 starts hidden.
		CarAndJeepDestinationCollider[] stops = CarLevel(2, Level(4, 3), 0, 2);
		Collider car = Vehicle("CarColider");
		Body(car).gameObject.AddComponent<VehicleController>();
		InAppcontroller store = new GameObject("InApp").AddComponent<InAppcontroller>();
		store.store = new GameObject("Store");
		store.carSteer = steer;
		Enter(stops[0], car);
		Seconds(0.1f);
		// Undoes the first stop's freeze and shows steer, so the asserts below show only what the
		// second stop does.
		Body(car).isKinematic = false;
		steer.SetActive(true);

		Enter(stops[1], car);
		// The store opens in the same frame as the drop stop is entered.
		store.EnableStoreDialog();
		Frames(300);
		// Three hundred frames later time is still stopped. The counter already reads 1, but the
		// car is not frozen and no passengers show, so the drop is held back.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Body(car).isKinematic);
		Assert.False(Passengers(car, 0).activeSelf);
		Assert.Equal(1, CarAndJeepLevelController.TotalObectiveAcheived);

		store.DisableStoreDialog();
		// Closing the store restores time, and within 0.2 seconds the drop runs: the car freezes,
		// group 0 shows and steer hides.
		Seconds(0.2f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Body(car).isKinematic);
		Assert.True(Passengers(car, 0).activeSelf);
		Assert.False(steer.activeSelf);
		Seconds(3);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.True(steer.activeSelf);
	}

	[Fact]
	public void ObjectivesPastALevelsEndDoNothing()
	{
		BusLevelController bus = BusController(1, Level(3));
		Frames(1);
		CarLevel(1, Level(2));
		// A single-entry truck level array, unlike the ten-entry bus and car arrays.
		PlayerPrefs.SetInt("TruckLevelNo", 1);
		GameObject go = Make("TruckLevelController");
		TruckLevelController truck = go.AddComponent<TruckLevelController>();
		truck.TruckLevelArray = new[] { Make("Level1") };
		truck.gameplaycontroller = go.AddComponent<GamePlayController>();
		go.SetActive(true);
		Frames(1);

		// Four objectives go to each of three controllers, yet only three LevelComplete loads
		// follow, one per controller.
		for (int i = 0; i < 4; i++)
		{
			bus.ObectiveAcheived();
			carController.ObectiveAcheived();
			truck.ObectiveAcheived();
		}
		Assert.Equal(3, Count("Loading level LevelComplete"));
		Assert.Equal(3, PlayerPrefs.GetInt("rate"));
	}

	[Fact]
	public void AStopReachedOutOfTurnDoesNothing()
	{
		GameObject level = Level(4);
		BusDestinationCollider busStop = Stop<BusDestinationCollider>(level, 3);
		busStop.buslevelcontroller = BusController(8, level);
		Collider bus = Vehicle("ve_Bus_SP_collider_base");
		// Both stops sit at level child 3 in level 8, and both are entered first, before any
		// earlier stop.
		CarAndJeepDestinationCollider carStop = CarLevel(8, Level(4), 3)[0];
		Collider car = Vehicle("CarColider");
		VehicleController vehicle = Body(car).gameObject.AddComponent<VehicleController>();
		vehicle.throttleInput = 1;

		Enter(busStop, bus);
		Enter(carStop, car);
		// Six seconds on, neither stop is used up, neither vehicle is frozen and no objective is
		// counted.
		Seconds(6);
		Assert.Equal(0, vehicle.throttleInput);
		Assert.True(steer.activeSelf);
		foreach (MonoBehaviour stop in new MonoBehaviour[] { busStop, carStop })
			Assert.True(stop.GetComponent<MeshCollider>().enabled);
		Assert.False(Body(bus).isKinematic || Body(car).isKinematic);
		Assert.Equal(0, BusLevelController.BusTotalObectiveAcheived + CarAndJeepLevelController.TotalObectiveAcheived);
	}
}
