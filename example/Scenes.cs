// The scenes, built in code in the place of the scene files: each object with the scripts, references and
// numbers it needs, blank textures and clips named after their fields.
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Engine.Load takes either an index or a name, so both are registered; the four gameplay
	/// scenes all share the Game builder.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene(0, "MainMenu", MainMenu);
		Engine.AddScene(1, "BikeSelect", BikeSelect);
		Engine.AddScene(2, "Mountains", Game);
		Engine.AddScene(3, "GamePlay", Game);
		Engine.AddScene(4, "GamePlay 1", Game);
		Engine.AddScene(5, "GamePlay 2", Game);
		Engine.AddScene(6, "LevelSelect", LevelSelect);
	}

	/// <summary>
	/// The position is set before the parent, and the parent setter keeps world position, so x, y
	/// and z are world coordinates even for children.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>Adds a script and fills its empty Texture and AudioClip fields with blanks named after the fields.</summary>
	static T Add<T>(GameObject go) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		// Only public fields still null after construction are filled, so values a script sets
		// itself are kept; each blank texture is 256 by 128.
		foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
			if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture(f.Name, 256, 128));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name));
		return c;
	}

	/// <summary>
	/// Textures("title_locked", 3) gives three blanks named title_locked0, title_locked1 and
	/// title_locked2.
	/// </summary>
	static Texture[] Textures(string name, int count) => Enumerable.Range(0, count).Select(i => new Texture(name + i, 256, 128)).ToArray();

	static AudioSource Sound(string name, GameObject parent = null, bool loop = false)
	{
		// Each sound gets an object of its own, named after the clip and placed under the given
		// parent.
		var source = Obj(name, parent: parent).AddComponent<AudioSource>();
		source.clip = new AudioClip(name);
		source.loop = loop;
		return source;
	}

	static Collider Box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		var box = go.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static void Ads()
	{
		var ads = Obj("Ads");
		ads.AddComponent<AdsManager>();
		ads.AddComponent<NewShowAds>();
	}

	/// <summary>Long solid boxes beside the road, for the rivals' rays; their inner faces stand at left and right.</summary>
	static void Walls(float left, float right)
	{
		// Each wall is 1 wide, with its centre half a unit outside the road: Walls(-7.5f, 7.5f)
		// puts the centres at -8 and 8, so the inner faces are at -7.5 and 7.5. Each wall is 1e6
		// long along z.
		Box(Obj("WallLeft", left - 0.5f), 1, 10, 1e6f);
		Box(Obj("WallRight", right + 0.5f), 1, 10, 1e6f);
	}

	static SmoothFollow Camera(float x, Transform target)
	{
		var follow = Add<SmoothFollow>(Obj("MainCamera", x, 3, -10, tag: "MainCamera"));
		follow.target = target;
		follow.distance_set = 4;
		follow.distanceDamping = 1;
		follow.height = 2;
		return follow;
	}

	/// <summary>Four WheelColliders facing +z under a car that faces yaw -90, each with a spinning mesh.</summary>
	static WheelCollider[] Wheels(GameObject car, out Transform frontLeft, out Transform frontRight)
	{
		Vector3 p = car.transform.position;
		// These are (x, z) offsets added in world space, whatever way the car is turned: indexes 0
		// and 1 sit 1.5 ahead along z at x -1 and +1, and their meshes are handed out as the front
		// left and front right.
		var offsets = new[] { (-1f, 1.5f), (1f, 1.5f), (-1f, -1.5f), (1f, -1.5f) };
		var wheels = new WheelCollider[4];
		var meshes = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			var wheel = Obj("Wheel", p.x + offsets[i].Item1, p.y, p.z + offsets[i].Item2, car);
			// This sets the world rotation after parenting, so every wheel faces +z even though
			// callers have already turned the car to yaw -90.
			wheel.transform.rotation = Quaternion.identity;
			wheels[i] = wheel.AddComponent<WheelCollider>();
			// The mesh is a child at the wheel's own spot; the same Transform goes into wheelspin
			// and into meshes for the out parameters.
			meshes[i] = Add<wheelspin>(wheel).wheelTransform = Obj("Mesh", wheel.transform.position.x, p.y, wheel.transform.position.z, wheel).transform;
		}
		frontLeft = meshes[0];
		frontRight = meshes[1];
		return wheels;
	}

	static void MainMenu()
	{
		Ads();
		var ui = Obj("MainUi");
		var menu = Add<MainUi>(ui);
		ui.AddComponent<AudioSource>();
		menu.objsound_ = Sound("Music", loop: true).gameObject;
		menu.spark_ = Sound("Spark", loop: true).gameObject;

		var bike = Obj("MenuBike", 0, 0.5f);
		Add<BikeControlMain>(bike);
		Add<wheelspining>(Obj("FrontWheel", 0, 0.5f, -1, bike)).x = true;
		Add<wheelspining>(Obj("BackWheel", 0, 0.5f, 1, bike)).x = true;
		// The wheels were added as children before this turn, so they turn with the bike:
		// FrontWheel, built at z -1, ends up at z +1.
		bike.transform.rotation = Quaternion.Euler(0, 180, 0);
		Camera(0, bike.transform);

		var road = Obj("Road");
		var creat = Add<CreatRoad>(road);
		creat.road_ = road;
		Walls(-7.5f, 7.5f);

		// Each car is built in the scene, then Prefab takes it and its wheel children out of the
		// scene, so they get no messages and serve as templates for MainMenuSpawn.
		var cars = new[] { "CarA", "CarB", "CarC" }.Select(name =>
		{
			var car = Obj(name, 0, 0.5f, 0, tag: "Hurdle");
			car.transform.rotation = Quaternion.Euler(0, -90, 0);
			car.AddComponent<Rigidbody>().mass = 1000;
			Box(car, 2, 3, 4);
			var ai = Add<Opponent_AI_Main>(car);
			ai.wheels_ = Wheels(car, out ai.w_l, out ai.w_r);
			ai.m_torq = 2500;
			ai.timer_AI = 1;
			ai.Ai_ = true;
			return Engine.Prefab(car);
		}).ToArray();
		// The bike is already turned here, so these world positions hold as given: the spawner
		// sits 15 along z and the DestroyMain trigger sits at -25, and both move with the bike.
		var spawner = Obj("Spawner", 0, 0.5f, 15, bike);
		spawner.transform.rotation = Quaternion.Euler(0, -90, 0);
		var spawn = Add<MainMenuSpawn>(spawner);
		spawn.cars = cars;
		spawn.time = 2;
		var end = Obj("DestroyMain", 0, 0.5f, -25, bike);
		Box(end, 20, 5, 4, true);
		Add<DestroyMain>(end);
	}

	static void BikeSelect()
	{
		Ads();
		var go = Obj("BikeSelect");
		var select = Add<BikeSelect>(go);
		go.AddComponent<AudioSource>();
		// All three display bikes share one spot, (10, 1, -7).
		select.biker_ = Enumerable.Range(0, 3).Select(i => Obj("DisplayBike" + i, 10, 1, -7)).ToArray();
		select.title_locked = Textures("title_locked", 3);
		select.title_unlocked = Textures("title_unlocked", 3);
		// One price for each display bike, in the same order; the first one is free.
		select.price_ = new[] { 0, 100, 200 };
		select.objsound_ = Sound("Music", loop: true).gameObject;
		Add<lockedscript>(Obj("Locked")).txtLocked = Obj("LockedText").AddComponent<Text>();

		var roads = Add<RoadScript_BikeSelect>(Obj("Roads"));
		// The second road piece starts 176.38 along x, and the second background piece 62 along x.
		roads.road_ = new[] { Obj("Road0"), Obj("Road1", 176.38f) };
		roads.speed = 40;
		var background = Add<BgScript_BikeSelect1>(Obj("Background"));
		background.road_ = new[] { Obj("Bg0", 0, 5, 20), Obj("Bg1", 62, 5, 20) };
		background.speed = 10;
	}

	static void LevelSelect()
	{
		Ads();
		Add<LevelSelectScript>(Obj("LevelSelect")).slider = Obj("Slider").AddComponent<Slider>();
	}

	static void Game()
	{
		Ads();
		var gc = Obj("GameController", tag: "GameController");
		var control = Add<GameControl>(gc);
		control.objsound_ = Sound("Music", loop: true).gameObject;
		// The camera starts at x 7, the bikes' starting x, with no target; the same SmoothFollow
		// is handed to every bike as maincam.
		SmoothFollow follow = Camera(7, null);
		control.cam_ = follow;
		var cam2 = Add<SmoothFollow_Cam2>(Obj("Camera2", 7, 3, -10));
		cam2.game_control = control;
		cam2.distance_set = 6;
		cam2.distanceDamping = 1;
		cam2.height = 3;

		// While a scene is being built, Engine defers Awake; the explosion and bullet templates
		// are taken out of the scene before the wake that follows the build, so their scripts
		// never wake as templates.
		var explosion = Engine.Prefab(Obj("Explosion"));
		Add<destroyThisTimed>(explosion);
		var bullet = Obj("Bullet", tag: "Bullet");
		Box(bullet, 0.3f, 0.3f, 0.3f, true);
		Add<Bullet>(bullet);
		Add<destroyThisTimed>(bullet).destroyTime = 3;
		Engine.Prefab(bullet);
		// The three bikes share the one camera and the one bullet template, and all three start
		// inactive.
		control.bikes_ = Enumerable.Range(0, 3).Select(i => Bike(i, control, follow, bullet)).ToArray();

		var roads = Add<RoadInfinite>(Obj("Roads"));
		// The second road piece starts 1996 along z.
		roads.road_ = new[] { Obj("Road0", 7), Obj("Road1", 7, 0, 1996) };
		var mountains = Add<Mountains_Distance>(Obj("Mountains", 7, 50, 1500));
		mountains.gameControl = control;
		mountains.distance = 1500;
		// Wall centres are at -8.5 and 20, so the road between the inner faces spans x -8 to 19.5.
		Walls(-8, 19.5f);

		// Ahead on the road, the bike starting at x 7: what it meets riding straight, and what it reaches by tilting.
		Thing("Boost", 7, 60, 2, true);
		Thing("Ammo", 7, 90, 2, true);
		// Names starting with "Car" get a car-sized box and all others get a rider-sized one; of
		// these three, only Car2 has its AI on.
		Rival("Rival", 3.5f, 150, false, explosion);
		Rival("Car1", 3.5f, 300, false, explosion);
		Rival("Car2", 0, 400, true, explosion);
		Thing("SideHurdle", 14, 600, 2, false);
		Thing("Hurdle", 1, 800, 2, false);
	}

	/// <summary>A box tagged with its name that DestroyPoint removes once it is left behind.</summary>
	static GameObject Thing(string name, float x, float z, float size, bool trigger)
	{
		// Thing tags each box with its own name; Rival then retags its own objects as "Enemy".
		var go = Obj(name, x, 0.5f, z, tag: name);
		Box(go, size, size, size, trigger);
		Add<DestroyPoint>(go).distance = 30;
		return go;
	}

	static void Rival(string name, float x, float z, bool ai, GameObject explosion)
	{
		bool rider = !name.StartsWith("Car");
		var car = Thing(name, x, z, 1, false);
		car.tag = "Enemy";
		car.transform.rotation = Quaternion.Euler(0, -90, 0);
		car.GetComponent<Collider>().size = rider ? new Vector3(1, 3, 2) : new Vector3(2, 3, 4);
		car.AddComponent<Rigidbody>().mass = 500;
		car.AddComponent<AudioSource>().clip = new AudioClip("engine");
		var opponent = Add<Opponent_AI>(car);
		opponent.wheels_ = Wheels(car, out opponent.w_l, out opponent.w_r);
		opponent.m_torq = 1000;
		opponent.timer_AI = 2;
		opponent.Ai_ = ai;
		opponent.explode = explosion;
	}

	static GameObject Bike(int i, GameControl control, SmoothFollow follow, GameObject bullet)
	{
		// All three bikes start at the same spot, x 7 and z 0, tagged Player.
		var bike = Obj("Bike" + i, 7, 0.5f, 0, tag: "Player");
		bike.AddComponent<Rigidbody>().mass = 100;
		// Two boxes: a solid 1×2×2.5 body first, then a wide 8×2×10 trigger;
		// GetComponent<Collider> returns the first of the two.
		Box(bike, 1, 2, 2.5f);
		Box(bike, 8, 2, 10, true);
		bike.AddComponent<AudioSource>();
		var anim = bike.AddComponent<Animator>();
		anim.runtimeAnimatorController = new PlayedController(false);
		// While the bike plays "Action", GetCurrentAnimatorStateInfo(...).IsTag("Stunt") is true.
		anim.stateTags["Action"] = "Stunt";
		var control_ = Add<BikeControl>(bike);
		control_.anim = anim;
		control_.game_control = control;
		control_.maincam = follow;
		// FrontWheel is built at z -1 and BackWheel at z +1; after the bike's turn to yaw 180,
		// their places swap, with the front at +1.
		control_.wheel_front = Obj("FrontWheel", 7, 0.5f, -1, bike).AddComponent<WheelCollider>();
		control_.wheel_back = Obj("BackWheel", 7, 0.5f, 1, bike).AddComponent<WheelCollider>();
		foreach (WheelCollider w in new[] { control_.wheel_front, control_.wheel_back })
			Add<wheelspin>(w.gameObject).wheelTransform = Obj("Mesh", 7, 0.5f, w.transform.position.z, w.gameObject).transform;
		control_.nos_ = new[] { Obj("Flame0", 7.2f, 0.5f, 1.3f, bike), Obj("Flame1", 6.8f, 0.5f, 1.3f, bike) };
		// Both nitro flames start hidden.
		foreach (GameObject flame in control_.nos_) flame.SetActive(false);
		control_.cheer = Sound("Cheer", bike);
		control_.ohNo = Sound("OhNo", bike);
		control_.ammo_collect = Sound("AmmoCollect", bike);
		control_.nitros_ = Sound("NitroSound", bike);
		control_.showcash_anim10 = Popup("Cash10", bike);
		control_.showcash_anim15 = Popup("Cash15", bike);

		var rider = Obj("Rider", 7, 0.5f, 0, bike);
		// The rider has an AudioSource of its own with the gunshot clip, and its own
		// PlayedController, set up for the rider.
		rider.AddComponent<AudioSource>().clip = new AudioClip("gunshot");
		var riderAnim = rider.AddComponent<Animator>();
		riderAnim.runtimeAnimatorController = new PlayedController(true);
		var biker = Add<BikerControl>(rider);
		biker.animator = riderAnim;
		biker.gun_inhand = Obj("GunInHand", 7, 1, 0, rider);
		biker.gun_inhand.SetActive(false);
		biker.gun_pocket = Obj("GunPocket", 7, 1, 0, rider);
		biker.target_rotation = Obj("Aim", 7, 1.5f, 0, rider);
		biker.bullet_point = Obj("BulletPoint", 7, 1.5f, -1, rider);
		// This world yaw of 180 is set while the bike is still unturned; the bike's own turn to
		// 180 below adds to it, so the point ends at z +1 facing +z, the riding direction.
		biker.bullet_point.transform.rotation = Quaternion.Euler(0, 180, 0);
		biker.bullet = bullet;
		control_.anim_biker = riderAnim;
		control_.biker_ = biker;
		control_.cur_body_hide = rider;

		var doll = Obj("Ragdoll", 7, 1, 0, bike);
		doll.AddComponent<Rigidbody>().mass = 10;
		doll.SetActive(false);
		// Both ragdoll fields hold the same inactive object.
		control_.rg_doll = control_.rg_doll_rigid = doll;
		Add<setscore>(bike);
		// Built facing +z, then turned to face the way the scripts expect: yaw 180, riding toward +z.
		bike.transform.rotation = Quaternion.Euler(0, 180, 0);
		// Bikes start inactive; SetActive(true) later wakes each one and its active children.
		bike.SetActive(false);
		return bike;
	}

	static GameObject Popup(string name, GameObject parent)
	{
		var popup = Obj(name, 7, 2, 0, parent);
		// Each popup has its own Animator, which ShowCash replays.
		Add<ShowCash>(popup).anim = popup.AddComponent<Animator>();
		return popup;
	}
}
