// The level scenes (Level1 ... Level9 share one layout) and the resources they load. The field: a path along x from
// the enemy start at x -6 to the castle at x 6, an alternate path through the gates at z -2, bases beside them; the
// main camera looks down on it from its pivot, so the field fills the middle of the screen and the level's
// buttons sit in the top and bottom rows of the grid.
using UnityEngine;

public partial class Host
{
	/// <summary>Bases north of the path, facing it, then between the two paths, facing the main one.</summary>
	public static readonly Vector3[] BasePlaces = { new Vector3(-4, 0, 1), new Vector3(-2, 0, 1), new Vector3(0, 0, 1), new Vector3(2, 0, 1), new Vector3(4, 0, 1),
		new Vector3(-3, 0, -1), new Vector3(-1, 0, -1), new Vector3(1, 0, -1), new Vector3(3, 0, -1) };
	/// <summary>
	/// StartCash becomes the game's startCash and Flags the Finish's flags in BuildLevel, so both
	/// sides read the same numbers.
	/// </summary>
	public const int StartCash = 250, Flags = 5;
	/// <summary>
	/// The order matters: index i is paired with weaponType {2, 3, 1, 4}[i] in AddLevels, so
	/// Martillo is 2 (hammer), Laser 3, Catapult 1 and Arbalet 4.
	/// </summary>
	static readonly string[] TowerNames = { "Martillo", "Laser", "Catapult", "Arbalet" };

	/// <summary>
	/// Registers the nine level scenes and a builder for every resource they load; each builder is
	/// a lambda that makes a fresh object graph when it is called.
	/// </summary>
	void AddLevels()
	{
		// All nine levels share one layout: each name maps to the same BuildLevel.
		for (int i = 1; i <= 9; i++) Engine.AddScene("Level" + i, BuildLevel);
		// Menu builders set slot before their buttons are made; cell 80 is row 8, column 0, whose
		// centre is (40/800, 1 - 408/480) = (0.05, 0.15), so TurretMenu and SellUpgradeMenu fill
		// the bottom two rows of the grid.
		Engine.AddResource("ProgressBar", () => Script<InstallUpdateTurret>("ProgressBar", Vector3.zero).gameObject);
		Engine.AddResource("TurretMenu", () => Menu<TurretMenu>(80));
		Engine.AddResource("SellUpgradeMenu", () => Menu<SellUpgradeMenu>(90));
		// Cell 10 starts row 1, just under the HUD texts in row 0.
		Engine.AddResource("MagicMenu", () => Menu<MagicMenu>(10));
		Engine.AddResource("Pausa", () => Popup<Pausa>(14).gameObject);
		Engine.AddResource("BaseSelected", () => new GameObject("BaseSelected"));
		// Each foreach iteration has its own hint variable, so every lambda builds its own marker
		// name.
		foreach (string hint in new[] { "MagicHelp", "UpgradeHelp", "MagicPowerHelp", "CastleHelp", "StartHelp", "BothHelp" })
			Engine.AddResource(hint, () => Marker(hint));
		Engine.AddResource("Mano", () => Hand("Mano", false, false));
		Engine.AddResource("Zoom", () => Hand("Zoom", true, false));
		Engine.AddResource("Tap", () => Hand("Tap", false, true));
		for (int i = 0; i < TowerNames.Length; i++)
		{
			// Copying the index is needed because a for loop's variable is shared by all
			// iterations; without the copy, every lambda would read 4 and index past the end of
			// TowerNames.
			int weapon = i;
			Engine.AddResource("Towers/" + TowerNames[i], () => Tower(TowerNames[weapon], new[] { 2, 3, 1, 4 }[weapon]));
		}
		Engine.AddResource("Towers/MagicHouse", MagicHouseTower);
		for (int i = 1; i <= 7; i++)
		{
			// Same copy as above; kind runs from 1 to 7 and sets each monster's health and speed.
			int kind = i;
			Engine.AddResource("Monsters/Monster" + i, () => MonsterPrefab(kind));
		}
		for (int i = 1; i <= 3; i++)
		{
			// Declared inside the loop so each closure keeps its own name; Stone projectiles name
			// these same Explotion1 to Explotion3 by level.
			string name = "Explotion" + i;
			Engine.AddResource(name, () => Effect(name, "Explotion", 1.2f));
		}
		Engine.AddResource("BlackHole", () => Effect("BlackHole", "Hole", 0.8f));
		Engine.AddResource("Towers/Carrito", () =>
		{
			GameObject car = Effect("Carrito", "SuperPower", 0.6f);
			car.AddComponent<AudioSource>();
			car.AddComponent<Carrito>().clip = new AudioClip("carHit", 0.5f);
			return car;
		});
		Engine.AddResource("Spirit", () =>
		{
			GameObject spirit = new GameObject("Spirit");
			spirit.AddComponent<RaiseSpirit>();
			spirit.AddComponent<Renderer>().sharedMaterial = new Material("spirit");
			return spirit;
		});
		foreach (string effect in new[] { "Lightbeams", "VaiVui", "SmallExplotion", "BlueBlood", "BigExplotion", "MonsterSelected" })
			Engine.AddResource(effect, () => new GameObject(effect));
		Engine.AddResource("Finalwave", () =>
		{
			// A 200 by 40 GUITexture centred on its object, which Finalwave then moves.
			GameObject banner = Mark("Finalwave", 200, 40);
			banner.AddComponent<Finalwave>();
			return banner;
		});
		// Cell 85 is row 8, column 5.
		Engine.AddResource("Victory", () => Popup<Victory>(85).gameObject);
		Engine.AddResource("embrujado", () => new Material("embrujado"));
		foreach (string clip in new[] { "Vai", "Vui", "HammerEffect" })
			Engine.AddResource(clip, () => new AudioClip(clip, 0.3f));
	}

