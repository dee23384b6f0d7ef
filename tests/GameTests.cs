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
}
