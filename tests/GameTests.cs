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

	// The mouse parked where nothing is.
	static void Away(int frames) {
		Play("400 580 0 " + frames);
	}

	static GameObject Get(string name) {
		return GameObject.Find(name);
	}

	static ns Probe() {
		return Get("ns").GetComponent<ns>();
	}

	// Menu, then Play, then the level's button.
	static void Open(int level) {
		Game.Start();
		Click(400, 360);
		Click(400, 510 - 90 * level);
	}

	// In lvl1 a click with no drag places a planet of size 1 beside the probe's path, and launches it.
	static void LaunchBesideAPlanet() {
		Open(1);
		Click(179, 231);
	}

	[Fact]
	public void MenuSeedsTheRecordOnAFirstRunAndReadsASavedOne() {
		Game.Start();
		Away(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Record"));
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
			float depth = radius - Vector2.Distance(new Vector2(c.x, c.y), new Vector2(p.x, p.y));
			if (Probe().stato == 2 && depth > 0) {
				inside++;
				double off = Math.IEEERemainder(Math.Atan2(dy, dx) - Math.Atan2(c.y - p.y, c.x - p.x), 2 * Math.PI);
				Assert.True(Math.Abs(off) < Math.PI / 180, "the pull is " + off * 180 / Math.PI + " degrees off the centre");
				Assert.Equal(depth > lastDepth, pull > lastPull);
				lastDepth = depth;
				lastPull = pull;
			}
		}
		Assert.Equal(3, inside);
	}
}