	/// <summary>A trigger box with that tag, as the traps and spells leave on the field.</summary>
	static GameObject Effect(string name, string tag, float size)
	{
		// A trigger with equal x and z sides and height 1, made at the origin with no parent.
		GameObject g = Box(name, null, Vector3.zero, new Vector3(size, 1, size), true);
		g.tag = tag;
		return g;
	}

	void BuildLevel()
	{
		// Level buttons start again at cell 0, the top row; the Fill calls below continue from
		// where the previous one stopped, so reordering them moves buttons between cells.
		slot = 0;
		game g = Make("Turrets", null, Vector3.zero).AddComponent<game>();
		g.startCash = StartCash;
		g.startMagic = 50;
		g.magic1 = 60;
		g.magic2 = 80;
		g.magic3 = 80;
		g.magic4 = 40;
		// Prices(50, 60, 80) yields (50, 25), (60, 55), (80, 95): each level's own price, then
		// half of everything paid up to it, in integer division.
		g.martillo = new Martillo { @object = "Martillo", price = Prices(50, 60, 80) };
		g.laser = new LaserObj { @object = "Laser", price = Prices(80, 90, 120) };
		g.catapult = new CatapultObj { @object = "Catapult", price = Prices(70, 80, 110) };
		g.arbalet = new Arbalet { @object = "Arbalet", price = Prices(60, 70, 100) };
		g.magic = new Magic { @object = "MagicHouse", price = Prices(90, 100, 140) };
		g.castlePrice = new[] { 150, 250 };
		// The float is a horizontal position with y fixed at 0.98, so the HUD groups sit across
		// the top at x 0.08, 0.28, 0.48 and 0.68, each shadow on its text's spot.
		g.cashText = Text("Money", "cash", 0.08f);
		g.cashText2 = Text("Money", "cashShadow", 0.08f);
		g.magicText = Text("Magic", "magicPoints", 0.28f);
		g.magicText2 = Text("Magic", "magicShadow", 0.28f);
		// Runs after the fields above are set, because Fill only fills null fields; it also gives
		// the game an AudioSource if it has none.
		Fill(g, "");

		// The main path runs straight along z 0 from the enemy start at x -6 to the finish at x 6.
		Path("Path", new Vector3(-6, 0, 0), new Vector3(-4.5f, 0, 0), new Vector3(-3, 0, 0), new Vector3(-1.5f, 0, 0), new Vector3(0, 0, 0),
			new Vector3(1.5f, 0, 0), new Vector3(3, 0, 0), new Vector3(4.5f, 0, 0), new Vector3(5.5f, 0, 0), new Vector3(6, 0, 0));
		// The alternate path leaves and rejoins the main one at the same end points and runs along
		// z -2 in between, past the gates.
		Path("Path2", new Vector3(-6, 0, 0), new Vector3(-5, 0, -1), new Vector3(-4, 0, -2), new Vector3(-2, 0, -2), new Vector3(0, 0, -2),
			new Vector3(2, 0, -2), new Vector3(4, 0, -2), new Vector3(5, 0, -1), new Vector3(5.5f, 0, -0.5f), new Vector3(6, 0, 0));

		GameObject pivot = Make("CameraPivot", null, Vector3.zero);
		// The pivot is at the origin, so LookRotation of the negated position aims the camera at
		// the field's centre.
		GameObject main = Make("MainCamera", pivot.transform, new Vector3(0, 9, -7));
		main.transform.rotation = Quaternion.LookRotation(-main.transform.position);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.AddComponent<AudioSource>().clip = new AudioClip("levelMusic", 120);
		main.AddComponent<ZoomPan>();
		// Starts inactive, so of the two objects tagged MainCamera only the intro camera is active
		// at first; FlyThrough holds a reference to this one.
		main.active = false;
		GameObject intro = Make("IntroCamera", null, new Vector3(20, 20, -9));
		intro.transform.eulerAngles = new Vector3(40, 0, 0);
		intro.tag = "MainCamera";
		intro.AddComponent<Camera>();
		FlyThrough fly = intro.AddComponent<FlyThrough>();
		fly.mainCamera = main;
		fly.damping = 0;
		Make("FingerGestures", null, Vector3.zero).AddComponent<FingerGestures>();

		for (int i = 0; i < BasePlaces.Length; i++)
		{
			GameObject b = Box("Base" + (i + 1), null, BasePlaces[i], new Vector3(0.8f, 0.2f, 0.8f), false);
			b.tag = "Base";
			// A base north of the path (z 1) gets forward (0, 0, -1) and one between the paths (z
			// -1) gets (0, 0, 1), so every base faces the main path.
			b.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -BasePlaces[i].z));
			// Base.SetActiveInactive toggles this renderer and the box collider together.
			b.AddComponent<Renderer>().sharedMaterial = new Material("base");
			b.AddComponent<Base>();
		}
		// Places the hint one unit above the first base, at (-4, 1, 1).
		Marker("BaseHelp").transform.position = BasePlaces[0] + new Vector3(0, 1, 0);
		Finish finish = Box("Finish", null, new Vector3(6, 0.3f, 0), new Vector3(0.6f, 1, 0.6f), true).AddComponent<Finish>();
		finish.tag = "Finish";
		finish.flags = Flags;
		finish.flagsText = Text("Flags", "flags", 0.48f);
		finish.flagsText2 = Text("Flags", "flagsShadow", 0.48f);
		// A solid box tagged Turret beyond the finish.
		Box("CastleCollider", null, new Vector3(7, 0.5f, 1.5f), Vector3.one, false).tag = "Turret";
		GameObject post = Make("GatesPost", null, new Vector3(0, 0, -2.6f));
		post.AddComponent<AudioSource>();
		GatesHealth gates = Box("Gates", post.transform, new Vector3(0, 0.3f, -2), new Vector3(0.4f, 1, 1), true).AddComponent<GatesHealth>();
		gates.health = 100;
		gates.gates2 = Make("Gates2", post.transform, new Vector3(0.5f, 0, -2));
		// The prefix renames filled children: a field foo becomes gatesFoo.
		Fill(gates, "gates");

		EnemyStartPoint start = Make("EnemyStartPoint", null, new Vector3(-6, 0, 0)).AddComponent<EnemyStartPoint>();
		start.waveNoText = Text("Waves", "wave", 0.68f);
		start.waveNoText2 = Text("Waves", "waveShadow", 0.68f);
		// Lerp at thirds places the four arrows at x -5, -3, -1 and 1.
		start.flechas1 = Arrows("Arrows", new Vector3(-5, 0, 0), new Vector3(1, 0, 0));
		start.flechas2 = Arrows("Arrows2", new Vector3(-5, 0, -1), new Vector3(1, 0, -1));
		// Group arguments are monster, quantity, cost, armored, delay between enemies and delay
		// before the next group; four waves in all.
		start.waves2 = new[]
		{
			Wave(Group(Monster.Monster1, 3, 10, false, 1, 1)),
			Wave(Group(Monster.Monster2, 2, 15, false, 1, 1), Group(Monster.Monster3, 2, 15, true, 1, 1)),
			Wave(Group(Monster.Monster7, 5, 30, false, 1, 1), Group(Monster.Monster4, 2, 20, false, 1, 1), Group(Monster.Monster5, 1, 25, false, 1, 1)),
			Wave(Group(Monster.Monster7, 1, 30, false, 1, 1), Group(Monster.Monster6, 2, 20, true, 1, 0))
		};
		// Filled last, after the texts and arrows, so those assigned fields are left as they are.
		Fill(start, "");

		GameObject fps = Make("FPS", null, new Vector3(0.95f, 0.02f, 0));
		fps.AddComponent<GUIText>();
		fps.AddComponent<FramesPerSecond>();
	}

	static Vector2[] Prices(params int[] build)
	{
		// Row i holds the price of level i and half the running total paid through level i.
		Vector2[] table = new Vector2[build.Length];
		int paid = 0;
		for (int i = 0; i < build.Length; i++)
		{
			paid += build[i];
			table[i] = new Vector2(build[i], paid / 2);
		}
		return table;
	}

	/// <summary>A GUIText in a HUD group (made on first use) at that height from the top.</summary>
	static GUIText Text(string group, string name, float x)
	{
		// The first text of a group makes its parent; later ones find it, so cash and cashShadow
		// share the Money object.
		GameObject g = GameObject.Find(group) ?? Make(group, null, Vector3.zero);
		return Make(name, g.transform, new Vector3(x, 0.98f, 0)).AddComponent<GUIText>();
	}

	static void Path(string name, params Vector3[] nodes)
	{
		iTweenPath p = Make(name, null, Vector3.zero).AddComponent<iTweenPath>();
		// The path is registered under the same name as its object.
		p.pathName = name;
		p.nodes = nodes;
	}

	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject g = Make(name, parent, position);
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return g;
	}

	/// <summary>Four arrows with their own materials, pulsed by Flechas.</summary>
	static GameObject Arrows(string name, Vector3 from, Vector3 to)
	{
		// Each arrow gets its own new Material, so Flechas can change one arrow's alpha without
		// touching the others, and Show reads them one by one.
		GameObject g = Make(name, null, from);
		Flechas f = g.AddComponent<Flechas>();
		GameObject[] arrows = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			arrows[i] = Make(name + (i + 1), g.transform, Vector3.Lerp(from, to, i / 3f));
			arrows[i].AddComponent<Renderer>().sharedMaterial = new Material("arrow");
		}
		f.flecha1 = arrows[0];
		f.flecha2 = arrows[1];
		f.flecha3 = arrows[2];
		f.flecha4 = arrows[3];
		return g;
	}

	/// <summary>
	/// Wraps the groups into one wave.
	/// </summary>
	static Waves Wave(params WaveConfig[] groups) { return new Waves { waveConfig = groups }; }

	static WaveConfig Group(Monster monster, int quantity, int cost, bool armored, float delayXEnemy, float delayNext)
	{
		return new WaveConfig { monster = monster, quantity = quantity, cost = cost, armored = armored, delayXEnemy = delayXEnemy, delayNext = delayNext };
	}

	/// <summary>A menu opened at the origin, its buttons in grid cells from firstCell.</summary>
	GameObject Menu<T>(int firstCell) where T : MonoBehaviour
	{
		// The root stays at the origin, so each button keeps the position of its grid cell.
		slot = firstCell;
		return Script<T>("menu", Vector3.zero).gameObject;
	}

	/// <summary>A hint marker over the field, facing the camera pivot.</summary>
	static GameObject Marker(string name)
	{
		GameObject g = new GameObject(name);
		// The Help component is what makes Show list the marker under "also".
		g.AddComponent<Help>();
		return g;
	}

	static GameObject Hand(string name, bool zoom, bool tap)
	{
		// A 60 by 60 picture; the two flags select the zoom or tap variant.
		Mano hand = Mark(name, 60, 60).AddComponent<Mano>();
		hand.isZoom = zoom;
		hand.isTap = tap;
		hand.zoomin = new Texture2D("zoomin");
		return hand.gameObject;
	}

	/// <summary>A part of a tower with an animation of its own.</summary>
	static GameObject Part(string name, Transform parent, Vector3 position)
	{
		GameObject g = Make(name, parent, position);
		// Each part gets a clip named after it plus "Anim", half a second long.
		g.AddComponent<Animation>().AddClip(name + "Anim", 0.5f);
		return g;
	}

	/// <summary>
	/// A tower (weaponType 1 catapult, 2 hammer, 3 laser, 4 arbalet) facing along its forward: a scaffold while it is
	/// built, then three levels, each a mount with a spawn point and its projectile (the laser's is its beam).
	/// </summary>
	GameObject Tower(string name, int weaponType)
	{
		GameObject root = Box(name, null, Vector3.zero, new Vector3(0.8f, 1, 0.8f), false);
		// Raising the centre by 0.5 makes the one-unit box span the ground up to height 1.
		root.GetComponent<Collider>().center = new Vector3(0, 0.5f, 0);
		root.tag = "Turret";
		root.AddComponent<AudioSource>().clip = new AudioClip(name + "Shot", 0.3f);
		Animation animation = root.AddComponent<Animation>();
		animation.AddClip("TurretAnim", 0.5f);
		animation.AddClip("arbaletAnim2", 0.3f);
		TurretControl t = root.AddComponent<TurretControl>();
		t.weaponType = weaponType;
		t.enemyType = "ground";
		t.fireRange = 2.5f;
		t.rotationSpeed = 5;
		// Only the hammer tower stays fixed; it is also the only one given a damage of 50 with no
		// projectile.
		t.rotatable = weaponType != 2;
		// The laser deals 100, every other tower 50.
		t.damage = weaponType == 3 ? 100 : 50;
		t.rocketReloadTime = 2;
		t.weaponReady = new AudioClip("weaponReady", 0.5f);
		t.floorLevel = Make("Floor", root.transform, Vector3.zero).transform;
		t.level_1 = Make("Scaffold", root.transform, Vector3.zero);
		t.level0 = Make("Foundation", root.transform, Vector3.zero);
		// The catapult's waypoints trace an arc: up 1, then higher and forward, then down to the
		// ground one unit ahead.
		if (weaponType == 1)
		{
			t.waypoint1 = Make("Waypoint1", root.transform, new Vector3(0, 1, 0)).transform;
			t.waypoint2 = Make("Waypoint2", root.transform, new Vector3(0, 1.5f, 0.5f)).transform;
			t.waypoint3 = Make("Waypoint3", root.transform, new Vector3(0, 0, 1)).transform;
		}
		GameObject[] levels = new GameObject[3];
		Transform[] mounts = new Transform[3], spawns = new Transform[3], projectiles = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			levels[i] = Part("Level" + (i + 1), root.transform, Vector3.zero);
			mounts[i] = Part("Mount", levels[i].transform, new Vector3(0, 0.3f, 0)).transform;
			spawns[i] = Make("SpawnPoint", mounts[i], new Vector3(0, 0.3f, 0.3f)).transform;
			// A hammer strikes through a trigger tagged Chaguch, so its projectile entries stay
			// null.
			if (weaponType == 2) Box("Hammer", levels[i].transform, new Vector3(0, 0.3f, 1), new Vector3(0.5f, 0.6f, 0.5f), true).tag = "Chaguch";
			else if (weaponType == 3)
			{
				GameObject beam = Make("Beam", spawns[i], spawns[i].position);
				beam.AddComponent<LineRenderer>();
				projectiles[i] = beam.transform;
			}
			else projectiles[i] = Projectile(name + "Shot" + (i + 1), weaponType, i + 1);
		}
		t.level1 = levels[0]; t.mount1 = mounts[0]; t.rsp1 = spawns[0]; t.rocket1 = projectiles[0];
		t.level2 = levels[1]; t.mount2 = mounts[1]; t.rsp2 = spawns[1]; t.rocket2 = projectiles[1];
		t.level3 = levels[2]; t.mount3 = mounts[2]; t.rsp3 = spawns[2]; t.rocket3 = projectiles[2];
		return root;
	}

	/// <summary>A projectile prefab for the catapult (a stone) or the arbalet (a bolt), kept as an asset for the tower to copy.</summary>
	static Transform Projectile(string name, int weaponType, int level)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<TurretProperties>();
		// The stone names its explosion by level, matching the Explotion1 to Explotion3 resources.
		if (weaponType == 1) g.AddComponent<Stone>().explotion = "Explotion" + level;
		else
		{
			g.AddComponent<Rocket>();
			// Only the arbalet's bolt gets a small trigger collider; the stone has none.
			Collider c = g.AddComponent<Collider>();
			c.size = new Vector3(0.15f, 0.15f, 0.15f);
			c.isTrigger = true;
		}
		return g.transform;
	}

	GameObject MagicHouseTower()
	{
		// Built like a tower root: a one-unit box raised to stand on the ground, tagged Turret.
		GameObject root = Box("MagicHouse", null, Vector3.zero, new Vector3(0.8f, 1, 0.8f), false);
		root.GetComponent<Collider>().center = new Vector3(0, 0.5f, 0);
		root.tag = "Turret";
		root.AddComponent<AudioSource>();
		MagicHouse house = root.AddComponent<MagicHouse>();
		house.level0 = Make("Scaffold", root.transform, Vector3.zero).transform;
		house.level1 = Make("House", root.transform, Vector3.zero).transform;
		house.readyClip = new AudioClip("readyClip", 0.5f);
		return root;
	}

	/// <summary>A monster of that kind: tag "ground", a box collider, its body and helmet, walk and die clips.</summary>
	static GameObject MonsterPrefab(int kind)
	{
		GameObject g = Box("Monster" + kind, null, Vector3.zero, new Vector3(0.4f, 0.6f, 0.4f), false);
		g.GetComponent<Collider>().center = new Vector3(0, 0.3f, 0);
		g.tag = "ground";
		g.AddComponent<AudioSource>();
		Animation animation = g.AddComponent<Animation>();
		// Walk has infinite length so it loops until replaced; die lasts one second.
		animation.AddClip("walk", float.PositiveInfinity);
		animation.AddClip("die", 1);
		Enemy e = g.AddComponent<Enemy>();
		// Health grows 20 per kind: kind 1 has 80, kind 7 has 200.
		e.health = 60 + 20 * kind;
		// Speed cycles with kind mod 3: kinds 3 and 6 move at 1, kinds 1, 4 and 7 at 1.25, kinds 2
		// and 5 at 1.5.
		e.mSpeed = 1 + kind % 3 * 0.25f;
		e.hammerFactor = e.arbaletFactor = e.laserFactor = e.catapultFactor = 1;
		e.spirit = "Spirit";
		e.progressBarEmpty = new Texture2D("healthEmpty");
		e.progressBarFull = new Texture2D("healthFull");
		e.body = Make("Body", g.transform, Vector3.zero);
		e.body.AddComponent<Renderer>().sharedMaterial = new Material("monster" + kind);
		e.casco = Make("Helmet", g.transform, new Vector3(0, 0.6f, 0));
		return g;
	}
}
