// The scene table: what Unity's scene files would hold, built from the names the scripts look up, with blank
// placeholder art, the components they carry and the wiring of their public fields.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds every scene in code and fills the resource table; Host.Start hands Names, Build and Woken
/// to Runtime, and RegisterResources has to run before Build because Zombie reads prefabs from
/// Resources.assets.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Names that differ only in case are separate scenes here: Levelselection builds the vehicle
	/// selection, LEVELSELECTION only a levels object.
	/// </summary>
	public static readonly string[] Names = BuildNames();

	static string[] BuildNames()
	{
		List<string> names = new List<string> { "START", "Menu", "Loading", "settings", "store", "Store", "Levelselection", "LEVELSELECTION", "levelcomplete", "Levelfail", "Gamewin", "carscene3" };
		// Adds level1 to level10 in both cases, giving 32 names in all.
		for (int i = 1; i <= 10; i++) { names.Add("level" + i); names.Add("LEVEL" + i); }
		return names.ToArray();
	}

	// ---------- helpers ----------

	static Texture2D Blank(string name) { return new Texture2D(64, 64) { name = name }; }

	/// <summary>
	/// The parent is set before localPosition, so position is taken relative to the parent.
	/// </summary>
	static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>A blank GUITexture at a viewport position of its own, with a small inset.</summary>
	static GUITexture Tex(string name, double x, double y, GameObject parent = null)
	{
		GUITexture t = Add<GUITexture>(Obj(name, new Vector3((float)x, (float)y, 0), parent));
		t.texture = Blank(name);
		t.pixelInset = new Rect(0, 0, 64, 48);
		// With localScale zero the texture's size on screen comes from pixelInset alone, here 64
		// by 48 pixels up and right of the viewport point x, y.
		t.transform.localScale = Vector3.zero;
		return t;
	}

	static GUIText Text(string name, double x, double y, string text = "")
	{
		GUIText t = Add<GUIText>(Obj(name, new Vector3((float)x, (float)y, 0)));
		t.text = text;
		return t;
	}

	/// <summary>
	/// Each space-separated item is name,x,y, for example "title,0.585,0.9"; names can hold neither
	/// spaces nor commas.
	/// </summary>
	static void Texs(string spec)
	{
		foreach (string item in spec.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] p = item.Split(',');
			Tex(p[0], double.Parse(p[1], CultureInfo.InvariantCulture), double.Parse(p[2], CultureInfo.InvariantCulture));
		}
	}

	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, GameObject parent = null)
	{
		GameObject go = Obj(name, position, parent);
		BoxCollider b = Add<BoxCollider>(go);
		b.size = size;
		b.isTrigger = trigger;
		return go;
	}

	static Camera MainCamera(Vector3 position)
	{
		GameObject go = Obj("Main Camera", position);
		// The tag lets Camera.main find this camera, which Host.Locate needs to place 3D objects
		// on the screen.
		go.tag = "MainCamera";
		return Add<Camera>(go);
	}

	// ---------- prefabs and resources ----------

	public static void RegisterResources()
	{
		foreach (string t in new[] { "playarea/pause", "health", "cambackground", "prev1" }) Resources.assets[t] = Blank(t);
		Resources.assets["CONTB"] = new Font { name = "CONTB" };
		// Bullets are registered before the vehicles at the end, which read sphere1 to sphere6 and
		// missile from this table.
		for (int i = 1; i <= 6; i++) Resources.assets["sphere" + i] = Bullet("sphere" + i, 0.2f);
		Resources.assets["Sphere"] = Bullet("Sphere", 0.2f);
		Resources.assets["missile"] = Bullet("missile", 0.4f);
		GameObject kit = Bullet("AS_Bullet", 0.1f);
		// Kinematic, since AS_Bullet moves it itself by stepping and raycasting in FixedUpdate.
		kit.rigidbody.isKinematic = true;
		Add<AS_Bullet>(kit);
		Resources.assets["AS_Bullet"] = kit;
		GameObject dead = Obj("deadbody", Vector3.zero);
		// Only the outer deadbody object is made an asset; its child Root carries a rigidbody
		// without gravity.
		Add<Rigidbody>(Obj("Root", new Vector3(0, 1, 0), dead)).useGravity = false;
		Resources.assets["deadbody"] = Asset(dead);
		Resources.assets["spark"] = Asset(Obj("spark", Vector3.zero));
		for (int i = 1; i <= 5; i++) Resources.assets["Bus" + i] = Vehicle("Bus" + i, "sphere" + i);
		Resources.assets["vehicle6"] = Vehicle("vehicle6", "sphere6");
	}

	static GameObject Asset(GameObject go) { Runtime.MakeAsset(go); return go; }

	static GameObject Bullet(string name, float radius)
	{
		GameObject go = Obj(name, Vector3.zero);
		Rigidbody rb = Add<Rigidbody>(go);
		rb.useGravity = false;
		SphereCollider c = Add<SphereCollider>(go);
		c.radius = radius;
		c.isTrigger = true;
		return Asset(go);
	}

	/// <summary>
	/// Indices 0 and 2 are on the left, 1 and 3 on the right, 0 and 1 at the front (z 1.4), 2 and 3
	/// at the rear (z -1.4); JCar's front test and carscene3's frontleft and frontright match that
	/// order.
	/// </summary>
	static WheelData[] Wheels(GameObject car)
	{
		WheelData[] wheels = new WheelData[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject w = Obj("wheel" + i, new Vector3(i % 2 == 0 ? -0.9f : 0.9f, 0.4f, i < 2 ? 1.4f : -1.4f), car);
			wheels[i] = new WheelData { col = Add<WheelCollider>(w) };
		}
		return wheels;
	}

	static GameObject Vehicle(string name, string bullet)
	{
		GameObject car = Obj(name, Vector3.zero);
		Add<Rigidbody>(car).mass = 1000;
		BoxCollider body = Add<BoxCollider>(car);
		body.size = new Vector3(2, 1.2f, 4);
		body.center = new Vector3(0, 1, 0);
		// The one JControlledCar is shared: the route recorder and every dashboard dial get it as
		// their car.
		JControlledCar drive = Add<JControlledCar>(car);
		drive.wheels = Wheels(car);
		Add<JRecordRoute>(car).car = drive;
		Add<JFlipBack>(car);
		Obj("Player", new Vector3(0, 1, 0), car);
		// The gun sits on a child named Sphere1 and fires the bullet asset named by the bullet
		// argument, so Bus3 uses sphere3 and vehicle6 uses sphere6.
		shoot gun = Add<shoot>(Obj("Sphere1", new Vector3(0, 1.6f, 0.5f), car));
		gun.bullet = (GameObject)Resources.assets[bullet];
		gun.missile = (GameObject)Resources.assets["missile"];
		Obj("guncamera", new Vector3(0, 2, -1), car);
		Obj("playercollider", new Vector3(0, 1, 2.2f), car);
		GameObject dash = Obj("dashboard", new Vector3(0, 1.2f, 0.8f), car);
		JDisplaySpeed speed = Add<JDisplaySpeed>(Obj("speedo", Vector3.zero, dash));
		speed.car = drive;
		speed.dials = new Transform[3];
		for (int i = 0; i < 3; i++) speed.dials[i] = Obj("digit" + i, Vector3.zero, dash).transform;
		Add<JDisplayRPM>(Obj("rpmdial", Vector3.zero, dash)).car = drive;
		Add<JDisplayGear>(Obj("geardial", Vector3.zero, dash)).car = drive;
		Add<JDisplayGearMode>(Obj("modedial", Vector3.zero, dash)).car = drive;
		Add<JDisplayDrive>(Obj("drivedial", Vector3.zero, dash)).car = drive;
		return Asset(car);
	}

	// ---------- scenes ----------

	public static void Build(string name)
	{
		switch (name)
		{
			case "START":
			case "Menu": Menu(); break;
			case "Loading": Loading(); break;
			case "settings": Settings(); break;
			case "store":
			case "Store": Store(); break;
			case "Levelselection": VehicleSelection(); break;
			case "LEVELSELECTION": Add<levels>(Obj("levels", Vector3.zero)); break;
			case "levelcomplete": LevelComplete(); break;
			case "Levelfail": LevelFail(); break;
			case "Gamewin": GameWin(); break;
			case "carscene3": CarScene(); break;
			default:
				// Any other name starting with level in any case is a level numbered by the rest:
				// LEVEL7 builds Level(7), and a non-numeric rest throws from int.Parse; names
				// handled above, such as levelcomplete, never reach here.
				if (name.ToLowerInvariant().StartsWith("level")) Level(int.Parse(name.Substring(5)));
				else throw new ArgumentException("no scene called " + name);
				break;
		}
	}

	/// <summary>After the scene woke: a level's kit follows the vehicle that the camera spawned.</summary>
	public static void Woken(string name)
	{
		// Scenes without a JControlledCar stop here; with one, the ghost spawner, the template
		// ghost's playback, the direction arrow and the loop track are all pointed at it, and each
		// of these is expected to exist.
		JControlledCar car = (JControlledCar)UnityEngine.Object.FindObjectOfType(typeof(JControlledCar));
		if (car == null) return;
		JRecordRoute record = car.GetComponent<JRecordRoute>();
		JSpawnGhosts ghosts = (JSpawnGhosts)UnityEngine.Object.FindObjectOfType(typeof(JSpawnGhosts));
		ghosts.record = record;
		ghosts.original.playback = record;
		((JShowDirection)UnityEngine.Object.FindObjectOfType(typeof(JShowDirection))).car = car;
		((loopTrackCs)UnityEngine.Object.FindObjectOfType(typeof(loopTrackCs))).car = car.transform;
	}

	static void Menu()
	{
		Tex("menubg", 0, 0);
		Texs("title,0.585,0.9 edition,0.3,0.9 tap,0.7,0.5 store,0.57,0.35 moregames,0.71,0.2 settings,0.86,0.65 google,0.3,0.8 achievements,0.5,0.8 lboard,0.7,0.8");
		Add<menu>(Obj("menu", Vector3.zero));
	}

	static void Loading()
	{
		Text("loadText", 0, 0, "Loading...");
		Tex("wheel", 0, 0);
		Tex("wheelbase", 0, 0);
		Add<Loading>(Obj("loading", Vector3.zero)).wheelTexture = Blank("loadingwheel");
	}

	static void Settings()
	{
		Tex("menubg", 0, 0);
		Texs("BG2,0.3,0.5 promiseapp,0.3,0.7 title,0.4,0.85 bribevia,0.05,0.9 copyright,0.7,0.9 mgames,0.2,0.95 mute,0.4,0.95 fb,0.6,0.95 home,0.8,0.95");
		// mute is found by name, so it has to come after Texs created that texture.
		Add<mute>(GameObject.Find("mute"));
		Add<settings>(Obj("settings", Vector3.zero));
	}

	static void Store()
	{
		Texs("title,0.45,0.95 home,0.3,0.9 mgames,0.5,0.9 Noads,0.9,0.43 trucks,0.38,0.9 levels,0.9,0.55 lock1,0.12,0.9 lock2,0.4,0.9 lock3,0.64,0.9");
		Store store = Add<Store>(Obj("store", Vector3.zero));
		store.storetitle = Tex("storetitle", 0.45, 0.75).gameObject;
	}

	static void VehicleSelection()
	{
		Tex("BG", 0, 0);
		Texs("store,0.85,0.85 fbshare,0.6,0.85 lock3,0.2,0.3 lock4,0.4,0.3 lock5,0.6,0.3 home,0.02,0.85 title,0.4,0.92");
		Text("Tap", 0.4, 0.2, "Tap a vehicle to select it");
		Text("complete3", 0.2, 0.25, "Complete level 3");
		Text("complete6", 0.4, 0.25, "Complete level 5");
		Text("complete9", 0.6, 0.25, "Complete level 7");
		MainCamera(Vector3.zero);
		Obj("bgcube", new Vector3(0, 0, 20));
		GameObject bikes = Obj("Bikes", Vector3.zero);
		// Five bus boxes 4 units apart along x at z 10, the same step as select.increase; nxt and
		// prev sit below on either side.
		for (int i = 1; i <= 5; i++) Box("bus" + i, new Vector3((i - 1) * 4, 0, 10), new Vector3(2, 1, 1), false, bikes);
		Box("nxt", new Vector3(4, -3, 10), new Vector3(1, 1, 1), false, bikes);
		Box("prev", new Vector3(-4, -3, 10), new Vector3(1, 1, 1), false, bikes);
		GameObject selection = Obj("selection", Vector3.zero);
		Add<selectedBikeData>(selection);
		SelectCar select = Add<SelectCar>(selection);
		select.Bikes = bikes;
		select.increase = 4;
		select.next = new GUIStyle();
		select.next.normal.background = Blank("nextarrow");
		select.prev = new GUIStyle();
		select.prev.normal.background = Blank("prevarrow");
		select.prev1 = new GUIStyle();
	}

	static void LevelComplete()
	{
		Texs("level,0.3,0.9 complete,0.5,0.9 nextlevel,0.73,0.3 home,0.61,0.3 mgames,0.85,0.3 retry,0.48,0.3 fbl,0.35,0.3 score,0.9,0.45 totalscore,0.9,0.35 rewards,0.9,0.6 lBorad,0.9,0.8 google,0.9,0.9 Achievements,0.9,0.7");
		Levelcomplete screen = Add<Levelcomplete>(Obj("levelcomplete", Vector3.zero));
		// background and title are made separately so their objects can be handed to the screen.
		screen.background = Tex("BG", 0, 0).gameObject;
		screen.title = Tex("title", 0.12, 0.6).gameObject;
	}

	static void LevelFail()
	{
		Texs("BG,0,0.5 rate,0.05,0.9 title,0.12,0.8 nextlevel,0.73,0.3 home,0.61,0.3 mgames,0.85,0.3 retry,0.48,0.3 fb,0.2,0.9 score,0.9,0.45 totalscore,0.9,0.35 lBorad,0.9,0.8 text,0.9,0.9 Achievements,0.9,0.7");
		Add<levelfail>(Obj("levelfail", Vector3.zero));
	}

	static void GameWin()
	{
		Texs("BG,0,0 BG2,0.3,0.6 rate,0.05,0.9 title,0.12,0.8 nextlevel,0.73,0.3 home,0.61,0.3 mgames,0.85,0.3 retry,0.48,0.3 fbg,0.42,0.5 score,0.9,0.45 totalscore,0.9,0.35 lBorad,0.9,0.8 google,0.9,0.9 Achievements,0.9,0.7");
		Add<Gamewin>(Obj("gamewin", Vector3.zero));
	}

	static GameObject Zombie(string name, Vector3 position, GameObject parent)
	{
		GameObject z = Obj(name, position, parent);
		CharacterController cc = Add<CharacterController>(z);
		cc.center = new Vector3(0, 1, 0);
		Animation anim = Add<Animation>(z);
		zombiehit hit = Add<zombiehit>(z);
		hit.animat = anim;
		hit.j = 5;
		hit.bloodsoud = new AudioClip { name = "blood" };
		MineBotAI ai = Add<MineBotAI>(z);
		ai.anim = anim;
		ai.waypoint = new Transform[1];
		Status status = Add<Status>(z);
		// Both corpse slots hold the same deadbody asset.
		status.deadbody = new[] { (GameObject)Resources.assets["deadbody"], (GameObject)Resources.assets["deadbody"] };
		// The hit box is a child named Root with Hit_Body, whose RootObject points back at the
		// zombie.
		GameObject part = Box("Root", new Vector3(0, 1, 0), new Vector3(1.2f, 2.2f, 1.2f), false, z);
		Add<Hit_Body>(part).RootObject = z;
		return z;
	}

	static void Level(int n)
	{
		// The camera stands behind and above the origin; newsmoothfollow gets two waypoints and a
		// TextMesh timer, and the same camera also carries AS_ActionCamera.
		Camera cam = MainCamera(new Vector3(0, 3, -5));
		newsmoothfollow follow = Add<newsmoothfollow>(cam.gameObject);
		follow.waypoints = new[] { Obj("waypoint1", new Vector3(0, 5, -10)).transform, Obj("waypoint2", new Vector3(5, 5, 0)).transform };
		follow.timerset = Add<TextMesh>(Obj("timer", Vector3.zero));
		Add<AS_ActionCamera>(cam.gameObject);
		Obj("Playerpos", Vector3.zero);
		// The floor runs along z from -50 to 350: 400 long, centred at 150, with its top at 0.
		Box("FLOOR", new Vector3(0, -0.5f, 150), new Vector3(12, 1, 400));

		Tex("hurteffect", 0, 0);
		Tex("Health", 0.02, 0.9);
		Text("Healthtext", 0.02, 0.85, "Health");
		GUITexture pause = Tex("pausescreen", 0, 0);
		pause.pixelInset = new Rect(0, 0, 1280, 720);
		Add<pausescreen>(pause.gameObject);
		// The five buttons are made as children of the pause texture, which then lets mute be
		// found among them by name.
		foreach (string b in new[] { "retry", "mute", "quit", "mgames", "resume" }) Tex(b, 0, 0, pause.gameObject);
		Add<mute>(pause.transform.Find("mute").gameObject);
		GUITexture alert = Tex("Alertimage", 0.3, 0.6);
		alert.pixelInset = new Rect(0, 0, 320, 90);
		Add<_boost>(alert.gameObject);
		Tex("targetcircle", 0.48, 0.48);
		Text("levelcomplete", 0.4, 0.5, "LEVEL CLEAR");
		Tex("Reverse", 0.5, 0);
		GameObject controls = Obj("Hidecontrols", Vector3.zero);
		Tex("fire", 0.85, 0.1, controls);
		Tex("rocket", 0.85, 0.3, controls);
		Tex("zoom", 0.85, 0.5, controls);
		// gunmove goes on the gunpad, whose inset is widened to 300 by 300 after the component is
		// added.
		Add<gunmove>(Tex("gunpad", 0.05, 0.1, controls).gameObject).guiTexture.pixelInset = new Rect(0, 0, 300, 300);
		Tex("gametheme", 0.2, 0.3).pixelInset = new Rect(0, 0, 640, 360);
		// Only level 1 gets these extra textures; n changes nothing else.
		if (n == 1) Texs("gamecontrols,0.3,0.62 tapzoom,0.3,0.7 tapshoot,0.5,0.7 welldone,0.4,0.75 destroyit,0.6,0.75 shootnow,0.5,0.62");
		Add<leveltarget>(Obj("leveltarget", Vector3.zero));

		GameObject points = Obj("grabpoints", Vector3.zero);
		for (int i = 0; i < 3; i++) Obj("grab" + i, new Vector3(i - 1, 0, 3), points);
		Add<ParticleEmitter>(Obj("Blood_Splatter", new Vector3(0, -20, 0)));
		// For i from 1 to 5 a trigger wall sits at z 40i and a spawn point 12 further on with two
		// zombies 3 apart: i = 2 gives a trigger at 80 and zombies at 92 and 95.
		for (int i = 1; i <= 5; i++)
		{
			float z = 40 * i;
			Box("Trigger" + i, new Vector3(0, 1, z), new Vector3(12, 4, 1), true);
			GameObject spawn = Obj("spawnpoint" + i, new Vector3(0, 0, z + 12));
			Zombie("zombie" + i + "a", Vector3.zero, spawn);
			Zombie("zombie" + i + "b", new Vector3(0, 0, 3), spawn);
		}
		// The level-clear wall at 240 lies beyond the last zombies at 212 and 215.
		Box("LEVELCLEAR", new Vector3(0, 1, 240), new Vector3(12, 4, 1), true);

		// one of each level prop
		GameObject chute = Box("parachutezombie", new Vector3(4, 15, 30), new Vector3(1, 2, 1));
		Add<Rigidbody>(chute);
		Add<parachute>(chute);
		Obj("Parachute", new Vector3(0, 2, 0), chute);
		Obj("female", Vector3.zero, chute);
		GameObject enemy = Box("enemyvehicle", new Vector3(0, 0, 66), new Vector3(2, 2, 4));
		enemy.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		Add<Rigidbody>(enemy).isKinematic = true;
		Add<Aivehicledestroy>(enemy).point = Obj("point", new Vector3(0, 3, 0), enemy);
		Obj("chassis", new Vector3(0, 1, 0), enemy);
		Obj("cabin", new Vector3(0, 2, 1), enemy);
		GameObject obstacle = Box("obstacle", new Vector3(-5, 1, 20), new Vector3(2, 2, 2));
		obstacle.tag = "obstacle";
		wpobstacle mover = Add<wpobstacle>(obstacle);
		// Given two waypoints ten units apart across the floor, with loop set.
		mover.waypoints = new[] { Obj("obstaclewp1", new Vector3(5, 1, 20)).transform, Obj("obstaclewp2", new Vector3(-5, 1, 20)).transform };
		mover.loop = true;
		loopTrackCs loop = Add<loopTrackCs>(Obj("looptrack", Vector3.zero));
		loop.loopTrack = Obj("track1", new Vector3(0, 0, -430));
		loop.loopTrack1 = Obj("track2", Vector3.zero);
		JSpawnGhosts ghosts = Add<JSpawnGhosts>(Obj("ghosts", Vector3.zero));
		GameObject ghost = Obj("ghostcar", Vector3.zero);
		Add<Rigidbody>(ghost).isKinematic = true;
		ghosts.original = Add<JGhostCar>(ghost);
		ghosts.original.wheels = Wheels(ghost);
		// The ghost car is set inactive after its wheels are added; the spawner holds its
		// JGhostCar as original, and Woken later gives it a playback.
		ghost.SetActive(false);
		JFinish finish = null;
		foreach (float z in new[] { 25f, 62f })
		{
			// Two finish lines at z 25 and 62 share the spawner; the arrow gets the one at 62, as
			// finish keeps the last value of the loop.
			finish = Add<JFinish>(Box("finish" + z, new Vector3(0, 1, z), new Vector3(12, 4, 1), true));
			finish.ghosts = ghosts;
		}
		Add<JShowDirection>(Obj("arrow", new Vector3(0, 3, 0))).finish = finish;
		// The teleport trigger at z 72 has its dest at z 77.
		Add<JTeleport>(Box("teleport", new Vector3(0, 1, 72), new Vector3(12, 4, 1), true)).dest = Obj("teleportdest", new Vector3(0, 0, 77)).transform;
		GameObject shell = Box("shell", new Vector3(-4, 5, 10), new Vector3(0.3f, 0.3f, 0.6f));
		Add<Rigidbody>(shell);
		ShellDrop drop = Add<ShellDrop>(shell);
		drop.ParticleHit = (GameObject)Resources.assets["spark"];
		drop.Sounds = new[] { new AudioClip { name = "shell" } };
		GameObject effect = Obj("effect", new Vector3(0, -10, 0));
		Add<NcDetachObject>(effect).m_LinkGameObject = Obj("effectlink", new Vector3(0, -10, 0));
		// The linked object also carries EffectScriptSample, reached back through NcDetachObject.
		Add<EffectScriptSample>(effect.GetComponent<NcDetachObject>().m_LinkGameObject);
		Add<EffectScriptSample>(effect);
		Add<NcDisableDelayActive>(effect);
		Add<NcDontActive>(Obj("effectonce", new Vector3(0, -10, 0)));
		Add<bjoystick>(Obj("joystick", Vector3.zero)).circle = Blank("circle");
	}

	static void CarScene()
	{
		// The camera is 30 units above (-11, 0, 40), looking straight down at it.
		MainCamera(new Vector3(-11, 30, 40)).transform.LookAt(new Vector3(-11, 0, 40));
		// Along x = -11 the floor spans z -10 to 100, and the checkpoint1, Prefinish and finish
		// triggers lie at z 30, 80 and 90.
		Box("FLOOR", new Vector3(-11, -0.5f, 45), new Vector3(10, 1, 110));
		Box("checkpoint1", new Vector3(-11, 1, 30), new Vector3(10, 4, 1), true);
		Box("Prefinish", new Vector3(-11, 1, 80), new Vector3(10, 4, 1), true);
		Box("finish", new Vector3(-11, 1, 90), new Vector3(10, 4, 1), true);
		GameObject car = Obj("car", new Vector3(-11, 0.52f, 0));
		Add<Rigidbody>(car).mass = 100;
		BoxCollider body = Add<BoxCollider>(car);
		body.size = new Vector3(2, 1, 4);
		body.center = new Vector3(0, 1, 0);
		WheelData[] wheels = Wheels(car);
		carscene3 drive = Add<carscene3>(car);
		// Wheels 0 and 1 are the front pair from Wheels, so they become frontleft and frontright.
		drive.frontleft = wheels[0].col;
		drive.frontright = wheels[1].col;
		drive.gearratio = new[] { 12f, 9f, 7f, 5.5f, 4.5f, 3.5f };
		drive.engtorque = 600;
		drive.gtext = Text("gtext", 0.05, 0.9);
	}
}
