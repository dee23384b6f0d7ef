/*
 * Drives the game only through Game.Step lines, then checks the scene's objects, the saved record
 * and the probe's state. Each test begins from Game.Start, which through Scene.Start clears time,
 * prefs and input. Click is one pressed frame and one released frame at the same point, which
 * gives a single press edge and a single release edge. Away runs plain frames with the mouse
 * parked, and Until repeats it while waiting for a state. Screen points come from the world places
 * Game gives its labels and buttons.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The game played through the example's scenes and its input step: mouse lines in screen pixels (800 x 600,
// 60 to a world unit, origin bottom left). One class, so that the tests run one after another on the engine.
public class GameTests {
	static void Play(params string[] lines) {
		foreach (var line in lines) {
			Game.Step(line);
		}
	}

	static void Click(int x, int y) {
		Play(x + " " + y + " 1", x + " " + y + " 0");
	}

	static void Launch() {
		// This is the Launch button at world (5, -4.3): 400 + 5 × 60 = 700 and 300 - 4.3 × 60 =
		// 42.
		Click(700, 42);
	}

	// The mouse parked where nothing is.
	static void Away(int frames) {
		Play("400 580 0 " + frames);
	}

	static GameObject Get(string name) {
		return GameObject.Find(name);
	}

	static TextMesh Text(string name) {
		return Get(name).GetComponent<TextMesh>();
	}

	static Color Paint(GameObject o) {
		return o.GetComponent<SpriteRenderer>().color;
	}

	static bool Until(Func<bool> done) {
		// It runs at most 400 frames, about 6.7 s at the default 1/60 s step. done is checked once
		// more at the end, so a timeout returns false for the caller to assert.
		for (int frame = 0; frame < 400 && !done(); frame++) {
			Away(1);
		}
		return done();
	}

	static ns Probe() {
		return Get("ns").GetComponent<ns>();
	}

	// Menu, then Play, then the level's button.
	static void Open(int level) {
		Game.Start();
		Click(400, 360);
		// Play is at world y 1, screen 360. Level n's label is at 3.5 - 1.5n, which is screen 510
		// - 90n: 420, 330 and 240.
		Click(400, 510 - 90 * level);
	}

	// In lvl1 a click with no drag places a planet of size 1 beside the probe's path, and launches it.
	static void LaunchBesideAPlanet() {
		Open(1);
		// Screen (179, 231) is world (-3.68, -1.15).
		Click(179, 231);
	}

	// In lvl2 two small planets far above the path launch the probe, and it flies into the bottom wall.
	static void FlyIntoTheWall() {
		Open(2);
		// Screen (200, 510) and (400, 510) are world (-3.33, 3.5) and (0, 3.5).
		Click(200, 510);
		Click(400, 510);
	}

	static void StoppedAtTheLaunchPoint() {
		Assert.Equal(-6.61f, Probe().transform.position.x, 0.001f);
		Assert.Equal(-0.07f, Probe().transform.position.y, 0.001f);
		Assert.Equal(0f, Probe().rb.velocity.x);
		Assert.Equal(0f, Probe().rb.velocity.y);
	}

	static void Flying() {
		Assert.Equal(1f, Probe().rb.velocity.x, 0.001f);
		Assert.Equal(-1f, Probe().rb.velocity.y, 0.001f);
	}

	static void HoverLightsUp(int x, int y, string label, Color restored) {
		Play(x + " " + y + " 0");
		Assert.Equal(Yellow, Text(label).color);
		Away(1);
		Assert.Equal(restored, Text(label).color);
	}

	static readonly Color Yellow = new Vector4(0.8f, 0.9f, 0.2f, 1f), Light = new Vector4(0.9f, 0.9f, 0.9f, 1f), Grey = new Vector4(0.3f, 0.3f, 0.3f, 1f);

	[Fact]
	public void MenuSeedsTheRecordOnAFirstRunAndReadsASavedOne() {
		Game.Start();
		Away(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Record"));
		// The second Start clears prefs, and the Menu's scripts are not started until the first
		// frame, so a record set between the two is what they read.
		Game.Start();
		PlayerPrefs.SetInt("Record", 3);
		Away(1);
		Assert.Equal(3, PlayerPrefs.GetInt("Record"));
		Assert.Equal(3, Get("Menu").GetComponent<Menu>().lvl);
	}

	[Fact]
	public void APlanetPullsTheProbeTowardsItsCentreHarderWhenDeeper() {
		LaunchBesideAPlanet();
		var planet = Get("Planet(Clone)");
		var rb = Probe().rb;
		float radius = planet.GetComponent<Planet>().scale / planet.GetComponent<Planet>().numdiv, lastDepth = 0, lastPull = 0;
		int inside = 0;
		for (int frame = 0; frame < 60 && inside < 3; frame++) {
			var before = rb.velocity;
			Away(1);
			Vector3 p = rb.transform.position, c = planet.transform.position;
			float dx = rb.velocity.x - before.x, dy = rb.velocity.y - before.y, pull = (float)Math.Sqrt(dx * dx + dy * dy);
			// Depth is how far the probe lies inside the radius scale / numdiv; it is positive
			// only inside.
			float depth = radius - Vector2.Distance(new Vector2(c.x, c.y), new Vector2(p.x, p.y));
			if (Probe().stato == 2 && depth > 0) {
				inside++;
				// IEEERemainder folds the angle between the velocity change and the direction to
				// the centre into -π..π, so 359° off reads as -1°.
				double off = Math.IEEERemainder(Math.Atan2(dy, dx) - Math.Atan2(c.y - p.y, c.x - p.x), 2 * Math.PI);
				Assert.True(Math.Abs(off) < Math.PI / 180, "the pull is " + off * 180 / Math.PI + " degrees off the centre");
				// The pull must grow exactly when the depth grows, frame over frame.
				Assert.Equal(depth > lastDepth, pull > lastPull);
				lastDepth = depth;
				lastPull = pull;
			}
		}
		Assert.Equal(3, inside);
	}

	[Fact]
	public void MenuLabelsLightUpUnderTheMouseAndTheButtonsNavigate() {
		Game.Start();
		HoverLightsUp(400, 360, "Play", Light);
		Click(400, 360);
		Assert.Equal("Livelli", Application.loadedLevelName);
		// (400, 120) is the Livelli Menu button at world y -3; (400, 240) is Demo at y -1, which
		// builds nnn.
		Click(400, 120);
		Assert.Equal("Menu", Application.loadedLevelName);
		Click(400, 240);
		Assert.Equal("nnn", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectLightsLevelsUpToTheRecordAndOpensEachOne() {
		Game.Start();
		Click(400, 360);
		Assert.Equal("Level 1", Text("Level1").text);
		Assert.Equal(Light, Text("Level1").color);
		// After a fresh Start the record is 1, so only Level1 is lit; Level3 still opens on a
		// click below.
		Assert.Equal(Grey, Text("Level2").color);
		HoverLightsUp(400, 240, "Level3", Grey);
		Click(400, 240);
		Assert.Equal("lvl3", Application.loadedLevelName);
	}

	[Fact]
	public void StartingALevelRaisesTheRecordAndAnEarlierOneNeverLowersIt() {
		Open(3);
		Assert.Equal(3, PlayerPrefs.GetInt("Record"));
		// This is the level's Menu button at world (5.5, 4.4); then come Play and Level1 at screen
		// y 420.
		Click(730, 564);
		Click(400, 360);
		Click(400, 420);
		Assert.Equal("lvl1", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Record"));
	}

	[Fact]
	public void DraggingSizesAPlanetInItsColoursAndTheLastOneLaunchesTheProbe() {
		Open(2);
		// A press at (300, 500), world (-1.667, 3.333), is dragged 72 pixels, or 1.2 units, to the
		// right before release; the planet stays at the press point.
		Play("300 500 1", "372 500 1", "372 500 0");
		Away(1);
		var planet = Get("Planet(Clone)");
		var ring = Scene.objects.First(o => o.transform.parent == planet.transform);
		Assert.Equal(-1.667f, planet.transform.position.x, 0.001f);
		Assert.Equal(3.333f, planet.transform.position.y, 0.001f);
		Assert.Equal(2.4f, planet.transform.localScale.x, 0.001f);
		Assert.Equal(3f, ring.transform.localScale.x);
		Color[] palette = { new Vector4(0.094f, 0.298f, 0.596f, 1f), new Vector4(0.902f, 0.071f, 0.071f, 1f), new Vector4(0.055f, 0.722f, 0.055f, 1f), new Vector4(0.902f, 0.592f, 0.071f, 1f) };
		Color[] pale = { new Vector4(0.239f, 0.4f, 0.643f, 0.7f), new Vector4(0.973f, 0.302f, 0.596f, 0.7f), new Vector4(0.239f, 0.78f, 0.239f, 0.7f), new Vector4(0.973f, 0.725f, 0.239f, 0.7f) };
		int cc = Array.IndexOf(palette, Paint(planet));
		Assert.True(cc >= 0);
		// The ring blinks from the pale colour towards a clear grey: its alpha tells how far.
		Color c = Paint(ring);
		// The ring's alpha falls from 0.7 as t rises, so t = 1 - a / 0.7. For example, alpha 0.35
		// gives t 0.5, halfway to 0.9 in red and green.
		float t = 1 - c.a / 0.7f;
		Assert.Equal(pale[cc].r + (0.9f - pale[cc].r) * t, c.r, 0.01f);
		Assert.Equal(pale[cc].g + (0.9f - pale[cc].g) * t, c.g, 0.01f);
		Assert.Equal(0f, Probe().rb.velocity.x);
		// A second planet in lvl2, built with num 2, is what starts the flight.
		Play("500 450 1", "560 450 1", "560 450 0");
		Flying();
	}

	[Fact]
	public void TheLaunchPushesOnceTheArrowBlinksBeforeAndTheRingFlashesAroundTheProbe() {
		Open(1);
		var arrow = Get("freccia").GetComponent<SpriteRenderer>();
		float least = 1, most = 0;
		for (int frame = 0; frame < 8; frame++) {
			Away(1);
			least = Math.Min(least, arrow.color.a);
			most = Math.Max(most, arrow.color.a);
		}
		Assert.True(least > 0 && most > least);
		Assert.Equal("Try: 2", Text("tenta").text);
		Click(179, 231);
		Away(3);
		Flying();
		Assert.Equal(0f, arrow.color.a);
		var planet = Get("Planet(Clone)").transform;
		var ring = Scene.objects.First(o => o.transform.parent == planet);
		Func<bool> orange = () => Math.Abs(Paint(ring).r - 0.83f) < 0.001f && Math.Abs(Paint(ring).g - 0.56f) < 0.001f;
		Assert.False(orange());
		// The ring is orange by the time the probe comes within 1.65 units of the planet's centre
		// on both axes.
		Assert.True(Until(() => Math.Abs(Probe().transform.position.x - planet.position.x) < 1.65f && Math.Abs(Probe().transform.position.y - planet.position.y) < 1.65f));
		Assert.True(orange());
	}

	[Fact]
	public void AWallMissUsesATryAndBringsTheProbeBackAfter2_7Seconds() {
		FlyIntoTheWall();
		Assert.True(Until(() => Probe().stato == 3));
		float hit = Time.time;
		Assert.True(Until(() => Probe().stato == 5));
		// With the default step, 2.7 to 2.8 s is 162 to 168 frames between stato 3 and stato 5.
		Assert.InRange(Time.time - hit, 2.7f, 2.8f);
		StoppedAtTheLaunchPoint();
		var banner = Get("try again sfo").transform;
		// The banner is at -11 when the probe is back, -10.5 one frame later, and back at its
		// built -18.5 after 60 more.
		Assert.Equal(-11f, banner.position.x);
		Away(1);
		Assert.Equal("Try: 1", Text("tenta").text);
		Assert.Equal(-10.5f, banner.position.x);
		Away(60);
		Assert.Equal(-18.5f, banner.position.x);
	}

	[Fact]
	public void APlanetMissTurnsItRedBrownAndStopsTheProbeAtTheLaunchPoint() {
		Open(1);
		Click(123, 176);
		Assert.True(Until(() => Probe().stato != 2));
		Assert.Equal(-6.61f, Probe().transform.position.x, 0.001f);
		Assert.True(Until(() => Probe().stato == 5));
		Away(5);
		Assert.Equal(new Vector4(0.8f, 0.3f, 0.2f, 1f), Paint(Get("Planet(Clone)")));
		StoppedAtTheLaunchPoint();
	}

	[Fact]
	public void LaunchRelaunchesOnlyWhileTheProbeWaitsAfterAMiss() {
		FlyIntoTheWall();
		Away(2);
		// A Launch while the probe flies changes nothing; after the wait, it sends the probe off
		// again from x -6.61.
		Launch();
		Flying();
		Assert.True(Until(() => Probe().stato == 5));
		Launch();
		Away(2);
		Flying();
		Assert.True(Probe().transform.position.x > -6.61f);
	}

	[Fact]
	public void AClickedPlanetFollowsTheMouseUntilTheButtonIsReleased() {
		Open(2);
		// The first click places a planet at world (-3.33, 2.5). Pressing on it again and dragging
		// to (300, 400) moves it to (-1.667, 1.667) instead of adding a second one.
		Click(200, 450);
		Play("200 450 1", "300 400 1", "300 400 0");
		Away(1);
		var planet = Assert.Single(Scene.objects, o => o.name == "Planet(Clone)");
		Assert.Equal(-1.667f, planet.transform.position.x, 0.001f);
		Assert.Equal(1.667f, planet.transform.position.y, 0.001f);
	}

	[Fact]
	public void TheGoalPulsesRedTurnsGreenWhenReachedAndTheNextLevelLoads() {
		Open(1);
		var goal = Get("arrivo");
		Away(1);
		Assert.True(Paint(goal).r >= 0.7f && Paint(goal).g == 0.2f);
		Click(600, 500);
		Assert.True(Until(() => Application.loadedLevelName == "lvl2"));
		// goal still refers to the lvl1 object after the scene is cleared, so its last colour can
		// still be read.
		Assert.True(Paint(goal).r <= 0.02f && Paint(goal).g == 0.7f);
	}

	[Fact]
	public void BodiesArePinnedWhileTheProbeWaitsAfterAMissAndReleasedInFlight() {
		FlyIntoTheWall();
		Assert.True(Until(() => Probe().stato == 5));
		Away(1);
		var body = Get("Aster").GetComponent<Rigidbody2D>();
		// FreezeAll makes the stub's Physics skip the body, so it stays where Level placed it.
		Assert.Equal(RigidbodyConstraints2D.FreezeAll, body.constraints);
		Assert.Equal(2f, body.transform.position.x);
		Assert.Equal(-1f, body.transform.position.y);
		Launch();
		Assert.Equal(RigidbodyConstraints2D.None, body.constraints);
	}

	[Fact]
	public void TheDemoPlacesNoPlanetLaunchesItselfAfter3SecondsAndAMissLoadsLevel1() {
		Game.Start();
		Click(400, 240);
		Play("300 450 1", "360 450 1", "360 450 0");
		Assert.Null(Get("Planet(Clone)"));
		Assert.True(Until(() => Probe().rb.velocity.x != 0));
		// Time.time restarts at 0 in Game.Start, so this is time since the menu loaded, not since
		// nnn.
		Assert.InRange(Time.time, 3f, 3.2f);
		Assert.True(Until(() => Application.loadedLevelName == "lvl1"));
	}

	[Fact]
	public void APlanetsSizeIsHeldWithin1And5() {
		Open(2);
		Click(200, 450);
		Play("500 300 1", "790 300 1", "790 300 0");
		// These are the clicked planet and the dragged one, in the order they were made: 1 and 5.
		Assert.Equal(new[] { 1f, 5f }, Scene.objects.Where(o => o.name == "Planet(Clone)").Select(o => o.transform.localScale.x));
	}

	[Fact]
	public void AMissWithNoTryLeftReloadsTheLevel() {
		FlyIntoTheWall();
		for (int miss = 0; miss < 2; miss++) {
			Assert.True(Until(() => Probe().stato == 5));
			Launch();
		}
		// After two misses and relaunches the level reloads, and Load clears Scene.objects, so no
		// cloned planet remains.
		Assert.True(Until(() => Get("Planet(Clone)") == null));
		Assert.Equal("lvl2", Application.loadedLevelName);
		Away(1);
		Assert.Equal("Try: 2", Text("tenta").text);
	}
}
