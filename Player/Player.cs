// The Unity player's part, and no more: the two builds' scene lists, each scene's objects built in code (only
// what the scripts use), frames, and typed commands, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static void Main (string[] args)
	{
		// Start must run first, since Scene.Reset builds scene 0 before any command is read.
		Start (args);
		string line;
		// Reading stops at end of input, at a line "quit", or once a script has called
		// Application.Quit; quit is checked before each read.
		while (!Scene.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Run (line);
	}

	// "heli [N]" starts the gunship build with helicopter N; anything else the fire-rescue build.
	public static void Start (string[] args)
	{
		if (args.Length > 0 && args[0] == "heli") {
			// A second word that isn't a number throws a FormatException here, outside Run's
			// catch.
			AppLevelData.PlayerHelicopter = args.Length > 1 ? int.Parse (args[1]) : 0;
			Scene.Reset (new[] { "MainMenu", "mission1", "mission2", "mission3" }, BuildMission);
		} else
			Scene.Reset (new[] { "MainMenue", "level1", "level2", "level3", "level4", "level5", "level6" }, BuildLevel);
	}

	public static void Run (string line)
	{
		// Runs of spaces give no empty words, and a blank line gives no words at all, so it ends
		// as an unknown command.
		string[] a = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Commands that change the scene then run one frame, so a key, tap or message takes effect
		// at once; show, screen, prefs and unknown words return before any frame runs.
		int frames = 1;
		try {
			switch (a.Length > 0 ? a[0] : "") {
			case "frames":
				frames = int.Parse (a[1]);
				break;
			case "key":
				// KeyCode has only Escape, so "key Space" fails in Enum.Parse; Frame clears keys,
				// so a key is down for one frame only.
				Scene.keys.Add (Enum.Parse<KeyCode> (a[1]));
				break;
			case "axis":
				// An axis keeps its value over frames until it is set again or the build restarts.
				Scene.axes[a[1]] = float.Parse (a[2], CultureInfo.InvariantCulture);
				break;
			case "tap":
				Scene.touch = new[] { float.Parse (a[1], CultureInfo.InvariantCulture), float.Parse (a[2], CultureInfo.InvariantCulture) };
				break;
			case "send":
				Get (a[1]).SendMessage (a[2]);
				break;
			case "trigger":
				Get (a[1]).SendMessage ("OnTriggerEnter", Get (a[2]).GetComponent<Collider> ());
				break;
			case "collide":
				Get (a[1]).SendMessage ("OnCollisionEnter", new Collision { gameObject = Get (a[2]) });
				break;
			case "load":
				int index;
				// A number is a build index: "load 9" in the seven-scene fire build becomes the
				// name "9", which LoadLevel reports as not added. A valid load happens at the end
				// of the frame run below.
				if (int.TryParse (a[1], out index))
					Application.LoadLevel (index);
				else
					Application.LoadLevel (a[1]);
				break;
			case "show":
				Show (Get (a[1]));
				return;
			case "screen":
				foreach (string drawn in GUI.drawn)
					Console.WriteLine (drawn);
				return;
			case "prefs":
				Console.WriteLine (a[1] + " = " + (PlayerPrefs.HasKey (a[1]) ? PlayerPrefs.GetInt (a[1], 0).ToString () : "not set"));
				return;
			default:
				Console.WriteLine ("unknown command: " + line);
				return;
			}
		} catch (Exception e) {
			// A missing word shows up as an index past the array's end, as in "send Canvas".
			Console.WriteLine ("cannot " + line + ": " + (e is IndexOutOfRangeException ? "too few words" : e.Message));
			return;
		}
		for (int i = 0; i < frames && !Scene.quit; i++)
			Scene.Frame ();
	}

	// The newest object of that name, shown or hidden.
	public static GameObject Find (string name)
	{
		// Hidden objects count too; gives null when no object has the name.
		return Scene.objects.FindLast (o => o.name == name);
	}

	static GameObject Get (string name)
	{
		GameObject found = Find (name);
		if (found == null)
			throw new ArgumentException ("no object " + name);
		return found;
	}

	static void Show (GameObject o)
	{
		Console.WriteLine (o.name + ": active " + o.activeSelf + ", tag " + o.tag + ", position " + o.transform.position + ", rotation " + o.transform.rotation);
		// Only fields declared on Component's subclasses are listed, so name and gameObject are
		// left out and Behaviour's enabled is kept.
		foreach (Behaviour script in o.GetComponents<Behaviour> ())
			Console.WriteLine ("  " + script.GetType ().Name + ":" + string.Concat (script.GetType ().GetFields ().Where (f => f.DeclaringType.IsSubclassOf (typeof (Component))).Select (f => " " + f.Name + "=" + Format (f.GetValue (script)))));
	}

	static object Format (object value)
	{
		if (value is Component)
			return ((Component)value).gameObject;
		if (value is GUIStyle)
			return ((GUIStyle)value).normal.background;
		if (value is Array)
			return "[" + string.Join (", ", ((Array)value).Cast<object> ()) + "]";
		return value ?? "null";
	}

	// Adds the script and gives each of its GameObject fields an object named after the field, as the scene would.
	static T Wire<T> (GameObject o) where T : MonoBehaviour, new ()
	{
		// Awake runs inside AddComponent, before the fields below are filled, so it sees them
		// null.
		T script = o.AddComponent<T> ();
		// Each new object joins Scene.objects under the field's name, which is how Hide and Find
		// reach it; inherited fields are skipped.
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (field.FieldType == typeof (GameObject))
				field.SetValue (script, new GameObject (field.Name));
		return script;
	}

	static void Hide (params string[] names)
	{
		// Each name must already exist, because Find gives null for a name it doesn't know.
		foreach (string name in names)
			Find (name).SetActive (false);
	}

	static void BuildLevel (string name)
	{
		GUIMANAGER gui = Wire<GUIMANAGER> (new GameObject ("Canvas"));
		Hide ("Firebtns", "pausemenuepaneel", "levelcomplete", "gameover", "loadig", "loading", "pannel2");
		// The menu gets only the Canvas script and a GameManager.
		if (name == "MainMenue") {
			new GameObject ("GameManager").AddComponent<GameManager> ();
			return;
		}
		gui.fountainspeed = 30;
		gui.RemainingTimeText = new GameObject ("RemainingTimeText").AddComponent<Text> ();
		gui.FireSlider = new GameObject ("FireSlider").AddComponent<Slider> ();
		// The Player tag lets FindGameObjectWithTag reach the truck.
		GameObject truck = new GameObject ("FireTruck") { tag = "Player" };
		// Two minutes on the clock make 6000 frames of 0.02 seconds.
		truck.AddComponent<ScoringScript> ().Minutes = 2;
		truck.AddComponent<AudioSource> ();
		Wire<FirePOINT> (truck);
		Hide ("fountain", "camture", "followcame");
		new GameObject ("BusTrigger") { tag = "BusTrigger" }.AddComponent<Collider> ();
		new GameObject ("Road").AddComponent<Collider> ();
		gui.gameover.AddComponent<RectTransform> ().localPosition = new Vector3 (0, 400, 0);
		new GameObject ("Gameoversha").AddComponent<Gameoversha> ().gameovershah = gui.gameover;
	}

	static void BuildMission (string name)
	{
		if (name == "MainMenu")
			return;
		GameObject heli = new GameObject ("Helicopter");
		// Against the stub's flat ground at y = 0, a ray cast straight down from here hits at
		// distance 20.
		heli.transform.position = new Vector3 (0, 20, 0);
		HelicopterControlScript control = heli.AddComponent<HelicopterControlScript> ();
		Helicopter_Weapon_Script weapon = heli.AddComponent<Helicopter_Weapon_Script> ();
		weapon.TargetObjects = new[] { 1, 2, 3 }.Select (i => new GameObject ("Target" + i) { tag = "Target" }).ToArray ();
		weapon.HealthValue = 100;
		weapon.GuidedMissileCount = 2;
		weapon.DropBombsCount = 1;
		heli.AddComponent<AudioSource> ();
		GamePlayGUI gui = Wire<GamePlayGUI> (heli);
		gui.HelicopterScript = gui.script = control;
		gui.HelicopterWeaponScript = weapon;
		gui.mTransform = heli.transform;
		gui.TargetLockedClip = new AudioClip { name = "TargetLocked" };
		Hide ("ExplosionPrefab", "ExplosionPrefab1");
		new GameObject ("Bullet") { tag = "Bul" };
	}
}
