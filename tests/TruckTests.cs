/*
 * Runs the truck level controller through oil-depot, fuel-station and crane stops. TruckLevel
 * builds the zones and fills every GameObject field of each zone script except truck by
 * reflection. Each field gets the object that Shared keeps for its name, so all zones switch the
 * same objects and tests look them up by field name. Truck builds a rig of a truck and two
 * trailers, each with a Rigidbody, and Frozen reads their kinematic flags. CraneStep counts an
 * objective and calls SetAssets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using Xunit;

public class TruckTests : GameTest
{
	/// <summary>
	/// Shared objects with these names start shown, and every other shared object starts hidden.
	/// </summary>
	static readonly string[] ShownAtStart = { "steer", "truckControles", "Controls", "cameraButton", "TruckCamera" };
	readonly Dictionary<string, GameObject> shared = new Dictionary<string, GameObject>();
	TruckLevelController controller;
	GameObject rig;

	/// <summary>The level's controller and its zones, each the trigger (child 1) of a parent whose
	/// child 0 is the parking pose at x = zone number and child 2 the marker. The objects the zones
	/// switch are shared, each with two children, the first hidden, the second holding one more.</summary>
	TruckDestinationCollider[] TruckLevel(int levelNo, int zones)
	{
		PlayerPrefs.SetInt("TruckLevelNo", levelNo);
		GameObject go = Make("TruckLevelController");
		controller = go.AddComponent<TruckLevelController>();
		// All ten levels are placeholders here, unlike in the bus and car helpers.
		controller.TruckLevelArray = Enumerable.Range(1, 10).Select(i => Make("Level" + i)).ToArray();
		controller.gameplaycontroller = go.AddComponent<GamePlayController>();
		go.SetActive(true);
		TruckDestinationCollider[] result = new TruckDestinationCollider[zones];
		for (int z = 0; z < zones; z++)
		{
			GameObject zone = Make("Zone", 3);
			// Zone z parks at x = z + 1, so the first zone's pose is at x 1.
			Child(zone, 0).transform.position = new Vector3(z + 1, 0, 0);
			GameObject trigger = Child(zone, 1);
			trigger.AddComponent<MeshCollider>();
			trigger.AddComponent<MeshRenderer>();
			result[z] = trigger.AddComponent<TruckDestinationCollider>();
			result[z].trucklevelcontroller = controller;
			// Relies on the zone script's public field names matching the keys tests read, such as
			// TruckCamera or container1.
			foreach (FieldInfo field in typeof(TruckDestinationCollider).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name != "truck"))
				field.SetValue(result[z], Shared(field.Name));
			zone.SetActive(true);
		}
		Frames(2);
		return result;
	}

	GameObject Shared(string name)
	{
		if (!shared.ContainsKey(name))
		{
			GameObject go = Make(name, 2);
			Child(go, 0).SetActive(false);
			// The grandchild, named after the object plus "10", gives tests a second-level target,
			// such as the fuel station's exit pose.
			new GameObject(name + "10").transform.parent = go.transform.GetChild(1);
			// Added to every shared object so the one under TruckCamera has a camera controller
			// for the tests to read.
			go.AddComponent<VehicleCameraController>();
			go.SetActive(ShownAtStart.Contains(name));
			shared[name] = go;
		}
		return shared[name];
	}

	/// <summary>A truck (child 0 of a rig whose children 1 and 2 are trailers) with its collider
	/// two levels down.</summary>
	Collider Truck(string colliderName)
	{
		rig = new GameObject("Rig");
		foreach (string name in new[] { "Truck", "Trailer", "Trailer2" })
		{
			GameObject part = new GameObject(name);
			part.transform.parent = rig.transform;
			part.AddComponent<Rigidbody>();
		}
		// Child 0 is the truck, and children 1 and 2 are the trailers that Frozen also reads.
		GameObject truck = Child(rig, 0);
		truck.AddComponent<VehicleControl>();
		GameObject body = new GameObject("Body");
		body.transform.parent = truck.transform;
		GameObject collider = new GameObject(colliderName);
		collider.transform.parent = body.transform;
		return collider.AddComponent<Collider>();
	}

	bool Frozen(int part)
	{
		return Child(rig, part).GetComponent<Rigidbody>().isKinematic;
	}

	static void Enter(TruckDestinationCollider zone, Collider truck)
	{
		zone.gameObject.SendMessage("OnTriggerEnter", truck);
	}

	/// <summary>What the crane's own triggers do at each crane step.</summary>
	void CraneStep(TruckDestinationCollider zone)
	{
		controller.ObectiveAcheived();
		zone.SetAssets();
	}

	[Fact]
	public void TruckFillsAtTheOilDepotThenEachFuelStationToCompleteTheLevel()
	{
		TruckDestinationCollider[] zones = TruckLevel(2, 3);
		Collider collider = Truck("Base");
		GameObject truck = Child(rig, 0);
		VehicleCameraController camera = shared["TruckCamera"].GetComponent<VehicleCameraController>();
		// The oil depot should move the truck to this x of 5.
		shared["TruckPosition"].transform.position = new Vector3(5, 0, 0);
		// The fuel station's grandchild sits at x 9, where the truck should reappear after
		// refuelling.
		shared["FuelStationAnimation"].transform.GetChild(1).GetChild(0).position = new Vector3(9, 0, 0);

		Enter(zones[0], collider);
		Assert.False(camera.enabled);
		Seconds(0.6f);
		Assert.False(zones[0].GetComponent<MeshCollider>().enabled);
		Assert.Equal(5, truck.transform.position.x);
		Assert.True(Frozen(0));
		Assert.False(shared["Controls"].activeSelf);
		Assert.True(shared["OilDepoAnimation"].activeSelf);
		Seconds(3);
		Assert.False(shared["OilDepoAnimation"].activeSelf);
		Assert.Equal(1, TruckLevelController.TruckTotalObectiveAcheived);
		Assert.True(camera.enabled);
		Assert.False(Frozen(0));
		Assert.True(shared["Controls"].activeSelf);

		Enter(zones[1], collider);
		Seconds(0.6f);
		// The truck is hidden while the fuel station runs and shown again at x 9 afterwards, with
		// the counter at 2.
		Assert.False(truck.activeSelf);
		Assert.True(shared["FuelStationAnimation"].activeSelf);
		Seconds(3);
		Assert.False(shared["FuelStationAnimation"].activeSelf);
		Assert.True(truck.activeSelf);
		Assert.Equal(9, truck.transform.position.x);
		Assert.Equal(2, TruckLevelController.TruckTotalObectiveAcheived);
		Assert.Equal("Test", Application.loadedLevelName);

		Enter(zones[2], collider);
		// The third zone loads LevelComplete within 3.6 seconds.
		Seconds(3.6f);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(41, "Truck2")]
	[InlineData(42, "Truck3")]
	public void TruckParksAndTheCraneLoadsAndUnloadsThroughLevelFour(int vehicle, string crane)
	{
		// Vehicle 41 uses the Truck2 crane objects and 42 the Truck3 ones.
		PlayerPrefs.SetInt("VehicleNo", vehicle);
		TruckDestinationCollider[] zones = TruckLevel(4, 3);
		Collider collider = Truck("Collision");
		VehicleControl control = Child(rig, 0).GetComponent<VehicleControl>();
		control.accel = control.accelFwd = 1;
		// Trailer 1 is frozen beforehand so the crane step can be seen releasing it.
		Child(rig, 1).GetComponent<Rigidbody>().isKinematic = true;

		Enter(zones[0], collider);
		Assert.Equal(0, control.accel);
		Assert.Equal(0, control.accelFwd);
		Assert.Equal(1, Child(rig, 0).transform.position.x);
		Assert.True(Frozen(0));
		// Parking at the first zone hides its marker, child 2 of the zone parent.
		Assert.False(zones[0].transform.parent.GetChild(2).gameObject.activeSelf);
		Assert.True(shared["CraneControls"].activeSelf);
		Assert.False(shared["steer"].activeSelf);
		Assert.False(shared["truckControles"].activeSelf);
		Assert.False(shared["cameraButton"].activeSelf);
		Assert.True(shared["container1"].activeSelf);
		Assert.True(shared[crane + "DetachTriggerToActive1"].activeSelf);
		Seconds(1.1f);
		// Only vehicle 42 has its second trailer frozen, and only after about a second.
		Assert.Equal(vehicle == 42, Frozen(2));

		CraneStep(zones[0]);
		Assert.False(Frozen(0));
		Assert.False(Frozen(1));
		Assert.False(Frozen(2));
		Assert.False(shared["CraneControls"].activeSelf);
		Assert.True(shared["steer"].activeSelf);
		Assert.False(shared["container1"].activeSelf);
		Assert.False(shared[crane + "DetachTriggerToActive1"].activeSelf);
		Assert.True(shared[crane + "AttachTriggerToActive1"].activeSelf);

		Enter(zones[1], collider);
		// The second zone parks at its pose x 2 and shows the attach trigger's first child.
		Assert.Equal(2, Child(rig, 0).transform.position.x);
		Assert.True(shared["CraneControls"].activeSelf);
		Assert.True(Child(shared[crane + "AttachTriggerToActive1"], 0).activeSelf);
		Assert.True(shared[crane + "DetachTriggerToActive1"].activeSelf);
		CraneStep(zones[1]);
		Assert.False(Frozen(0));
		Assert.False(shared[crane + "AttachTriggerToActive1"].activeSelf);
		Assert.True(shared["container1"].activeSelf);
		Assert.Equal("Test", Application.loadedLevelName);

		Enter(zones[2], collider);
		// The third zone loads LevelComplete at once, with no wait.
		Assert.Equal("LevelComplete", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFiveCountsItsFirstStopUnparkedAndCompletesAtTheLastCraneStep()
	{
		PlayerPrefs.SetInt("VehicleNo", 42);
		TruckDestinationCollider[] zones = TruckLevel(5, 3);
		Collider collider = Truck("Collision");

		Enter(zones[0], collider);
		Assert.Equal(1, TruckLevelController.TruckTotalObectiveAcheived);
		// This first stop counts an objective but neither moves nor freezes the truck.
		Assert.Equal(0, Child(rig, 0).transform.position.x);
		Assert.False(Frozen(0));
		Assert.False(shared["CraneControls"].activeSelf);

		Enter(zones[1], collider);
		Assert.True(Frozen(0));
		Assert.True(shared["CraneControls"].activeSelf);
		Assert.True(shared["Truck3DetachTriggerToActive1"].activeSelf);
		// Trailer 2 is not frozen on arrival, only 1.1 seconds later.
		Assert.False(Frozen(2));
		Seconds(1.1f);
		Assert.True(Frozen(2));

		CraneStep(zones[1]);
		Assert.False(Frozen(0));
		Assert.False(Frozen(2));
		Assert.True(shared["Truck3AttachTriggerToActive1"].activeSelf);
		Enter(zones[2], collider);
		Assert.True(Child(shared["Truck3AttachTriggerToActive1"], 0).activeSelf);
		// After the third zone the counter reads 4 but the scene is still Test; the next crane
		// step loads LevelComplete.
		Assert.Equal(4, TruckLevelController.TruckTotalObectiveAcheived);
		Assert.Equal("Test", Application.loadedLevelName);
		CraneStep(zones[2]);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
	}
}
