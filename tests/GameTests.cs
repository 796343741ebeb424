/*
 * Drives the game scripts one message at a time through the stub engine. Each test builds bare
 * GameObjects, sets input, time or the shared static flags directly, sends Awake, Start, Update,
 * FixedUpdate, OnGUI or trigger messages, and asserts on statics, positions, velocities, playing
 * clips and recorded sounds. The scripts share state through statics, so the constructor resets
 * device and application state before every test and sends Start to one object carrying the
 * scripts that own the shared flags. For the same reason the tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Each test begins as a stage load does: the scripts that own the shared flags start.
	public GameTests ()
	{
		// Device, time and level state are static in the stub, so each is put back before every
		// test.
		Input.acceleration = Vector3.zero;
		Input.touches = new Touch[0];
		Input.axes.Clear ();
		GUI.click = null;
		Application.loadedLevelName = "";
		Application.streamedLevels.Clear ();
		Time.deltaTime = 0.02f;
		// TrashDes has no Start, so its flag is cleared by hand.
		TrashDes.TrushA = false;
		GameObject stage = new GameObject ("Stage");
		stage.AddComponent<Animation> ();
		stage.AddComponent<ManAn> ().Man = stage;
		stage.AddComponent<Goal> ();
		stage.AddComponent<GameStart> ();
		stage.AddComponent<ManScore> ();
		stage.AddComponent<M> ();
		stage.AddComponent<Jump> ();
		// One Start reaches all six scripts on this object.
		stage.SendMessage ("Start");
	}

	static Collider Thing (string tag)
	{
		// Names and tags a new object, which belongs to no scene, and returns its collider, as a
		// trigger message expects.
		return new GameObject (tag) { tag = tag }.AddComponent<CapsuleCollider> ();
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Clip names the object's AudioSource has recorded, in play order.
	/// </summary>
	static string[] Played (GameObject o)
	{
		return o.GetComponent<AudioSource> ().played.Select (c => c.name).ToArray ();
	}

	/// <summary>
	/// Builds a started Goal with named clips and both panels hidden, so a test can see which panel
	/// a result shows.
	/// </summary>
	static Goal MakeGoal (int target)
	{
		GameObject o = new GameObject ("Goal");
		o.AddComponent<AudioSource> ();
		Goal goal = o.AddComponent<Goal> ();
		goal.GoalScore = target;
		goal.WinSound = Clip ("win");
		goal.WinSound2 = Clip ("win2");
		goal.FailSound = Clip ("fail");
		goal.WinCom = new GameObject ("WinCom") { activeSelf = false };
		goal.FailCom = new GameObject ("FailCom") { activeSelf = false };
		o.SendMessage ("Start");
		return goal;
	}

	[Fact]
	public void PickupsScoreByTagAndNothingAfterDeath ()
	{
		GameObject man = new GameObject ("Rider") { tag = "Man" };
		man.AddComponent<AudioSource> ();
		ManScore score = man.AddComponent<ManScore> ();
		score.DeadSound2 = Clip ("car");
		score.DeadSound3 = Clip ("coner");
		man.SendMessage ("Start");
		// The seven pickups together must score 150, and only the Coner and Car hits play sounds,
		// in that order.
		foreach (string tag in new[] { "Trash", "Hr", "Phone", "RoadCon", "Coner", "Car", "Floor" })
			man.SendMessage ("OnTriggerEnter", Thing (tag));
		Assert.Equal (150, ManScore.Scores);
		Assert.Equal (new[] { "coner", "car" }, Played (man));
		// Once the rider is dead, a Car hit adds nothing.
		ManAn.DeadAn = true;
		man.SendMessage ("OnTriggerEnter", Thing ("Car"));
		Assert.Equal (150, ManScore.Scores);
	}

	[Fact]
	public void ReachingTheTargetWinsOnceAndUnlocksTheNextStage ()
	{
		GameObject level = new GameObject ("Level");
		// Level1.Start copies StageLevel 5 into Level1.level; level6go is cleared first, so the 1
		// asserted below comes from winning stage 5.
		level.AddComponent<Level1> ().StageLevel = 5;
		level.SendMessage ("Start");
		LoadStage.level6go = 0;
		Goal goal = MakeGoal (50);
		// A score equal to the target, 50 of 50, counts as a win.
		ManScore.Scores = 50;
		goal.gameObject.SendMessage ("OnTriggerEnter", Thing ("Man"));
		// The second entry plays nothing more: the sounds stay exactly win, win2.
		goal.gameObject.SendMessage ("OnTriggerEnter", Thing ("Man"));
		Assert.True (goal.WinCom.activeSelf && Goal.GoalIn && Goal.WinOk);
		Assert.False (goal.FailCom.activeSelf);
		Assert.Equal (new[] { "win", "win2" }, Played (goal.gameObject));
		Assert.Equal (1, LoadStage.level6go);
		// Start clears the win flags again, as a new stage load would.
		goal.gameObject.SendMessage ("Start");
		Assert.False (Goal.GoalIn || Goal.WinOk || Goal.WinSOk);
	}

	[Fact]
	public void UnderTheTargetFails ()
	{
		Goal goal = MakeGoal (50);
		// One point short of 50 fails, playing fail and then win.
		ManScore.Scores = 49;
		goal.gameObject.SendMessage ("OnTriggerEnter", Thing ("Man"));
		Assert.True (goal.FailCom.activeSelf && ManAn.GoalFail);
		Assert.False (goal.WinCom.activeSelf || Goal.GoalIn);
		Assert.Equal (new[] { "fail", "win" }, Played (goal.gameObject));
	}

	[Fact]
	public void AWreckShowsTheFailPanelOnce ()
	{
		Goal goal = MakeGoal (50);
		ManAn.DeadAn = true;
		goal.gameObject.SendMessage ("Update");
		// Two Updates after the wreck still give a single sound.
		goal.gameObject.SendMessage ("Update");
		Assert.True (goal.FailCom.activeSelf && Goal.CarDead);
		Assert.Equal (new[] { "win" }, Played (goal.gameObject));
	}

	[Fact]
	public void ScoreAndTargetTextsFollowTheGame ()
	{
		Goal goal = MakeGoal (70);
		GameObject score = new GameObject ("Score"), target = new GameObject ("Target");
		score.AddComponent<GUIText> ();
		score.AddComponent<ScoreGui> ();
		target.AddComponent<GUIText> ();
		target.AddComponent<GoalScoreGui> ();
		// ScoreGui shows ManScore.Scores and GoalScoreGui the goal's target, 30 and 70.
		ManScore.Scores = 30;
		foreach (GameObject o in new[] { goal.gameObject, score, target })
			o.SendMessage ("Update");
		Assert.Equal ("30", score.GetComponent<GUIText> ().text);
		Assert.Equal ("70", target.GetComponent<GUIText> ().text);
	}

	[Fact]
	public void AJumpNeedsARequestAndTheFloorAndNoGoal ()
	{
		GameObject man = new GameObject ("Rider");
		Rigidbody body = man.AddComponent<Rigidbody> ();
		man.AddComponent<M> ().speed = 8;
		man.SendMessage ("FixedUpdate");
		Jump.JumpOk = true;
		// A jump request without floor contact leaves velocity.y at 0.
		man.SendMessage ("FixedUpdate");
		Assert.Equal (0, body.velocity.y);
		Jump.JumpOk = true;
		man.SendMessage ("OnCollisionStay", new Collision { gameObject = Thing ("Floor").gameObject });
		man.SendMessage ("FixedUpdate");
		// With the floor touched, the jump sets velocity.y to speed, 8.
		Assert.Equal (8, body.velocity.y);
		Assert.True (M.JumpJ);
		body.velocity = Vector3.zero;
		// Reaching the goal blocks any further jump, even on the floor.
		Goal.GoalIn = true;
		Jump.JumpOk = true;
		man.SendMessage ("OnCollisionStay", new Collision { gameObject = Thing ("Floor").gameObject });
		man.SendMessage ("FixedUpdate");
		Assert.Equal (0, body.velocity.y);
	}

	[Fact]
	public void SteeringWaitsForTheStartAndTheGroundAndIsCapped ()
	{
		GameObject man = new GameObject ("Rider");
		Rigidbody body = man.AddComponent<Rigidbody> ();
		man.AddComponent<M2> ().maxVelocityChange = 3;
		man.SendMessage ("Awake");
		man.SendMessage ("Start");
		// Awake and Start turn the rider's gravity off.
		Assert.False (body.useGravity);
		Input.axes["Horizontal"] = 1;
		man.SendMessage ("FixedUpdate");
		// Before the start delay has passed, steering does nothing.
		Assert.Equal (Vector3.zero, body.velocity);
		GameStart.StartCanGo = true;
		man.SendMessage ("FixedUpdate");
		// Each step after the start lowers velocity.y by 0.2; after the second it is -0.4.
		Assert.Equal (-0.2f, body.velocity.y, 5);
		Assert.True (M2.JumpJump);
		// Sent with no value, as the engine's ground contact would be; only then does x reach 3,
		// the maxVelocityChange set above.
		man.SendMessage ("OnCollisionStay");
		man.SendMessage ("FixedUpdate");
		Assert.Equal (3, body.velocity.x);
		Assert.Equal (-0.4f, body.velocity.y, 5);
	}

	[Fact]
	public void ClipsFollowThePositionAndTheGoalComesLast ()
	{
		GameObject man = new GameObject ("Rider");
		Animation clips = man.AddComponent<Animation> ();
		man.AddComponent<ManAn> ().Man = man;
		man.SendMessage ("Start");
		Assert.Equal (WrapMode.Once, clips["dead"].wrapMode);
		man.SendMessage ("Update");
		Assert.True (clips.IsPlaying ("Start"));
		GameStart.StartCanGo = true;
		// x 10 gives Right, -25 Left, and both -5 and 5 give 1_Idle.
		foreach (var (x, clip) in new[] { (10f, "Right"), (-25f, "Left"), (-5f, "1_Idle"), (5f, "1_Idle") }) {
			man.transform.position = new Vector3 (x, 0, 0);
			man.SendMessage ("Update");
			Assert.True (clips.IsPlaying (clip), clip);
		}
		// Win outranks the position clips, then OH on failure, then dead, which also sets DeadOk.
		Goal.GoalIn = true;
		man.SendMessage ("Update");
		Assert.True (clips.IsPlaying ("Win"));
		Goal.GoalIn = false;
		ManAn.GoalFail = true;
		man.SendMessage ("Update");
		Assert.True (clips.IsPlaying ("OH"));
		ManAn.DeadAn = true;
		man.SendMessage ("Update");
		Assert.True (clips.IsPlaying ("dead") && ManAn.DeadOk);
		// Once stopped, dead is not played again.
		clips.Stop ();
		man.SendMessage ("Update");
		Assert.False (clips.IsPlaying ("dead"));
	}

	[Fact]
	public void TiltSteersTheRiderAndTheDeathJoltComesOnce ()
	{
		GameObject man = new GameObject ("Rider");
		man.AddComponent<Move2> ().speed = 100;
		GameObject camera = new GameObject ("Camera");
		camera.AddComponent<MoveLeftRight> ();
		Input.acceleration = new Vector3 (0.5f, 0.6f, 0);
		// Before the start, tilt does not move the rider.
		man.SendMessage ("FixedUpdate");
		Assert.Equal (0, man.transform.position.x);
		GameStart.StartCanGo = true;
		man.SendMessage ("FixedUpdate");
		camera.SendMessage ("Update");
		// One started step moves the rider to x 1 and the camera to 0.12.
		Assert.Equal (1, man.transform.position.x, 4);
		Assert.Equal (0.12f, camera.transform.position.x, 4);
		Input.acceleration = Vector3.zero;
		ManAn.DeadAn = true;
		man.SendMessage ("FixedUpdate");
		man.SendMessage ("FixedUpdate");
		// Two steps after death add (0, 10, 10) only once.
		Assert.Equal (new Vector3 (1, 10, 10), man.transform.position);
	}

	/// <summary>
	/// Turns a quaternion component, the sine of half the turn about a single axis, back into
	/// degrees: 0.0872 gives about 10.
	/// </summary>
	static float Degrees (float sinHalf)
	{
		return 2 * System.MathF.Asin (sinHalf) * Mathf.Rad2Deg;
	}

	[Fact]
	public void TiltTurnsTheBoardBodyAndWake ()
	{
		GameObject board = new GameObject ("Board"), board2 = new GameObject ("Board2"), body = new GameObject ("Body"), wake = new GameObject ("Wake");
		board.AddComponent<Ro> ().speed = 1000;
		board2.AddComponent<Ro2> ().speed = 1000;
		body.AddComponent<RoBody> ().speed = 1000;
		wake.AddComponent<RoWake> ().speed = 1000;
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		// Closing 4% of 10 degrees gives 0.4, then 4% of the remaining 9.6 adds 0.384, 0.784 in
		// all; RoBody's two rolls make 0.08 and RoWake's two yaws 20.
		for (int step = 0; step < 2; step++)
			foreach (GameObject o in new[] { board, board2, body, wake })
				o.SendMessage ("FixedUpdate");
		// Ro and Ro2 close 4% of the way to a 10 degree yaw each step, opposite ways; RoBody
		// rolls 0.04 degrees a step; RoWake adds 10 degrees of yaw a step.
		Assert.Equal (-0.784f, Degrees (board.transform.rotation.y), 3);
		Assert.Equal (0.784f, Degrees (board2.transform.rotation.y), 3);
		Assert.Equal (0.08f, Degrees (body.transform.rotation.z), 3);
		Assert.Equal (-20f, Degrees (wake.transform.rotation.y), 3);
	}

	[Fact]
	public void WaterLiftsTheRiderExceptDuringAJump ()
	{
		GameObject man = new GameObject ("Rider");
		Rigidbody body = man.AddComponent<Rigidbody> ();
		jsfloater_166 floater = man.AddComponent<jsfloater_166> ();
		floater.floatHeight = 2;
		man.transform.position = new Vector3 (0, 1, 0);
		man.SendMessage ("FixedUpdate");
		// At y 1, below floatHeight 2, the rider gains 0.0981 upward in one step.
		Assert.Equal (9.81f * 0.5f * 0.02f, body.velocity.y, 5);
		Jump.JumpOk = true;
		// During a jump the water adds no lift, so velocity.y stays the same.
		man.SendMessage ("FixedUpdate");
		Jump.JumpOk = false;
		man.transform.position = new Vector3 (0, 3, 0);
		// At y 3, above floatHeight, there is no lift either.
		man.SendMessage ("FixedUpdate");
		Assert.Equal (9.81f * 0.5f * 0.02f, body.velocity.y, 5);
	}

	[Fact]
	public void TheMainMenuButtonsAtTwiceTheLayoutSize ()
	{
		Screen.width = 1600;
		// The menu is drawn at twice its layout size, so each click halves into layout units.
		Screen.height = 960;
		GameObject menu = new GameObject ("Menu");
		MainGui gui = menu.AddComponent<MainGui> ();
		gui.Button1Pos = new Vector2 (400, 100);
		gui.Button2Pos = new Vector2 (400, 160);
		gui.Button4Pos = new Vector2 (400, 280);
		gui.Button5Pos = new Vector2 (600, 100);
		gui.ButtoncPos = new Vector2 (600, 200);
		menu.SendMessage ("Awake");
		// (400, 100) halves to (200, 50) and hits nothing; (800, 320), (1200, 200) and (1200, 400)
		// hit Button2, Button5 and Buttonc, each opening a link judged by its last dotted part.
		foreach (var (x, y, url) in new[] { (400f, 100f, null), (800f, 320f, "Wake"), (1200f, 200f, "Zom2"), (1200f, 400f, "KnifeBoss") }) {
			Application.openedURL = null;
			GUI.click = new Vector2 (x, y);
			menu.SendMessage ("OnGUI");
			Assert.Equal (url, Application.openedURL?.Split ('.').Last ());
		}
		// None of those link buttons loads a level.
		Assert.Equal ("", Application.loadedLevelName);
		// (800, 200) halves to Button1Pos (400, 100) and loads Menu; (800, 560) halves to
		// Button4Pos (400, 280) and quits.
		GUI.click = new Vector2 (800, 200);
		menu.SendMessage ("OnGUI");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Application.quitCalled = false;
		GUI.click = new Vector2 (800, 560);
		menu.SendMessage ("OnGUI");
		Assert.True (Application.quitCalled);
	}

	[Fact]
	public void PreloadOpensTheMainMenuOnceItCan ()
	{
		GameObject preload = new GameObject ("Preload");
		preload.AddComponent<PreloadStart> ();
		preload.SendMessage ("OnGUI");
		Assert.Equal ("", Application.loadedLevelName);
		Application.streamedLevels.Add ("MainMenu");
		// Preload opens MainMenu only once that level can be loaded.
		preload.SendMessage ("OnGUI");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheStageStartsAfterItsDelay ()
	{
		GameObject start = new GameObject ("Start");
		start.AddComponent<GameStart> ();
		start.SendMessage ("Start");
		for (int frame = 0; frame < 140; frame++)
			start.SendMessage ("Update");
		// 140 frames of 0.02 make 2.8 seconds, short of the 3-second delay; 20 more make 3.2.
		Assert.False (GameStart.StartCanGo);
		for (int frame = 0; frame < 20; frame++)
			start.SendMessage ("Update");
		Assert.True (GameStart.StartCanGo);
	}

	[Fact]
	public void TrashAndTheSitButtonPlayDown ()
	{
		GameObject man = new GameObject ("Rider"), trash = new GameObject ("Trash") { tag = "Trash" }, sit = new GameObject ("Sit");
		Animation clips = man.AddComponent<Animation> ();
		man.AddComponent<ManAn> ().Man = man;
		trash.AddComponent<TrashDes> ();
		sit.AddComponent<SitDown> ().DownButton = sit.AddComponent<GUITexture> ();
		sit.GetComponent<GUITexture> ().pixelInset = new Rect (0, 0, 100, 100);
		// A trigger from anything not tagged Man leaves the trash flag unset.
		trash.SendMessage ("OnTriggerEnter", Thing ("Floor"));
		Assert.False (TrashDes.TrushA);
		trash.SendMessage ("OnTriggerEnter", Thing ("Man"));
		man.SendMessage ("Update");
		// ManAn plays Down for the trash hit and clears the flag.
		Assert.True (clips.IsPlaying ("Down") && !TrashDes.TrushA);
		GameStart.StartCanGo = true;
		// A live touch on the button holds DownOk, an ended one or one outside it does not.
		foreach (var (x, phase, down) in new[] { (50f, TouchPhase.Stationary, true), (50f, TouchPhase.Ended, false), (150f, TouchPhase.Stationary, false) }) {
			Input.touches = new[] { new Touch { position = new Vector2 (x, 50), phase = phase } };
			sit.SendMessage ("Update");
			Assert.Equal (down, SitDown.DownOk);
		}
		// A Touch's default phase is Began; the sit request plays Down even at x -5, which alone
		// would give 1_Idle.
		Input.touches = new[] { new Touch { position = new Vector2 (50, 50) } };
		sit.SendMessage ("Update");
		man.transform.position = new Vector3 (-5, 0, 0);
		man.SendMessage ("Update");
		Assert.True (clips.IsPlaying ("Down"));
	}

	[Fact]
	public void TheJumpButtonFollowsItsOwnTouch ()
	{
		GameObject button = new GameObject ("Jump");
		button.AddComponent<Jump> ().StopButton = button.AddComponent<GUITexture> ();
		button.GetComponent<GUITexture> ().pixelInset = new Rect (0, 0, 100, 100);
		Touch elsewhere = new Touch { position = new Vector2 (500, 50) }, onButton = new Touch { position = new Vector2 (50, 50) };
		// Only the touch on the button counts: it jumps while Began or Stationary, whatever the
		// other touch does, and not once Ended.
		foreach (var (first, second, jump) in new[] { (TouchPhase.Began, TouchPhase.Began, true), (TouchPhase.Ended, TouchPhase.Stationary, true), (TouchPhase.Stationary, TouchPhase.Ended, false) }) {
			elsewhere.phase = first;
			onButton.phase = second;
			Input.touches = new[] { elsewhere, onButton };
			button.SendMessage ("Update");
			Assert.Equal (jump, Jump.JumpOk);
		}
	}

	[Fact]
	public void TheBoatReachesEachWaypointInTurnAndLoops ()
	{
		GameObject boat = new GameObject ("Boat");
		boat.AddComponent<CharacterController> ();
		RoWake1 follower = boat.AddComponent<RoWake1> ();
		follower.waypoint = new[] { new Vector3 (0, 0, 10), new Vector3 (10, 0, 10), new Vector3 (10, 0, 0) }.Select (p => {
			Transform point = new GameObject ("Waypoint").transform;
			point.position = p;
			return point;
		}).ToArray ();
		boat.SendMessage ("Start");
		var reached = new System.Collections.Generic.List<int> ();
		// Records a waypoint's index when the boat stands exactly on it, skipping repeats, for at
		// most 100 steps or until four are seen.
		for (int step = 0; step < 100 && reached.Count < 4; step++) {
			boat.SendMessage ("FixedUpdate");
			int at = System.Array.FindIndex (follower.waypoint, w => w.position.Equals (boat.transform.position));
			if (at >= 0 && (reached.Count == 0 || reached[^1] != at))
				reached.Add (at);
		}
		// The fourth visit returns to index 0, so the route loops.
		Assert.Equal (new[] { 0, 1, 2, 0 }, reached);
	}
}
