// The example start: does the engine's part. It builds the game scene in code, as the scene file would hold
// it (objects, tags, names and inspector values; art and sound are blank named placeholders), runs its frames
// on the engine stand-in and takes the player's input line by line from standard input (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	// The inspector: OBJECT COMPONENT FIELD VALUE, a list as NAME,NAME.
	const string Inspector = @"GeneralScripts GameplayScript pauseBtn pause
GeneralScripts GameplayScript fireBtn fire
GeneralScripts GameplayScript zoomBtn zoom
GeneralScripts GameplayScript gunBtn gun
GeneralScripts GameplayScript pistolBtn pistol
GeneralScripts GameplayScript movementBtn movement
GeneralScripts GameplayScript resumeButton resume
GeneralScripts GameplayScript menuButton menu
GeneralScripts GameplayScript restartButton restart
GeneralScripts GameplayScript paused paused
GeneralScripts GameplayScript resumeBtn resumeBtn
GeneralScripts GameplayScript menuBtn menuBtn
GeneralScripts GameplayScript gameOver gameOver
GeneralScripts GameplayScript restart restartBtn
GeneralScripts GameplayScript dinos dinos
GeneralScripts GameplayScript bullets bullets
GeneralScripts GameplayScript blood blood
GeneralScripts GameplayScript deathSound death
muzzle Fire flash flash
muzzle Fire bullet bullet
muzzle Fire fireRate 0.125
muzzle Fire fireSound fire
muzzle Fire reloadSound reload
weapons GunChange gun gunModel
weapons GunChange pistol pistolModel
weapons GunChange gunSound gunSwitch
weapons GunChange pistolSound pistolSwitch
gunModel WeaponScript GunType MACHINE_GUN
WeaponManager WeaponManager SelectedWeapon gunModel
WeaponManager AmmoDisplay bulletsLeft 30
WeaponManager AmmoDisplay clips 3
EnemyController EnemyController SpwanPoints enemyPoint1,enemyPoint2,enemyPoint3,enemyPoint4,enemyPoint5
DinoSpwaning DinoSpwaning spwan_1 spwan_1
DinoSpwaning DinoSpwaning spwan_2 spwan_2
DinoSpwaning DinoSpwaning spwan_3 spwan_3
DinoSpwaning DinoSpwaning spwan_4 spwan_4
DinoSpwaning DinoSpwaning spwan_5 spwan_5
DinoSpwaning DinoSpwaning dinos raptor,trex,stego
patrol oneWayPoint Waypoint patrol,wp1,wp2,wp3
path WayPointGizmo waypoints node1,node2,node3
head Transform parent zombie
head HeadShot image headshot
head HeadShot headShotSound headshot";

	/// <summary>
	/// Frames advance only inside Do, for wait, touch and key lines, so the scene stands still
	/// between lines; input ends when ReadLine gives null.
	/// </summary>
	static void Main()
	{
		Start();
		for (string line; (line = Console.ReadLine()) != null;) Do(line);
	}

	/// <summary>Starts afresh with level 0, the game scene; the level "Menu" has no scene here.</summary>
	public static void Start() => Engine.Start(new[] { "Game", "Menu" }, level => { if (level == 0) Build(); });

	/// <summary>
	/// Runs inside Engine.Load with loading set, so no script wakes or hears SetActive until the
	/// whole scene and every inspector value are in place; each Inspector line must name objects
	/// already made, as Set throws otherwise.
	/// </summary>
	static void Build()
	{
		Make("Player", "Player", 0, 0, typeof(AudioSource));
		Make("MainCamera", "MainCamera", 0, 0, typeof(Camera)).GetComponent<Camera>().fieldOfView = 60;
		// Each clip's length is how long its AnimationState stays enabled after Play, e.g. reload
		// stays enabled for 1 second.
		var gun = Make("gunModel", "Weapon", 0, 0, typeof(WeaponScript), typeof(Animation)).animation;
		gun.AddClip("fire1", 0.1f);
		gun.AddClip("reload", 1);
		gun.AddClip("Aim", 0.25f);
		gun.AddClip("Aim 1", 0.25f);
		Make("pistolModel").SetActive(false);
		Make("WeaponManager", "WeaponManager", 0, 0, typeof(WeaponManager), typeof(AmmoDisplay));
		Make("AmmoText", "Untagged", 0, 0, typeof(UILabel));
		Make("HUD", "Untagged", 0, 0, typeof(BulletsDisplay));
		// Each button object is named as the word 'touch' takes and as its Inspector value, e.g.
		// 'touch fire' finds object fire.
		foreach (var name in "pause fire zoom gun pistol movement resume menu restart".Split())
			Make(name, "Untagged", 0, 0, typeof(EasyButton));
		Make("blood").SetActive(false);
		Make("GeneralScripts", "Untagged", 0, 0, typeof(GameplayScript));
		Make("flash");
		Make("bullet", "Bullet");
		Make("muzzle", "Untagged", 0, 1, typeof(Fire));
		Make("weapons", "Untagged", 0, 0, typeof(GunChange));
		// Two rows of five points at x = 10 to 50, e.g. i = 3 gives enemyPoint3 at (30, 0, 50) and
		// spwan_3 at (30, 0, -50).
		for (int i = 1; i <= 5; i++)
		{
			Make("enemyPoint" + i, "Untagged", i * 10, 50);
			Make("spwan_" + i, "Untagged", i * 10, -50);
		}
		Make("EnemyController", "Untagged", 0, 0, typeof(EnemyController));
		// Templates for the dinos list; Instantiate names each copy with a '(Clone)' suffix, which
		// is how the tests count dinos.
		foreach (var name in new[] { "raptor", "trex", "stego" }) Make(name, "Untagged", 0, -100);
		Make("DinoSpwaning", "Untagged", 0, 0, typeof(DinoSpwaning));
		Make("wp1", "Untagged", 30, 20);
		Make("wp2", "Untagged", 30, 30);
		Make("wp3", "Untagged", 20, 30);
		var patrol = Make("patrol", "Untagged", 20, 20, typeof(Rigidbody), typeof(Animation), typeof(oneWayPoint)).animation;
		patrol.AddClip("walk", 1);
		patrol.AddClip("idle", 1);
		for (int i = 1; i <= 3; i++) Make("node" + i, "Untagged", i * 5, 0);
		Make("path", "Untagged", 0, 0, typeof(WayPointGizmo));
		Make("zombie", "Untagged", 0, 10, typeof(ZombieMovement));
		Make("head", "Untagged", 0, 10, typeof(HeadShot));
		Make("headshot");
		Make("Gernade", "Untagged", 0, 0, typeof(GernadeButtonScript));
		// Trim removes the '\r' a Windows line end leaves in the verbatim string; each line splits
		// on single spaces, so no value may contain one.
		foreach (var line in Inspector.Split('\n')) Set(line.Trim().Split(' '));
	}

	/// <summary>
	/// The GameObject constructor already registers the object in Engine.all and gives it a
	/// Transform; components follow in the order given, the order GetComponent searches.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", float x = 0, float z = 0, params Type[] components)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, z);
		foreach (var type in components) o.AddComponent(type);
		return o;
	}

	/// <summary>
	/// Unlike GameObject.Find this also finds inactive objects, as the Inspector needs for
	/// pistolModel and blood, and throws instead of giving null; with duplicate names the earliest
	/// made wins.
	/// </summary>
	static GameObject Find(string name) => Engine.all.Find(o => o.name == name) ?? throw new Exception("no object " + name);

	/// <summary>
	/// Serves the Inspector lines and the 'set' command alike: the first component whose class name
	/// is w[1], and GetField without binding flags reaches public fields only.
	/// </summary>
	static void Set(string[] w)
	{
		var component = Find(w[0]).components.Find(c => c.GetType().Name == w[1]) ?? throw new Exception("no component " + w[1]);
		var field = component.GetType().GetField(w[2]) ?? throw new Exception("no field " + w[2]);
		field.SetValue(component, Value(field.FieldType, w[3]));
	}

	/// <summary>
	/// Builds the field's type from text: an array element by element from a comma list (e.g.
	/// 'raptor,trex,stego' gives three GameObjects), an enum by member name, objects and components
	/// by object name, other engine objects as new blank ones named by the text.
	/// </summary>
	static object Value(Type type, string text)
	{
		if (type.IsArray)
		{
			var names = text.Split(',');
			var list = Array.CreateInstance(type.GetElementType(), names.Length);
			for (int i = 0; i < names.Length; i++) list.SetValue(Value(type.GetElementType(), names[i]), i);
			return list;
		}
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type == typeof(GameObject)) return Find(text);
		// Tested before the Object case, since Component derives from Object; gives null when the
		// named object lacks that component.
		if (typeof(Component).IsAssignableFrom(type)) return Find(text).GetComponent(type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			var art = (UnityEngine.Object)Activator.CreateInstance(type);
			art.name = text;
			return art;
		}
		// Numbers and bools land here; the invariant culture makes '0.125' parse with a dot
		// whatever the machine's locale.
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static float Seconds(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>Carries out one line of the player's input; a line it can't carry out prints why.</summary>
	public static void Do(string line)
	{
		// Extra spaces are dropped; any exception, including a missing word, is caught below and
		// printed, so a bad line never ends the input loop.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length > 0 ? w[0] : "")
			{
				case "": break;
				// Engine.Run rounds to whole frames of 1/32 s, at least one: 'wait 0.1' runs
				// round(3.2) = 3 frames.
				case "wait": Engine.Run(Seconds(w[1])); break;
				case "touch":
					var button = Find(w[1]).GetComponent<EasyButton>() ?? throw new Exception(w[1] + " is no EasyButton");
					// Stays touched for the whole run, so EasyButton raises On_ButtonDown in its
					// first frame and On_ButtonPress in each; 'touch fire 1' presses for 32
					// frames, a bare touch for one.
					button.touched = true;
					Engine.Run(w.Length > 2 ? Seconds(w[2]) : 0);
					button.touched = false;
					break;
				case "key":
					Input.held.Add(Enum.Parse<KeyCode>(w[1]));
					Engine.Run(0);
					break;
				case "click": Find(w[1]).SendMessage("OnClick"); break;
				case "hit":
					// A temporary object, named and tagged by the third word, plays the other
					// collider; Destroy only queues it, so it goes at the end of the next frame.
					var other = new GameObject(w[2]) { tag = w[2] };
					Find(w[1]).SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
					UnityEngine.Object.Destroy(other);
					break;
				case "gizmos": foreach (var o in Engine.all.ToArray()) o.SendMessage("OnDrawGizmos"); break;
				case "set": Set(w[1..]); break;
				default: throw new Exception("unknown word " + w[0]);
			}
		}
		catch (Exception e) { Console.WriteLine("can't do '" + line + "': " + e.Message); }
	}
}
