using UnityEngine;

/// <summary>
/// The engine's part of each scene: the objects that the scripts look up by name and the public
/// fields that the inspector would fill; the truck prefabs and the blank placeholder art.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("menu", Menu);
		Engine.RegisterScene("Loading", () => Obj("Loading", Vector3.zero).AddComponent<Loading>());
		Engine.RegisterScene("levelselectionpage", LevelSelect);
		Engine.RegisterScene("settingsnew", Settings);
		Engine.RegisterScene("Store", () => { });
		Engine.RegisterScene("TruckSelection", TruckSelection);
		for (int level = 1; level <= 10; level++) Engine.RegisterScene("LEVEL" + level, Level);
		Engine.RegisterScene("levelcomplete", LevelComplete);
		Engine.RegisterScene("Gamewin", LevelComplete);
		Engine.RegisterScene("levelfail", () => { });
		foreach (string art in new[] { "PauseIcon", "startBtn", "BG" }) Engine.RegisterResource(art, Blank);
		Engine.RegisterResource("ADOBEGOTHICSTD-BOLD", () => new Font { name = "blank" });
		for (int truck = 1; truck <= 7; truck++)
		{
			string name = "truck" + truck;
			Engine.RegisterResource(name, () => Engine.Prefab(() => Truck(name)));
		}
	}

	static Texture2D Blank() => new Texture2D { name = "blank" };

	static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = position;
		return g;
	}

	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, GameObject parent = null)
	{
		GameObject g = Obj(name, position, parent);
		g.transform.localScale = size;
		g.AddComponent<BoxCollider>().isTrigger = trigger;
		return g;
	}

	/// <summary>A GUITexture at a viewport position; z orders the textures.</summary>
	static GUITexture Gui(string name, float x, float y, float z, float width, float height, GameObject parent = null)
	{
		GUITexture t = Obj(name, new Vector3(x, y, z), parent).AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, width, height);
		t.texture = Blank();
		return t;
	}

	static GameObject MainCamera(Vector3 position)
	{
		GameObject g = Obj("Main Camera", position);
		g.AddComponent<Camera>();
		return g;
	}

	static void Sound() => Obj("ButtonclickSound", Vector3.zero).AddComponent<AudioSource>();

	static void Menu()
	{
		if (!gameConfigs.mee) Obj("gameConfigs", Vector3.zero).AddComponent<gameConfigs>();
		MainCamera(new Vector3(2, 20, -15));
		foreach (string box in new[] { "BoxLevels", "BoxShop", "BoxSettings", "BoxMG", "BoxHome" }) Box(box, Vector3.zero, new Vector3(3, 3, 1));
		foreach (string plane in new[] { "planegoogle", "planefb", "planeleaderboard", "planeachivements" }) Box(plane, Vector3.zero, new Vector3(1.5f, 1.5f, 0.1f));
		Gui("signingoogle", 0, 0, 1, 200, 80);
		Obj("controlspage", Vector3.zero).AddComponent<controlspage>();
	}

	static void LevelSelect()
	{
		MainCamera(new Vector3(0, 0, -10));
		Gui("home", 0.37f, -0.5f, 1, 100, 100);
		Gui("UnlockAllLevelsBTN", 0.64f, -0.5f, 1, 200, 100);
		Gui("title", -1.5f, 0.8f, 0, 400, 100);
		Sound();
		for (int level = 1; level <= 10; level++)
		{
			Vector3 at = new Vector3(-7 + 3.5f * ((level - 1) % 5), 2 - 4 * ((level - 1) / 5), 0);
			Box("level" + level, at, new Vector3(3, 3, 1));
			if (level > 1) Obj("lock" + level, at + new Vector3(0, 0, -1));
		}
		GameObject bikes = Obj("Bikes", new Vector3(0, -20, 10));
		for (int truck = 1; truck <= 4; truck++) Obj("bike" + truck, new Vector3(27 * (truck - 1), 0, 0), bikes);
		Obj("selectlevel", Vector3.zero).AddComponent<selectlevel>().Bikes = bikes;
		Obj("OBMENOInApps", Vector3.zero).AddComponent<OBMENOInApps>().allSkus =
			new[] { "removeads", "unlockalltrucks", "unlockalllevels", "buyallupgrades", "coins1", "coins2" };
	}

	static void Settings()
	{
		Gui("MainBG", 0, 0, -1, 1280, 800);
		Gui("BG", 0.12f, 1, 0, 1000, 600);
		Gui("timuzlogo", 0.07f, 0.25f, 2, 300, 100);
		Gui("title", -0.4f, 0.785f, 0, 300, 100);
		Gui("mute", 0.05f, 0.03f, 1, 100, 100).gameObject.AddComponent<mute>();
		Gui("home", 0.85f, 0.82f, 1, 100, 100);
		Gui("mgames", 0.67f, 0.1f, 1, 100, 100);
		Sound();
		Obj("settingsnew", Vector3.zero).AddComponent<settingsnew>();
	}

	static void TruckSelection()
	{
		MainCamera(new Vector3(0, 0, -10));
		for (int truck = 1; truck <= 7; truck++) Box("truck" + truck, new Vector3(-7.5f + 2.5f * (truck - 1), 0, 0), new Vector3(2, 2, 1));
		Obj("selectedBikeData", Vector3.zero).AddComponent<selectedBikeData>();
	}

	/// <summary>
	/// The truck starts at Playerpos facing +z; ahead lie the stonehitter with its stone, trigger1
	/// with the obstacle vehicle it starts and the Destination; road_DeadPoint behind; the obstacle
	/// off to the left.
	/// </summary>
	static void Level()
	{
		MainCamera(new Vector3(0, 6, -14)).AddComponent<newsmoothfollow>();
		Obj("Playerpos", Vector3.zero);
		Obj("CameraPlayer", new Vector3(0, 3, -8));
		Gui("timerpatch", 0.88f, 0.92f, 1, 150, 60);
		Gui("driver", 0, 0, -1, 1280, 800);
		Gui("pause", 0.92f, 0.75f, 3, 80, 80);
		Obj("pausescreen", Vector3.zero).AddComponent<PauseMenuController>();
		Sound();
		GameObject controls = Obj("controls", Vector3.zero);
		steering wheel = Obj("steeringwheel", new Vector3(200, 560, 0), controls).AddComponent<steering>();
		wheel.size = new Vector2(256, 256);
		wheel.texture = Blank();
		swipe1 gear = Gui("gear", 0.85f, 0.3f, 2, 80, 80, controls).gameObject.AddComponent<swipe1>();
		gear.gear = gear.guiTexture;
		gear.gearset = Gui("gearset", 0.85f, 0.3f, 1, 180, 230, controls);
		Gui("accelerator", 0.72f, 0.03f, 1, 120, 200, controls);
		Gui("brake", 0.6f, 0.03f, 1, 120, 150, controls);
		multitouch touch = Obj("multitouch", Vector3.zero).AddComponent<multitouch>();
		GameObject[] help = new GameObject[4];
		string[] names = { "Camera1Help", "Camera2Help", "Camera3Help", "AcceleratorHelp" };
		for (int i = 0; i < 4; i++)
		{
			help[i] = Gui(names[i], 0.3f, 0.4f, 4, 400, 200).gameObject;
			help[i].SetActive(false);
		}
		touch.Camera1Help = help[0];
		touch.Camera2Help = help[1];
		touch.Camera3Help = help[2];
		touch.AcceleratorHelp = help[3];
		Obj("standby", Vector3.zero);
		Obj("Blast Prefab", Vector3.zero);
		Box("stonehitter", new Vector3(0, 0, 30), new Vector3(12, 6, 1), true);
		Obj("fallingston", new Vector3(0, 8, 32));
		Box("trigger1", new Vector3(0, 0, 50), new Vector3(12, 6, 1), true).AddComponent<moveCarNow>();
		GameObject car = Obj("obstaclecar", new Vector3(25, 0, 70));
		wpobstacle drive = car.AddComponent<wpobstacle>();
		drive.waypoints = new[] { Obj("waypoint1", new Vector3(5, 0, 70)).transform, Obj("waypoint2", new Vector3(-25, 0, 70)).transform };
		Obj("tyre1", new Vector3(0, 0, 1.5f), car).AddComponent<tyrerotate>();
		Obj("tyre2", new Vector3(0, 0, -1.5f), car).AddComponent<tyrerotate>();
		Box("Destination", new Vector3(0, 0, 100), new Vector3(12, 6, 2));
		Box("road_DeadPoint", new Vector3(0, 0, -15), new Vector3(12, 6, 2));
		Box("obstacle", new Vector3(-6, 0, 12), new Vector3(3, 4, 3));
	}

	static GameObject Truck(string name)
	{
		GameObject root = new GameObject(name);
		Rigidbody body = root.AddComponent<Rigidbody>();
		body.mass = 1500;
		body.drag = 0.1f;
		Obj("truck", Vector3.zero, root);
		Obj("Driverposition", new Vector3(0, 2.2f, 1.5f), root);
		Box("COLLIDER", new Vector3(0, 1, 0), new Vector3(2.4f, 2, 6), false, root);
		Obj("BackViewcamera", new Vector3(0, 6, -14), root);
		Obj("topviewcamera", new Vector3(0, 30, -3), root);
		Obj("CubeCamara", new Vector3(0, 3, 4), root);
		JCar.WheelData[] wheels = new JCar.WheelData[4];
		for (int i = 0; i < 4; i++)
		{
			Vector3 at = new Vector3(i % 2 == 0 ? -1.1f : 1.1f, 0.5f, i < 2 ? 2 : -2);
			WheelCollider collider = Obj("wheelcollider" + i, at, root).AddComponent<WheelCollider>();
			Obj("wheel" + i, at, root).AddComponent<wheelalign>().corresponding = collider;
			wheels[i] = new JCar.WheelData { col = collider, front = i < 2 };
		}
		JControlledCar car = root.AddComponent<JControlledCar>();
		car.wheels = wheels;
		car.camsymbol = Blank();
		car.startBtn = Blank();
		return root;
	}

	static void LevelComplete()
	{
		Gui("MainBG", 0, 0, -1, 1280, 800);
		Gui("BG", 0.12f, 1.5f, 0, 1000, 600);
		Gui("title", -0.2f, 0.55f, 1, 400, 100);
		Gui("home", 0.35f, -1, 2, 100, 100);
		Gui("retry", 0.47f, -1, 2, 100, 100);
		Gui("mgames", 0.58f, -1, 2, 100, 100);
		Gui("rateUs", 0.7f, 0.05f, 2, 100, 100);
		Gui("google", 0.05f, 0.25f, 2, 100, 100);
		Sound();
		Obj("gameWin", Vector3.zero).AddComponent<gameWin>();
	}
}
