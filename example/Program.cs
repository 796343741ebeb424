// The example host: it does the engine's part and no more. It builds each scene in code with the
// values a designer would set, calls the scripts frame by frame as Unity would, and turns the
// commands typed on standard input into the device's input. The engine's log goes to standard
// error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Every object of the current level, in creation order; Build empties it, Send and Status walk
	/// it, and the hit and show commands search it.
	/// </summary>
	static readonly List<GameObject> scene = new List<GameObject> ();
	/// <summary>
	/// Status checks these names in this order; the stub Animation holds one playing clip, so at
	/// most one matches.
	/// </summary>
	static readonly string[] clipNames = { "Start", "Right", "Left", "1_Idle", "4_Jump", "Down", "dead", "Win", "OH" };
	/// <summary>
	/// Name of the level last built; when a script's Application.LoadLevel changes loadedLevelName,
	/// LoadIfAsked sees the difference and rebuilds.
	/// </summary>
	static string built;
	/// <summary>
	/// Set only by BuildStage and null in Preload and MainMenu, which is how Status and the hit and
	/// goal commands tell a stage from a menu.
	/// </summary>
	static GameObject rider, goal, floor;
	/// <summary>
	/// Set by the floor command; while true, each Frame reports the rider as resting on the floor.
	/// </summary>
	static bool onFloor;
	/// <summary>
	/// Taken from the stage command and written into Level1.StageLevel and Goal.GoalScore when the
	/// stage is built.
	/// </summary>
	static int stageNumber, stageTarget;

	static GameObject Add (string name, string tag = "Untagged")
	{
		GameObject o = new GameObject (name) { tag = tag };
		scene.Add (o);
		return o;
	}

	static void Send (string message)
	{
		// The active objects are listed before any is called, so an object a handler shows during
		// this pass waits for the next one, and one it hides still gets this message.
		foreach (GameObject o in scene.Where (o => o.activeSelf).ToList ())
			o.SendMessage (message);
	}

	static void Build (string level)
	{
		scene.Clear ();
		// Cleared so a menu level keeps no rider from an earlier stage.
		rider = goal = floor = null;
		// Recorded before Awake and Start run, so a LoadLevel call from one of them differs from
		// it and is picked up by the next LoadIfAsked.
		built = level;
		if (level == "Preload")
			Add ("Preload").AddComponent<PreloadStart> ().BackGround = new Texture ();
		if (level == "MainMenu") {
			// 800x480 units: the text buttons in a column, the image buttons beside them.
			MainGui menu = Add ("MainMenu").AddComponent<MainGui> ();
			menu.Button1Pos = new Vector2 (300, 140);
			menu.Button2Pos = new Vector2 (300, 200);
			menu.Button3Pos = new Vector2 (300, 260);
			menu.Button4Pos = new Vector2 (300, 320);
			menu.Button5Pos = new Vector2 (500, 170);
			menu.ButtoncPos = new Vector2 (500, 290);
			menu.ButtonnewSize = new Vector2 (100, 100);
		}
		if (level.StartsWith ("Stage"))
			BuildStage ();
		// Awake goes to every active object before any gets Start, and only once the whole level
		// exists.
		Send ("Awake");
		Send ("Start");
	}

	static void BuildStage ()
	{
		rider = Add ("Rider", "Man");
		rider.AddComponent<Rigidbody> ();
		rider.AddComponent<CapsuleCollider> ();
		rider.AddComponent<Animation> ();
		rider.AddComponent<AudioSource> ();
		ManScore score = rider.AddComponent<ManScore> ();
		score.DeadSound2 = new AudioClip { name = "crash" };
		score.DeadSound3 = new AudioClip { name = "bump" };
		jsfloater_166 floater = rider.AddComponent<jsfloater_166> ();
		floater.floatHeight = 2;
		floater.bounceDamp = 0.5f;
		rider.AddComponent<M> ().speed = 6;
		rider.AddComponent<M2> ();
		rider.AddComponent<ManAn> ().Man = rider;
		rider.AddComponent<Move2> ().speed = 20;
		Ro board = Add ("Board").AddComponent<Ro> ();
		board.speed = board.speed2 = 30;
		Add ("Board2").AddComponent<Ro2> ().speed2 = 30;
		RoBody body = Add ("Body").AddComponent<RoBody> ();
		body.speed = 30;
		body.smooth = 50;
		Add ("Wake").AddComponent<RoWake> ().speed = 30;
		Add ("Camera").AddComponent<MoveLeftRight> ();
		GameObject boat = Add ("Boat");
		boat.transform.position = new Vector3 (0, 0, 20);
		boat.AddComponent<CharacterController> ();
		// The boat starts at z 20 and follows three waypoint objects, Waypoint1 to Waypoint3, at z
		// 60, 120 and 180.
		boat.AddComponent<RoWake1> ().waypoint = new[] { new Vector3 (0, 0, 60), new Vector3 (20, 0, 120), new Vector3 (-20, 0, 180) }.Select ((p, i) => {
			Transform point = Add ("Waypoint" + (i + 1)).transform;
			point.position = p;
			return point;
		}).ToArray ();
		goal = Add ("Goal", "Goal");
		goal.transform.position = new Vector3 (0, 0, 200);
		goal.AddComponent<CapsuleCollider> ();
		goal.AddComponent<AudioSource> ();
		Goal target = goal.AddComponent<Goal> ();
		// The target comes from the stage command: "stage 3 50" makes 50 the score to reach.
		target.GoalScore = stageTarget;
		target.WinSound = new AudioClip { name = "win" };
		target.WinSound2 = new AudioClip { name = "cheer" };
		target.FailSound = new AudioClip { name = "fail" };
		target.WinCom = Add ("WinPanel");
		target.FailCom = Add ("FailPanel");
		// Hidden at first, so Send skips them and Status lists neither until a script shows one.
		target.WinCom.activeSelf = target.FailCom.activeSelf = false;
		Add ("ScoreText").AddComponent<GUIText> ().gameObject.AddComponent<ScoreGui> ();
		Add ("TargetText").AddComponent<GUIText> ().gameObject.AddComponent<GoalScoreGui> ();
		// Touch buttons, in screen pixels from the bottom left as touches are.
		GameObject jump = Add ("JumpButton");
		jump.AddComponent<Jump> ().StopButton = jump.AddComponent<GUITexture> ();
		// With the 1600-pixel screen set in Main, this inset spans x 1400 to 1600, the bottom
		// right corner; the sit button below takes the bottom left.
		jump.GetComponent<GUITexture> ().pixelInset = new Rect (1400, 0, 200, 200);
		GameObject sit = Add ("SitButton");
		sit.AddComponent<SitDown> ().DownButton = sit.AddComponent<GUITexture> ();
		sit.GetComponent<GUITexture> ().pixelInset = new Rect (0, 0, 200, 200);
		Add ("GameStart").AddComponent<GameStart> ();
		Add ("Level").AddComponent<Level1> ().StageLevel = stageNumber;
		GameObject trash = Add ("Trash", "Trash");
		trash.transform.position = new Vector3 (0, 0, 40);
		trash.AddComponent<CapsuleCollider> ();
		trash.AddComponent<TrashDes> ();
		floor = Add ("Floor", "Floor");
		floor.AddComponent<CapsuleCollider> ();
	}

	static void Frame ()
	{
		Send ("FixedUpdate");
		// The host moves the bodies after FixedUpdate: a velocity of (0, 8, 0) raises a body by
		// 0.16 in a 0.02 frame.
		foreach (Rigidbody body in scene.Select (o => o.GetComponent<Rigidbody> ()).Where (b => b != null))
			body.transform.position += body.velocity * Time.deltaTime;
		// Repeated every frame while the floor command holds it on, as the engine repeats
		// OnCollisionStay for a lasting contact.
		if (onFloor && rider != null)
			rider.SendMessage ("OnCollisionStay", new Collision { gameObject = floor });
		Send ("Update");
		Send ("OnGUI");
		// A click lasts one OnGUI pass, so a button answers it once.
		GUI.click = null;
		// Ended touches are dropped and the rest turn Stationary, so Began is seen in one frame
		// only and a lifted touch in one frame before it disappears.
		Input.touches = Input.touches.Where (t => t.phase != TouchPhase.Ended).Select (t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray ();
		// A level asked for during the frame is built after all of that frame's scripts have run.
		LoadIfAsked ();
	}

	static void LoadIfAsked ()
	{
		if (Application.loadedLevelName != built)
			Build (Application.loadedLevelName);
	}

	// Both objects hear of it, as the engine tells both sides of a trigger.
	static void Hit (GameObject other)
	{
		// The rider hears first; each side gets the other's collider, so other must have one.
		rider.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
		other.SendMessage ("OnTriggerEnter", rider.GetComponent<Collider> ());
	}

	static string Flag (string name, bool value)
	{
		// Flag ("goal", true) gives " goal" and a false flag gives nothing, so only the set flags
		// follow "flags:".
		return value ? " " + name : "";
	}

	static string Status ()
	{
		string line = "level " + built;
		if (rider != null) {
			Rigidbody body = rider.GetComponent<Rigidbody> ();
			Animation clips = rider.GetComponent<Animation> ();
			// Score and target are the texts of the ScoreText and TargetText objects, empty until
			// their scripts first fill them.
			line += " | score " + scene.Find (o => o.name == "ScoreText").GetComponent<GUIText> ().text
				+ " target " + scene.Find (o => o.name == "TargetText").GetComponent<GUIText> ().text
				+ " | flags:" + Flag ("started", GameStart.StartCanGo) + Flag ("goal", Goal.GoalIn) + Flag ("won", Goal.WinOk)
				+ Flag ("failed", ManAn.GoalFail) + Flag ("dead", ManAn.DeadAn) + Flag ("wrecked", Goal.CarDead)
				+ string.Format (CultureInfo.InvariantCulture, " | x {0:F2} y {1:F2} v {2}", rider.transform.position.x, rider.transform.position.y, body.velocity)
				+ " | clip " + (clipNames.FirstOrDefault (clips.IsPlaying) ?? "-")
				+ " | panels " + string.Join (",", scene.Where (o => o.name.EndsWith ("Panel") && o.activeSelf).Select (o => o.name));
		}
		// Each status line names only the sounds played since the previous one: the lists are
		// read, then cleared.
		AudioSource[] sources = scene.Select (o => o.GetComponent<AudioSource> ()).Where (s => s != null).ToArray ();
		line += " | sounds " + string.Join (",", sources.SelectMany (s => s.played).Select (c => c.name));
		foreach (AudioSource source in sources)
			source.played.Clear ();
		// Lists the LoadStage fields equal to 1 with "level" and "go" cut off: level12go becomes
		// 12.
		line += " | unlocked " + string.Join (",", typeof(LoadStage).GetFields (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where (f => (int)f.GetValue (null) == 1).Select (f => f.Name.Substring (5, f.Name.Length - 7)));
		return line + " | url " + Application.openedURL;
	}

	static void Main ()
	{
		// Twice the 800x480 layout the menu positions use; at 0.02 seconds a frame, 50 frames make
		// one second.
		Screen.width = 1600;
		Screen.height = 960;
		Time.deltaTime = 0.02f;
		// Only these two levels can be loaded; the preload scene waits for MainMenu before opening
		// it.
		Application.streamedLevels.AddRange (new[] { "MainMenu", "Menu" });
		Application.LoadLevel ("Preload");
		LoadIfAsked ();
		Console.WriteLine (Status ());
		string text;
		// Ends at the end of input or once a script has called Application.Quit.
		while (!Application.quitCalled && (text = Console.ReadLine ()) != null) {
			string[] words = text.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without a status line.
			if (words.Length == 0 || words[0].StartsWith ("#"))
				continue;
			// number(i) reads word i in invariant culture; a missing word or a bad number throws
			// one of the two exceptions caught below.
			Func<int, float> number = i => float.Parse (words[i], CultureInfo.InvariantCulture);
			try {
				switch (words[0]) {
				case "frames":
					// The count is parsed again on each pass, and a quit stops the run early.
					for (int i = 0; i < number (1) && !Application.quitCalled; i++)
						Frame ();
					break;
				case "stage":
					// Cast to int, so "stage 2.7 50" loads Stage2.
					stageNumber = (int)number (1);
					stageTarget = (int)number (2);
					Application.LoadLevel ("Stage" + stageNumber);
					// Built at once rather than at the end of a frame.
					LoadIfAsked ();
					break;
				case "tilt":
					Input.acceleration = new Vector3 (number (1), 0, 0);
					break;
				case "axes":
					Input.axes["Horizontal"] = number (1);
					Input.axes["Vertical"] = number (2);
					break;
				case "touch":
					// Replaces every touch with one new touch; Frame turns it Stationary a frame
					// later.
					Input.touches = new[] { new Touch { position = new Vector2 (number (1), number (2)), phase = TouchPhase.Began } };
					break;
				case "lift":
					// Ends every touch; the next Frame removes them.
					Input.touches = Input.touches.Select (t => new Touch { position = t.position, phase = TouchPhase.Ended }).ToArray ();
					break;
				case "click":
					GUI.click = new Vector2 (number (1), number (2));
					break;
				case "floor":
					// Any word but "on" takes the rider off the floor.
					onFloor = words[1] == "on";
					break;
				case "hit":
				case "goal":
					if (rider == null) {
						Console.WriteLine ("no rider in this scene");
						// continue skips the status line, as for unknown commands and unreadable
						// input.
						continue;
					}
					string tag = words[0] == "goal" ? "Goal" : words[1];
					// goal hits the first object tagged Goal and hit the first with the given tag;
					// when no object in the scene has it, a new object outside the scene is made,
					// which only this Hit reaches.
					GameObject other = scene.Find (o => o.tag == tag) ?? new GameObject (tag) { tag = tag };
					// Hit passes each side the other's collider, so one is added when missing.
					if (other.GetComponent<Collider> () == null)
						other.AddComponent<CapsuleCollider> ();
					Hit (other);
					break;
				case "dead":
					ManAn.DeadAn = true;
					break;
				case "show":
					foreach (GameObject o in scene)
						Console.WriteLine ("  " + o.name + (o.activeSelf ? "" : " (inactive)") + " at " + o.transform.position + " turned " + o.transform.rotation);
					break;
				default:
					Console.WriteLine ("unknown command: " + words[0]);
					continue;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("cannot read: " + text);
				continue;
			}
			Console.WriteLine (Status ());
		}
		if (Application.quitCalled)
			Console.WriteLine ("the game quit");
	}
}
