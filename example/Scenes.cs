/*
 * Builds the game's scenes in code for the headless engine. Register puts the builders in
 * build-index order: splash 0, menu 1, race 2, tutorial 3. That lets Engine.Load(n) and
 * Application.LoadLevel(n) reach the right one. Each builder creates objects through Make, adds
 * the game's scripts, sets the fields those scripts read and wires UIButton handlers to script
 * methods. Race and Tutorial share Track, which differs only by the rider's name: "Player" gets
 * four AI rivals, and any other name gets a Tutriol on its pelvis. Click stands in for a tap by
 * sending messages to one active object.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the build's four scenes in code, with the objects and inspector
/// values that their scripts read. Hurdle bars stand at z 30, 60 and 90, the finish at 120.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each value places one hurdle set in Track: a "hurdles" zone 3 units before it, the bar, and
	/// a jump zone at the same z.
	/// </summary>
	public static readonly float[] Hurdles = { 30, 60, 90 };
	public const float Finish = 120;

	public static void Register()
	{
		// A build index is a position in this list, so clearing first keeps a second Register from
		// appending duplicates behind the first four.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(Splash);
		Engine.Scenes.Add(Menu);
		Engine.Scenes.Add(Race);
		Engine.Scenes.Add(Tutorial);
	}

	// A tap: the active object of that name gets OnClick and OnMouseDown.
	public static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("No active object named " + name);
			return;
		}
		// DontRequireReceiver keeps an object that handles neither message from printing a
		// missing-receiver line.
		target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
	}

	static void Splash()
	{
		Make("Splash").AddComponent<Loadlevel>();
	}

	static void Menu()
	{
		Make("Ui").AddComponent<Ui>();
		Horsedata data = Data();
		Scrollbutton scroll = Make("Carousel").AddComponent<Scrollbutton>();
		scroll.Diffrence = 10;
		scroll.movespeed = 0.5f;
		for (int i = 0; i < data.horseproperties.Length; i++)
		{
			// Carousel horses stand Diffrence apart along x: with 5 horses and Diffrence 10 they
			// sit at x 0, 10, 20, 30 and 40.
			GameObject horse = Horse(data.horseproperties[i].name, i * scroll.Diffrence);
			horse.AddComponent<Horseanimation>();
			Make("Speed", horse.transform).AddComponent<UISlider>();
			Make("Stamina", horse.transform).AddComponent<UISlider>();
			data.horses.Add(horse);
			scroll.Collections.Add(horse);
		}
		scroll.Leftbutton = Button("Left", null, scroll.Rightmove).gameObject;
		scroll.rightbutton = Button("Right", null, scroll.Leftmove).gameObject;
		scroll.Playbutton = Button("Play", null, scroll.play).gameObject;
		// The togglebutton field takes the UIToggle added to the Toggle button's object, not the
		// UIButton.
		scroll.togglebutton = Button("Toggle", null, scroll.Toggle).gameObject.AddComponent<UIToggle>();
		Button("Select", null, scroll.Select);
		Button("Help", null, scroll.Help);
		scroll.camera = Make("Camera", null, 0, 10, -20).transform;
		Othergames games = Make("Othergames").AddComponent<Othergames>();
		games.gameObject.AddComponent<BoxCollider>();
		games.url = "https://example.com/games";
		foreach (string game in new[] { "baseball", "ultimate-racer", "electric-sparks", "maze" })
			games.links.Add("https://example.com/games/" + game);
		Button("Baseball", null, games.Baseball);
		Button("Ultimateracer", null, games.Ultimateracer);
		Button("Electricsparks", null, games.electricsparks);
		Button("Mazegame", null, games.Mazegame);
	}

	static void Race()
	{
		Track("Player");
	}

	// Help selects no horse, so the tutorial's horse is not the "Player" and keeps the speed that
	// Gamemanger gives it.
	static void Tutorial()
	{
		Track("Horse");
	}

	static void Track(string rider)
	{
		// The return value is unused; the call is made for the Horsedata object it leaves in the
		// scene.
		Data();
		GameObject sound = Make("Soundmanger");
		sound.AddComponent<AudioSource>();
		Soundmanger sounds = sound.AddComponent<Soundmanger>();
		sounds.mysource1 = Make("Music", sound.transform).AddComponent<AudioSource>();
		sounds.mysource2 = Make("Crowd", sound.transform).AddComponent<AudioSource>();
		sounds.Horsejumpsound = new AudioClip { name = "Horse jump" };
		sounds.timercilp = new AudioClip { name = "Timer click" };
		GameObject board = Make("Scoreboard");
		GameObject gametimer = Make("Gametimer", board.transform);
		gametimer.AddComponent<UILabel>();
		gametimer.AddComponent<Timer>();
		GameObject waypoints = Make("Waypoints");
		// Three waypoints, at z 50, 100 and 150, all children of one parent that each horse's
		// Horsemoment is given.
		for (int z = 50; z <= 150; z += 50)
			Make("Waypoint", waypoints.transform, 0, 0, z);
		foreach (float z in Hurdles)
		{
			// The zone is centred 3 units before the bar and is 1 deep, so it spans z 26.5 to 27.5
			// for the bar at 30; it is 6 high around y 2, so it spans y -1 to 5.
			Box(Make("Hurdle zone", null, 0, 2, z - 3), new Vector3(20, 6, 1), "hurdles");
			GameObject bar = Make("Bar", null, 0, 0.5f, z);
			// The bar box is 1 high at y 0.5, so it spans y 0 to 1 and is 0.2 deep.
			Box(bar, new Vector3(20, 1, 0.2f), "Untagged").gameObject.AddComponent<Hurdles>();
			Make("Particle", bar.transform);
			GameObject effect = Make("Effect", bar.transform);
			Box(effect, new Vector3(20, 1, 0.2f), "Untagged").gameObject.AddComponent<Hurdleseffect>();
			// Kinematic, so the engine's Physics never moves it by velocity and AddForce leaves it
			// still.
			effect.AddComponent<Rigidbody>().isKinematic = true;
			// The jump zone is 1.5 high around y 2.25 and spans y 1.5 to 3. The pelvis box, 0.2
			// high, meets it only when lifted to y 2 (1.9 to 2.1). At y 0.5 (0.4 to 0.6) the
			// pelvis meets the bar instead.
			Box(Make("Jump zone", null, 0, 2.25f, z), new Vector3(20, 1.5f, 0.2f), "Untagged").gameObject.AddComponent<Jumpdection>();
		}

		Gamemanger game = Make("Finish", null, 0, 2, Finish).AddComponent<Gamemanger>();
		Box(game.gameObject, new Vector3(20, 6, 1), "Untagged");
		game.timer = Label("Countdown", null);
		game.Fault = Label("Fault", board.transform);
		game.Gametimer = gametimer;
		game.scorebaord = board;
		game.gameoverscreen = Make("Gameover");
		// Five rows: indexes 0 to 3 become "Row0" to "Row3" for the AI horses, and index 4 becomes
		// the player's row. Each row has Name, Fault and Time labels.
		for (int i = 0; i < 5; i++)
		{
			UILabel row = Label(i < 4 ? "Row" + i : "Player row", game.gameoverscreen.transform);
			Label("Name", row.transform);
			Label("Fault", row.transform);
			Label("Time", row.transform);
			if (i < 4)
				game.aihoreslable.Add(row);
			else
				game.Playeranklable = row;
		}
		Button("Retry", game.gameoverscreen.transform, game.Retry);
		Button("Menu", game.gameoverscreen.transform, game.Menu);
		Button("Quit", game.gameoverscreen.transform, game.Quit);
		game.blackalpha = Make("Blackalpha");
		game.PauseButton = Button("Pause", null, game.Pause);
		game.feedback = Label("Feedback", null);
		// Four names, taken by index for the four AI horses built below.
		game.horsenames.AddRange(new[] { "Thunder", "Blaze", "Comet", "Shadow" });

		GameObject player = Horse(rider, 0);
		HorseControl control = player.AddComponent<HorseControl>();
		player.GetComponent<Horsemoment>().waypointparent = waypoints;
		control.StaminaBar = Make("Stamina").AddComponent<UIProgressBar>();
		GameObject pelvis = Make("bind_pelvis01", player.transform, 0, 0.5f, 0);
		// The pelvis collider, not the horse, carries the "Player" tag, so it is the box that
		// meets bars and jump zones as JumpClip moves it.
		Box(pelvis, new Vector3(0.2f, 0.2f, 0.2f), "Player");
		player.AddComponent<JumpClip>();
		Palyerindicator marker = Make("Indicator", player.transform, 0, 3, 0).AddComponent<Palyerindicator>();
		marker.hip = pelvis.transform;
		marker.Gap = 2.5f;
		marker.rotationspeed = 90;
		UIButton jump = Button("Jump", null, control.DoJump);
		game.horses.Add(player);
		// The tutorial returns here, before any AI horse is made, so its race has one horse in
		// game.horses.
		if (rider != "Player")
		{
			Tutriol tutorial = pelvis.AddComponent<Tutriol>();
			tutorial.jumpbutton = jump.gameObject;
			tutorial.messagelable = Label("Message", null);
			// Handlers run in list order, so a tutorial tap first calls DoJump and then Resume.
			jump.onClick.Add(tutorial.Resume);
			return;
		}

		Aihorse.Horselevel[] levels = { Aihorse.Horselevel.Perfect, Aihorse.Horselevel.Good, Aihorse.Horselevel.bad, Aihorse.Horselevel.None };
		for (int i = 0; i < levels.Length; i++)
		{
			// x spreads the rivals on both sides of the rider at x 0: i 0 gives -3, 1 gives -6, 2
			// gives 3 and 3 gives 6.
			GameObject horse = Horse(game.horsenames[i], i < 2 ? -3 - 3 * i : 3 * i - 3);
			horse.tag = "Aihorse";
			Aihorse ai = horse.AddComponent<Aihorse>();
			ai.horselevel = levels[i];
			ai.Perfect = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(2, 1));
			ai.Good = new AnimationCurve(new Keyframe(0, 1.5f), new Keyframe(2, 2.5f));
			ai.Bad = new AnimationCurve(new Keyframe(0, 3), new Keyframe(2, 4));
			// A height over 2 reaches down into the bar; any height meets the jump zone.
			horse.GetComponent<CapsuleCollider>().center = new Vector3(0, 2, 0);
			horse.GetComponent<Horsemoment>().waypointparent = waypoints;
			// A small probe 1.5 ahead of the horse at y 2, tagged Untagged by Box.
			GameObject front = Make("Front", horse.transform, 0, 2, 1.5f);
			Box(front, new Vector3(0.2f, 0.2f, 0.2f), "Untagged");
			front.AddComponent<Frontdection>();
			game.horses.Add(horse);
		}
	}

	static Horsedata Data()
	{
		Horsedata data = Make("Horsedata").AddComponent<Horsedata>();
		string[] names = { "Storm", "Amber", "Ranger", "Misty", "Duke" };
		// Five horses whose speed falls from 0.9 by 0.1 per index to about 0.5, while stamina
		// rises from 0.5 to about 0.9.
		data.horseproperties = new Horsedata.Horse[names.Length];
		for (int i = 0; i < names.Length; i++)
			data.horseproperties[i] = new Horsedata.Horse { name = names[i], speed = 0.9f - 0.1f * i, stamina = 0.5f + 0.1f * i };
		return data;
	}

	static GameObject Horse(string name, float x)
	{
		GameObject horse = Make(name, null, x, 0, 0);
		horse.AddComponent<Animator>();
		Make("Arab_HorseB1", horse.transform).AddComponent<Renderer>().material = new Material { name = name + " coat" };
		Make("Jokey", horse.transform).AddComponent<Renderer>().material = new Material { name = name + " silks" };
		return horse;
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// x, y, z are local to parent when one is given; for example, Indicator at (0, 3, 0) under
		// the rider sits 3 above it.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 size, string tag)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		// Every box made here is a trigger, so the engine tests it against every other live
		// collider.
		box.isTrigger = true;
		// The tag goes on the whole object and replaces any tag it already had.
		go.tag = tag;
		return box;
	}

	static UILabel Label(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<UILabel>();
	}

	static UIButton Button(string name, Transform parent, params Action[] handlers)
	{
		UIButton button = Make(name, parent).AddComponent<UIButton>();
		// Handlers run in the order given; more can be appended later, as the tutorial does for
		// Jump.
		button.onClick.AddRange(handlers);
		return button;
	}
}

/// <summary>
/// Stands in for the jump clip, which is art that can't be had: lifts bind_pelvis01 over the bar
/// and into the jump zone while the Animator's "Jump" is set.
/// </summary>
public class JumpClip : MonoBehaviour
{
	void Update()
	{
		// The pelvis is looked up by name every frame, so the rider must keep a direct child named
		// bind_pelvis01. It sits at y 2 while Jump is set, inside the jump zone, and at y 0.5
		// otherwise, inside the bar's height.
		transform.Find("bind_pelvis01").localPosition = new Vector3(0, GetComponent<Animator>().GetBool("Jump") ? 2 : 0.5f, 0);
	}
}
