// Example console host: it does the engine's part for the game's scripts, and no more. It builds the
// scene in code, runs frames of 1/60 s and turns typed commands into button clicks, key presses and
// contacts. Art is blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Each word here must match a public parameterless method of start exactly, because Main looks
	/// it up by this name with GetMethod and invokes it on the scene's start.
	/// </summary>
	static readonly string[] buttons = { "tap", "home", "rate", "pausef", "playf" };

	public static void Main ()
	{
		// The start component that Build returns is the target of every button command below.
		var s = Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Splitting drops empty entries, so extra spaces are ignored, and a blank line yields
			// no words and is skipped without a status line.
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// a and b are only filled by the hit branch, which needs exactly three words and both
			// names to resolve through Find's prefix match; a hit that fails any of these falls
			// through to the unknown-command message.
			GameObject a = null, b = null;
			if (w.Length == 0)
				continue;
			// A leading number runs that many frames of 1/60 s each, so "60" advances one second
			// of unscaled time; zero or a negative count runs none but still prints the status.
			if (int.TryParse(w[0], out int frames))
				for (int f = 0; f < frames; f++)
					Engine.Step(1 / 60f);
			else if (w[0] == "key")
				Engine.Press();
			else if (w[0] == "hit" && w.Length == 3 && (a = Find(w[1])) != null && (b = Find(w[2])) != null)
				Engine.Contact(a, b);
			else if (buttons.Contains(w[0]))
				typeof(start).GetMethod(w[0]).Invoke(s, null);
			else {
				Console.WriteLine("unknown command or name: " + line);
				// continue skips the status line, so only commands that ran print one.
				continue;
			}
			Console.WriteLine(Status(s));
		}
	}

	/// <summary>The first live object whose name starts with prefix.</summary>
	public static GameObject Find (string prefix) { return Engine.objects.FirstOrDefault(g => g.name.StartsWith(prefix)); }

	/// <summary>
	/// Gives one line of state: the start statics pos and speed, the time scale, both score texts,
	/// the rig's x and the coin total, then the name and x of every clone.
	/// </summary>
	public static string Status (start s)
	{
		// Clones are recognised by the "(Clone)" suffix that Instantiate gives them, and each is
		// listed with its x to one decimal.
		var spawned = Engine.objects.Where(g => g.name.EndsWith("(Clone)")).Select(g => $" {g.name} {g.transform.position.x:0.#}");
		// Newlines are replaced because the score texts hold them, e.g. "Score :\n0", and the
		// status must stay one console line.
		return ($"pos {start.pos}, speed {start.speed}, timeScale {Time.timeScale:0.###}, {s.score.text}, {s.hscore.text}, " +
			$"rig x {s.transform.position.x:0.##}, coins {ScoreSystem.myScore} |" + string.Concat(spawned)).Replace("\n", " ");
	}

	/// <summary>Builds the scene: one object for each role that the scripts name, with their fields wired.</summary>
	public static start Build ()
	{
		// Reset empties the live objects, timers and pending destroys and sets timeScale back to
		// 1; statics of the game scripts are not touched by it.
		Engine.Reset();
		var rig = new GameObject("rig");
		rig.AddComponent<AudioSource>();
		var s = rig.AddComponent<start>();
		s.roar = new AudioClip { name = "roar" };
		// Only fields declared on start itself, public and per instance: each GameObject field
		// gets a child of the rig named after the field, and each Text field gets such a child
		// carrying a Text.
		var own = typeof(start).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		foreach (var field in own.Where(f => f.FieldType == typeof(GameObject)))
			field.SetValue(s, Make(field.Name, rig.transform));
		foreach (var field in own.Where(f => f.FieldType == typeof(Text)))
			field.SetValue(s, Make(field.Name, rig.transform).AddComponent<Text>());
		// nhs is a Transform, so the loops above skip it.
		s.nhs = Make("nhs", rig.transform).transform;
		foreach (var panel in new[] { s.hb, s.pause, s.play, s.share, s.fly, s.scorimage, s.afterscoreimage })
			panel.active = false;

		var player = Make("balloon", rig.transform);
		player.tag = "Player";
		// The balloon's start place under the rig; the home test expects the player back at this
		// local position.
		player.transform.localPosition = new Vector3(-3.1f, 2.2f, -3.58f);
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Renderer>();
		player.AddComponent<BoxCollider>();
		// Both collider kinds, so the player gets OnTriggerEnter with obstacles and ground, and
		// OnTriggerEnter2D with the coins, which carry only a Collider2D.
		player.AddComponent<Collider2D>();
		var dragon = Make("dragon", player.transform).AddComponent<Animation>().transform;
		var flight = player.AddComponent<balloon>();
		flight.force = 5;
		flight.speed = 3;
		flight.dragon = dragon;
		player.AddComponent<bird>();
		var crash = player.AddComponent<killplayer>();
		crash.b = dragon;
		crash.hat = Make("shield", player.transform).transform;
		crash.p1 = Make("p1", player.transform).transform;
		crash.p2 = Make("p2", player.transform).transform;
		crash.p3 = Make("p3", player.transform).transform;
		foreach (var shown in new[] { crash.hat, crash.p1, crash.p2, crash.p3 })
			shown.gameObject.active = false;
		// Engine.Prefab objects are not live and get no messages; the explosion is used only
		// through cloning, and the smoke parented to it on the next line is cloned with it.
		crash.p = Engine.Prefab("explosion");
		Engine.Prefab("smoke").transform.parent = crash.p.transform;
		var timed = crash.p.AddComponent<TimedObjectDestructor>();
		timed.timeOut = 1.5f;
		// timeOut and detachChildren are set on the prefab, so every cloned explosion carries
		// them.
		timed.detachChildren = true;
		s.bird = player.transform;
		s.dragon = dragon;
		// killob sits 12 units behind the rig's origin and moves with it as its child; contact
		// with it counts a passed obstacle.
		Make("killob", rig.transform).AddComponent<BoxCollider>().transform.localPosition = new Vector3(-12, 0, 0);

		var spawner = new GameObject("spawner").AddComponent<obstacle>();
		// Thirteen prefabs fill obstacle fields o1 to o13: o12 is the hat, o13 the present and the
		// rest ob1 to ob11, each with a killob script holding the score text.
		for (int n = 1; n <= 13; n++) {
			var o = Engine.Prefab(n == 12 ? "hat" : n == 13 ? "present" : "ob" + n);
			o.AddComponent<BoxCollider>();
			o.AddComponent<killob>().score = s.score;
			typeof(obstacle).GetField("o" + n).SetValue(spawner, o.transform);
		}
		// obdd is a root object at x 60; the tests crash into it to end a run.
		Make("obdd", null).AddComponent<BoxCollider>().transform.position = new Vector3(60, 0, 0);

		var ground = Make("ground", null);
		var tile = Engine.Prefab("ground");
		ground.AddComponent<BoxCollider>();
		tile.AddComponent<BoxCollider>();
		// Each ground piece gets a killerain pointing at the other piece.
		ground.AddComponent<killerain>().t = tile.transform;
		tile.AddComponent<killerain>().t = ground.transform;

		var sky = new GameObject("sky");
		sky.AddComponent<Renderer>();
		var look = sky.AddComponent<texture>();
		// Eight named textures fill texture's fields m1 to m8; mult shares two of them, m2 and m5.
		for (int n = 1; n <= 8; n++)
			typeof(texture).GetField("m" + n).SetValue(look, new Texture { name = "m" + n });
		var back = new GameObject("background").AddComponent<mult>();
		back.m2 = look.m2;
		back.m5 = look.m5;
		var cloud = Engine.Prefab("tile");
		cloud.AddComponent<Renderer>();
		var tiles = cloud.AddComponent<killsky>();
		tiles.t = player.transform;
		tiles.t1 = Engine.Prefab("t1").transform;
		tiles.t2 = Engine.Prefab("t2").transform;
		// A chained assignment: cloud's transform becomes back.t1 and the parent of both t1 and
		// t2, so cloning the tile prefab clones its two children too.
		tiles.t1.parent = tiles.t2.parent = back.t1 = cloud.transform;

		var view = new GameObject("camera").AddComponent<CameraScript>();
		view.isNoTarget = true;
		// The offsets 4 and 1 that the camera test expects between the player and the camera.
		view.settings = new Camera { horizontalOffset = 4, verticalOffset = 1 };
		view.transform.position = new Vector3(0, 0, -10);

		// One clip is shared by all three coins.
		var clip = new AudioClip { name = "coin" };
		Coin("coin5").AddComponent<Coin5cScript>().coinClip = clip;
		Coin("coin25").AddComponent<Coin25cScript>().coinClip = clip;
		Coin("coin100").AddComponent<Coin100cScript>().coinClip = clip;

		var crate = new GameObject("crate").AddComponent<DestroyedCrateScript>();
		crate.right = Make("right", crate.transform).AddComponent<Animation>().transform;
		crate.left = Make("left", crate.transform).AddComponent<Animation>().transform;
		crate.center = Make("center", crate.transform).AddComponent<Animation>().transform;

		// Taking .gameObject after AddComponent<BoxCollider>() lets one line add both components;
		// red and reduce both point at the dragon.
		Make("red", null).AddComponent<BoxCollider>().gameObject.AddComponent<red>().r = dragon;
		Make("reduce", null).AddComponent<BoxCollider>().gameObject.AddComponent<reduce>().r = dragon;
		return s;
	}

	/// <summary>
	/// A live object, as a child of parent, or as a root when parent is null.
	/// </summary>
	static GameObject Make (string name, Transform parent)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// A coin has a Collider2D but no Collider, so Contact gives it only OnTriggerEnter2D.
	/// </summary>
	static GameObject Coin (string name)
	{
		var g = new GameObject(name);
		g.AddComponent<Collider2D>();
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		return g;
	}
}
