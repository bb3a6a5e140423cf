// One short test for each thing that the game does, then the rules that those rest on, on the scene
// that the example host builds, driven the way it drives it: frames, button clicks, key presses, contacts.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor builds a fresh scene every time;
/// tests run one at a time because Engine, Time and the game's statics are shared.
/// </summary>
public class GameTests
{
	readonly start s;
	readonly GameObject player;

	public GameTests ()
	{
		// The prefs file goes to the temp folder and is deleted, so each test starts with no
		// stored high score and leaves the working folder's file alone.
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "flying-game-test-prefs.txt");
		File.Delete(PlayerPrefs.file);
		s = Host.Build();
		player = Host.Find("balloon");
	}

	static void Frames (int n)
	{
		for (int f = 0; f < n; f++)
			Engine.Step(1 / 60f);
	}

	static void Hit (string a, string b) { Engine.Contact(Host.Find(a), Host.Find(b)); }
	static T Get<T> (string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
	/// <summary>
	/// Exact names with the (Clone) suffix, so a live original with the same base name is not
	/// counted.
	/// </summary>
	static List<GameObject> Clones (string name) { return Engine.objects.Where(g => g.name == name + "(Clone)").ToList(); }
	/// <summary>
	/// Every live object with a killob script, which means spawned obstacles, hats and presents,
	/// since their prefabs are not live.
	/// </summary>
	static List<GameObject> Obstacles () { return Engine.objects.Where(g => g.GetComponent<killob>()).ToList(); }

	// Ten frames: enough for a slot freed by a second hat or present drawn to be filled again.
	void Run ()
	{
		// Two frames first, so the scripts have had Start before tap is clicked.
		Frames(2);
		s.tap();
		Frames(10);
	}

	/// <summary>
	/// Each point comes from touching the rig's killob object to the first live obstacle; frames
	/// are stepped while none is live.
	/// </summary>
	void Score (int points)
	{
		for (int n = 0; n < points; n++) {
			while (Obstacles().Count == 0)
				Frames(1);
			Engine.Contact(Host.Find("killob"), Obstacles().First());
		}
	}

	/// <summary>
	/// A whole run: tap, score, crash into obdd, then 300 frames, which is past the point where the
	/// game-over test sees timeScale reach 0.
	/// </summary>
	void Round (int points)
	{
		Run();
		Score(points);
		Hit("balloon", "obdd");
		Frames(300);
	}

	GameObject Pickup (Transform prefab)
	{
		// A clone at x 20, so the pickup is live and gets contact messages, unlike the prefab.
		var pickup = Object.Instantiate(prefab, new Vector3(20, 0, 0), Quaternion.Euler(0, 0, 0)).gameObject;
		Engine.Contact(player, pickup);
		return pickup;
	}

	[Fact]
	public void MenuShowsTheStoredHighScoreAndRoarsOnce ()
	{
		// Stored before the first frame, so the menu reads 7.
		PlayerPrefs.SetInt("Ghs", 7);
		Frames(10);
		Assert.Equal("High Score :\n7", s.hscore.text);
		Assert.Equal("idle", Get<Animation>("dragon").last);
		Assert.Equal(1, s.GetComponent<AudioSource>().plays);
		Assert.False(s.nhs.gameObject.active || s.afs.active);
		Assert.True(s.bs.active);
		Assert.Equal(1, start.npos);
	}

	[Fact]
	public void TapStartsARunThatMovesTheRig ()
	{
		Frames(2);
		s.tap();
		Assert.Equal("Score :\n0", s.score.text);
		Assert.Equal((1, 3), (start.pos, start.speed));
		Assert.All(new[] { s.scorimage, s.afs, s.fly, s.pause }, g => Assert.True(g.active));
		Assert.All(new[] { s.highscoreimage, s.bs, s.tb, s.rb, s.play, s.share }, g => Assert.False(g.active));
		Assert.Equal("fly fast", Get<Animation>("dragon").last);
		Frames(60);
		// Sixty frames of 1/60 s at speed 3 move the rig 3 units: 60 × (1/60) × 3.
		Assert.Equal(3, s.transform.position.x, 3);
	}

	[Fact]
	public void KeyPressFlapsOnceAndThePlayerDrifts ()
	{
		Frames(1);
		var body = player.GetComponent<Rigidbody>();
		// After one frame the body already moves at speed 3 along x.
		Assert.Equal(new Vector3(3, 0, 0), body.velocity);
		float x = player.transform.position.x;
		Engine.Press();
		Frames(60);
		// The press adds the force 5 to y once; later frames without a press add none.
		Assert.Equal(new Vector3(3, 5, 0), body.velocity);
		Assert.Equal(1, player.GetComponent<AudioSource>().plays);
		Assert.Equal(x + 2, player.transform.position.x, 3);
	}

	[Fact]
	public void ObstaclesSpawnAheadUpToThreeWithOnePickupOfEachKindPerReset ()
	{
		Run();
		var seen = Obstacles();
		Assert.Equal(3, seen.Count);
		// Each pass scores one obstacle and steps a frame; at most one new obstacle may appear per
		// pass, and the live count must equal obstacle.ono.
		for (int n = 0; n < 300; n++) {
			Score(1);
			Frames(1);
			var fresh = Obstacles().Except(seen).ToList();
			Assert.True(fresh.Count <= 1 && Obstacles().Count == obstacle.ono);
			seen.AddRange(fresh);
		}
		Assert.True(seen.Count(g => g.name == "hat(Clone)") <= 1 && seen.Count(g => g.name == "present(Clone)") <= 1);
		foreach (var x in seen.Select(g => g.transform.position.x))
			Assert.InRange((x + 3 - 18) % 12, 0, 5);
		Hit("balloon", "obdd");
		// 61 frames after the crash, the spawner is back to no slots and a gap of 6, with both
		// pickup flags cleared.
		Frames(61);
		Assert.Equal((0, 6), (obstacle.ono, Get<obstacle>("spawner").gap));
		Assert.False(obstacle.hatm || obstacle.bigm);
	}

	[Fact]
	public void PassingAnObstacleScoresAndFreesItsSlot ()
	{
		Run();
		var passed = Obstacles().First();
		Engine.Contact(Host.Find("killob"), passed);
		Assert.Equal(1, start.hs);
		Assert.Equal("Score :\n1", s.score.text);
		Assert.Equal(2, obstacle.ono);
		Assert.False(passed);
	}

	[Fact]
	public void PresentShrinksTheDragonForThirtySeconds ()
	{
		Run();
		var kill = player.GetComponent<killplayer>();
		var shown = new[] { kill.p1, kill.p2, kill.p3 };
		// Each pickup hides p1 to p3 first, so the test can require exactly one of them shown
		// afterward and the present's collider off.
		for (int n = 0; n < 30; n++) {
			foreach (var p in shown)
				p.gameObject.active = false;
			var present = Pickup(Get<obstacle>("spawner").o13);
			Assert.False(present.GetComponent<Collider>().enabled);
			Assert.Single(shown, p => p.gameObject.active);
		}
		Assert.Equal(30, player.GetComponent<AudioSource>().plays);
		Assert.True(obstacle.big);
		Assert.Equal("SMALL", Get<Animation>("dragon").last);
		// 29 s after the last pickup the dragon is still big; 65 frames later, just past 30 s, it
		// plays BIG and the pictures are hidden.
		Frames(29 * 60);
		Assert.True(obstacle.big);
		Frames(65);
		Assert.Equal("BIG", Get<Animation>("dragon").last);
		Assert.False(obstacle.big);
		Assert.All(shown, p => Assert.False(p.gameObject.active));
	}

	[Fact]
	public void CrashingExplodesThenEndsTheRunASecondLater ()
	{
		Run();
		Engine.Contact(player, Obstacles().First(g => g.name.StartsWith("ob")));
		Assert.True(Host.Find("explosion"));
		Assert.False(player.GetComponent<Renderer>().enabled);
		// The run ends exactly one second after the crash: at 59 frames pos is still 1, at 60 it
		// is 2.
		Frames(59);
		Assert.Equal(1, start.pos);
		Frames(1);
		Assert.Equal((2, 2), (start.pos, start.npos));
		Assert.False(Host.Find("dragon").active);
		Frames(100);
		Assert.Null(Host.Find("explosion"));
	}

	[Fact]
	public void CrashSlowsToGameOverAndStoresTheScore ()
	{
		Run();
		Score(3);
		Hit("balloon", "obdd");
		// After 60 frames the slowdown has begun: timeScale is 0.995 and the rig still moves.
		Frames(60);
		float x = s.transform.position.x;
		Frames(1);
		Assert.True(s.transform.position.x > x);
		Assert.Equal(0.995f, Time.timeScale, 4);
		Assert.False(s.pause.active || s.play.active || s.fly.active);
		Assert.Empty(Clones("tile"));
		Assert.Equal(0, mult.tno);
		// 200 more frames bring timeScale to 0 and pos to 3, and the score 3 is stored under Ghs
		// as the new high score.
		Frames(200);
		Assert.Equal((3, 0f), (start.pos, Time.timeScale));
		Assert.Equal(3, PlayerPrefs.GetInt("Ghs", 0));
		Assert.True(s.nhs.gameObject.active);
		Assert.Equal("High Score :\n3", s.hscore.text);
		Assert.Equal("Score :\n3", s.ascore.text);
		Assert.False(s.scorimage.active);
		Assert.All(new[] { s.highscoreimage, s.afterscoreimage, s.share, s.hb }, g => Assert.True(g.active));
	}

	[Fact]
	public void HomeResetsToTheMenuForANewRun ()
	{
		Round(1);
		// Disabled here so the test can require home to enable it again.
		player.GetComponent<BoxCollider>().enabled = false;
		s.home();
		Assert.Equal((1f, 0), (Time.timeScale, start.pos));
		Assert.True(player.GetComponent<BoxCollider>().enabled && Host.Find("dragon").active);
		Assert.Equal(0, s.transform.position.x);
		Assert.Equal(new Vector3(-3.1f, 2.2f, -3.58f), player.transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 0), player.transform.localRotation.eulerAngles);
		Assert.True(s.tb.active && s.rb.active && s.highscoreimage.active);
		Assert.False(s.scorimage.active || s.hb.active || s.afterscoreimage.active);
		Frames(1);
		Assert.Equal(2, s.GetComponent<AudioSource>().plays);
		Assert.Equal("High Score :\n1", s.hscore.text);
		Assert.Empty(Obstacles());
		Assert.Empty(Clones("ground"));
		s.tap();
		Assert.Equal(1, start.pos);
	}

	[Fact]
	public void PauseStopsEveryMoveAndPlayResumes ()
	{
		Run();
		s.pausef();
		// While paused, timeScale 0 makes every deltaTime 0, so 30 frames change no position.
		Assert.Equal((11, 0f), (start.pos, Time.timeScale));
		Assert.True(s.play.active && !s.pause.active);
		var before = Engine.objects.Select(g => g.transform.position).ToList();
		Frames(30);
		Assert.Equal(before, Engine.objects.Select(g => g.transform.position));
		s.playf();
		Assert.Equal((1, 1f), (start.pos, Time.timeScale));
		Assert.True(s.pause.active && !s.play.active);
		Frames(1);
		// One frame after play moves the rig by speed 3 times 1/60 s.
		Assert.Equal(before[0].x + 3 / 60f, s.transform.position.x, 4);
	}

	[Fact]
	public void RateOpensTheStorePage ()
	{
		s.rate();
		Assert.Equal("Application opens market://details?id=com.example.flyinggame", Engine.said);
	}

	[Fact]
	public void GroundTilesRecycleAhead ()
	{
		Frames(2);
		s.tap();
		Frames(1);
		var ahead = Clones("ground").Single();
		// The first ground clone sits 48 units ahead, turned -180 about z.
		Assert.Equal((48f, -180f), (ahead.transform.position.x, ahead.transform.rotation.eulerAngles.z));
		int slots = obstacle.ono;
		// Passing the original ground frees one obstacle slot but leaves the ground live; passing
		// the clone destroys it, and two more clones follow at 96 and 144, 48 apart.
		Hit("killob", "ground");
		Assert.Equal(slots - 1, obstacle.ono);
		Assert.True(Host.Find("ground"));
		Engine.Contact(Host.Find("killob"), ahead);
		Assert.False(ahead);
		Assert.Equal(new[] { 96f, 144f }, Clones("ground").Select(g => g.transform.position.x));
	}

	[Fact]
	public void BackgroundTilesSpawnAheadAndFreeTheirCountWhenLeftBehind ()
	{
		Frames(2);
		var back = Get<mult>("background");
		Assert.Equal(25, back.tgap);
		Assert.Contains(back.t1.GetComponent<Renderer>().material.mainTexture, new[] { back.m2, back.m5 });
		s.tap();
		Frames(3);
		// Two tiles 25 apart, each showing exactly one of its two children.
		Assert.Equal(new[] { 25f, 50f }, Clones("tile").Select(g => g.transform.position.x));
		Assert.All(Clones("tile"), g => Assert.True(g.GetComponent<killsky>().t1.gameObject.active != g.GetComponent<killsky>().t2.gameObject.active));
		// After 700 frames the tiles are at 50 and 75, and mult.tno is 2.
		Frames(700);
		Assert.Equal(new[] { 50f, 75f }, Clones("tile").Select(g => g.transform.position.x));
		Assert.Equal(2, mult.tno);
	}

	[Fact]
	public void SkyGetsOneTexturePerMenuVisit ()
	{
		var sky = Get<Renderer>("sky").material;
		var look = Get<texture>("sky");
		Frames(2);
		Assert.Contains(sky.mainTexture, new[] { look.m1, look.m2, look.m3, look.m4, look.m5, look.m6, look.m7, look.m8 });
		// Cleared so that only a fresh assignment refills it: a whole round leaves it null, and
		// going home sets it again.
		sky.mainTexture = null;
		Round(0);
		Assert.Null(sky.mainTexture);
		s.home();
		Frames(1);
		Assert.NotNull(sky.mainTexture);
	}

	[Fact]
	public void CameraFollowsThePlayerAfterATenthOfASecond ()
	{
		var view = Host.Find("camera").transform;
		// The camera stays at its start for five frames and follows with offsets 4 and 1 by the
		// seventh, just past a tenth of a second.
		Frames(5);
		Assert.Equal(new Vector3(0, 0, -10), view.position);
		Frames(2);
		var target = player.transform.position;
		Assert.Equal(new Vector3(target.x + 4, target.y + 1, -10), view.position);
	}

	[Fact]
	public void ExplosionLeavesItsDetachedChildrenBehind ()
	{
		Run();
		Hit("balloon", "obdd");
		var smoke = Host.Find("smoke");
		// The explosion is still there a second after the crash and gone 100 frames later, while
		// its detached smoke stays, parentless, at the player's height.
		Frames(60);
		Assert.True(Host.Find("explosion"));
		Frames(100);
		Assert.Null(Host.Find("explosion"));
		Assert.True(smoke && smoke.transform.parent == null);
		Assert.Equal(player.transform.position.y, smoke.transform.position.y);
	}

	[Fact]
	public void CoinsCountOnceAndOnlyForThePlayer ()
	{
		// Coins touching each other score nothing; only a touch with the player counts.
		Hit("coin5", "coin25");
		Hit("coin25", "coin100");
		Assert.Equal(0, ScoreSystem.myScore);
		foreach (var (coin, points) in new[] { ("coin5", 5), ("coin25", 25), ("coin100", 100) }) {
			var g = Host.Find(coin);
			int score = ScoreSystem.myScore;
			// The second hit scores nothing, because the first removed the coin's Collider2D.
			Hit("balloon", coin);
			Hit("balloon", coin);
			Assert.Equal(score + points, ScoreSystem.myScore);
			Assert.Null(g.GetComponent<Collider2D>());
			Assert.Equal(("its animation", "coin"), (g.GetComponent<Animation>().last, g.GetComponent<AudioSource>().last));
			// 61 frames is just over a second, after which the coin is destroyed.
			Frames(61);
			Assert.False(g);
		}
	}

	[Fact]
	public void CrateBreaksAfterASecondAndGoesHalfASecondLater ()
	{
		var pieces = new[] { "right", "left", "center" }.Select(Get<Animation>).ToList();
		// No piece plays in the first 59 frames; by frame 61 all have played CrateDisappear, and
		// 30 frames later the crate is gone.
		Frames(59);
		Assert.All(pieces, p => Assert.Null(p.last));
		Frames(2);
		Assert.All(pieces, p => Assert.Equal("CrateDisappear", p.last));
		Assert.True(Host.Find("crate"));
		Frames(30);
		Assert.Null(Host.Find("crate"));
	}

	[Fact]
	public void BalloonZonesPlayOnlyForABalloon ()
	{
		var dragon = Get<Animation>("dragon");
		Hit("balloon", "red");
		Assert.Equal("red", dragon.last);
		Hit("balloon", "reduce");
		Assert.Equal("hat", dragon.last);
		// killob is not the player, so these contacts play nothing and the count stays at 2.
		Hit("killob", "red");
		Hit("killob", "reduce");
		Assert.Equal(2, dragon.plays);
	}

	[Fact]
	public void TapWaitsForTheMenuAndHomeForTheEndOfARun ()
	{
		Run();
		// home in the middle of a run and tap after a run both do nothing: pos stays 1, then 3.
		s.home();
		Assert.Equal(1, start.pos);
		Round(0);
		s.tap();
		Assert.Equal(3, start.pos);
	}

	[Fact]
	public void HighScoreIsReplacedOnlyByAHigherScore ()
	{
		PlayerPrefs.SetInt("Ghs", 2);
		// A score equal to the stored 2 leaves it in place and shows no new-high-score marker; the
		// 3 of the next round replaces it.
		Round(2);
		Assert.Equal(2, PlayerPrefs.GetInt("Ghs", 0));
		Assert.False(s.nhs.gameObject.active);
		s.home();
		Round(3);
		Assert.Equal(3, PlayerPrefs.GetInt("Ghs", 0));
	}

	[Fact]
	public void SpeedRisesAtEachTwentyPointsUpToTwelve ()
	{
		Run();
		for (int points = 1; points <= 220; points++) {
			Score(1);
			// Speed is 3 plus one per 20 points, capped at 12: 40 points give 5, 180 give 12, and
			// 220 still give 12.
			Assert.Equal(System.Math.Min(3 + points / 20, 12), start.speed);
		}
	}

	[Fact]
	public void ShieldIsSpentOnAnObstacleButNotOnObdd ()
	{
		Run();
		var hat = Get<obstacle>("spawner").o12;
		// The hat sets obstacle.hat and shows the shield; an obstacle then spends it without
		// hiding the player, but a crash into obdd hides the player even with a fresh shield.
		Pickup(hat);
		Assert.True(obstacle.hat && Host.Find("shield").active);
		Engine.Contact(player, Obstacles().First(g => g.name.StartsWith("ob")));
		Assert.False(obstacle.hat || Host.Find("shield").active);
		Assert.True(player.GetComponent<Renderer>().enabled);
		Pickup(hat);
		Hit("balloon", "obdd");
		Assert.False(player.GetComponent<Renderer>().enabled);
	}
}
