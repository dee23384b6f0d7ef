// The console host: the build list, a builder a scene that sets the scripts' fields as a scene's Inspector
// would, the input step (`X Y B [N]`) and the print of the scene.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Fills Scene.builds with one builder per scene name, then loads Menu; Main feeds each input line
/// to Step and prints the last scene once input ends.
/// </summary>
public static class Game {
	public static void Start() {
		Scene.builds["Menu"] = () => {
			MainCamera();
			new GameObject("Menu").AddComponent<Menu>();
			// The camera sits at the origin, so a label at world (0, 1) is at screen pixel (400,
			// 360), and Demo at (0, -1) is at (400, 240), which are the points the tests click.
			Button<Vaal>("Play", 0, 1);
			Button<star>("Demo", 0, -1);
		};
		Scene.builds["Livelli"] = () => {
			MainCamera();
			for (int i = 1; i <= 3; i++) {
				// Level i sits at y = 3.5 - 1.5i, which gives 2, 0.5 and -1 for levels 1 to 3, or
				// screen y 420, 330 and 240; ilmiolvl carries i to the Vai script.
				Button<Vai>("Level" + i, 0, 3.5f - 1.5f * i).ilmiolvl = i;
			}
			Button<indi>("Menu", 0, -3);
		};
		Scene.builds["lvl1"] = () => Level(1, 1, -3.61f, -3.07f);
		Scene.builds["lvl2"] = () => Level(2, 2, 3, 2);
		Scene.builds["lvl3"] = () => Level(3, 2, 4, -3);
		// Built as Level 0 with num 1; then prova is set on the probe, and the builder itself
		// places a second planet of size 2.
		Scene.builds["nnn"] = () => {
			var probe = Level(0, 1, 4, 2);
			probe.prova = 1;
			AddPlanet(probe, -3.11f, -3.57f, 2);
		};
		// This has to come after the builds are filled, because Load looks the name up in
		// builds.Keys with First, which throws when the name is missing.
		Scene.Start("Menu");
	}

	// One input line: the mouse at screen pixel X, Y, B 1 while the left button is held, for N frames.
	public static void Step(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Fewer than three words throws on w[2]. Any B other than 1 counts as released.
		Input.Set(float.Parse(w[0], CultureInfo.InvariantCulture), float.Parse(w[1], CultureInfo.InvariantCulture), w[2] == "1");
		// The mouse is set once for all N frames, so GetMouseButtonDown is true only in the first
		// one: Input.Next compares each frame with the one before.
		for (int n = w.Length > 3 ? int.Parse(w[3]) : 1; n > 0; n--) {
			Scene.Frame();
		}
	}

	public static void Print() {
		foreach (var o in Scene.objects) {
			Vector3 p = o.transform.position, s = o.transform.localScale;
			string line = o.name + " " + Numbers(p.x, p.y);
			// Scale is printed only when it differs from 1, and a TextMesh's text is printed in
			// place of a sprite's colour.
			if (s.x != 1 || s.y != 1) {
				line += " scale " + Numbers(s.x, s.y);
			}
			var text = o.GetComponent<TextMesh>();
			var sprite = o.GetComponent<SpriteRenderer>();
			if (text != null) {
				line += " \"" + text.text + "\"";
			} else if (sprite != null) {
				var c = sprite.color;
				line += " colour " + Numbers(c.r, c.g, c.b, c.a);
			}
			Console.WriteLine(line);
		}
	}

	static void Main() {
		Start();
		for (string line; (line = Console.ReadLine()) != null;) {
			if (line.Trim() != "") {
				Step(line);
			}
		}
		Print();
	}

	static string Numbers(params float[] values) {
		return "(" + string.Join(", ", values.Select(f => f.ToString("0.00", CultureInfo.InvariantCulture))) + ")";
	}

	static GameObject Put(string name, float x, float y, float w, float h) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(w, h, 1);
		return o;
	}

	static BoxCollider2D Box(GameObject o, bool trigger) {
		var b = o.AddComponent<BoxCollider2D>();
		b.isTrigger = trigger;
		return b;
	}

	static GameObject MainCamera() {
		var cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		return cam;
	}

	// A label, and a child that holds the button's script and a collider the size of the label.
	static T Button<T>(string label, float x, float y) where T : Component, new() {
		var text = Put(label, x, y, 1, 1).AddComponent<TextMesh>();
		text.text = label;
		text.color = new Vector4(0.9f, 0.9f, 0.9f, 1f);
		var hit = new GameObject(label + " button");
		// The child gets no position of its own, so its local position is zero and it sits on the
		// label. The collider is 0.3 units wide per character, which makes it 1.2 by 0.6 for
		// "Play".
		hit.transform.parent = text.transform;
		Box(hit, false).size = new Vector2(label.Length * 0.3f, 0.6f);
		return hit.AddComponent<T>();
	}

	static void AddPlanet(ns probe, float x, float y, float size) {
		var planet = Put("Planet", x, y, size, size);
		planet.AddComponent<SpriteRenderer>();
		Box(planet, false);
		planet.AddComponent<Planet>().nss = probe;
		var field = new GameObject("Field");
		field.transform.parent = planet.transform;
		field.AddComponent<SpriteRenderer>();
		Box(field, true);
		field.AddComponent<grav>();
	}

	static ns Level(int lvl, int num, float goalX, float goalY) {
		var cos = MainCamera().AddComponent<script>();
		cos.lvl = lvl;
		cos.tent = 2;
		cos.num = num;
		// The probe starts at (-6.61, -0.07), the point the tests expect it back at after a miss.
		var probe = Put("ns", -6.61f, -0.07f, 1, 1);
		probe.AddComponent<Rigidbody2D>();
		Box(probe, false).size = new Vector2(0.3f, 0.3f);
		cos.eee = probe.AddComponent<ns>();
		cos.eee.cos = cos;
		// This first planet is at (0, 20), outside the view, which reaches about ±6.67 in x and ±5
		// in y for 800 by 600 pixels at 60 pixels a unit.
		AddPlanet(cos.eee, 0, 20, 3);
		var goal = Put("arrivo", goalX, goalY, 1, 1);
		goal.AddComponent<SpriteRenderer>();
		Box(goal, true);
		goal.AddComponent<arri>();
		// Four trigger walls tagged Muro sit just outside the view: top and bottom at y ±5.5, the
		// sides at x ±7.3.
		foreach (var wall in new[] { Put("Muro", 0, 5.5f, 15, 1), Put("Muro", 0, -5.5f, 15, 1), Put("Muro", -7.3f, 0, 1, 11), Put("Muro", 7.3f, 0, 1, 11) }) {
			wall.tag = "Muro";
			Box(wall, true);
		}
		Put("try again sfo", -18.5f, 0, 1, 1).AddComponent<TextMesh>().text = "Try again";
		Put("tenta", -6, 4.5f, 1, 1).AddComponent<TextMesh>();
		var arrow = Put("freccia", -6.1f, -0.6f, 0.5f, 0.5f);
		arrow.AddComponent<SpriteRenderer>();
		arrow.AddComponent<freccia>().ttt = cos.eee;
		// Launch at (5, -4.3) is screen (700, 42), and Menu at (5.5, 4.4) is screen (730, 564).
		var launch = Button<play>("Launch", 5, -4.3f);
		launch.cos = cos.eee;
		launch.wo = cos;
		Button<indi>("Menu", 5.5f, 4.4f);
		var body = Put("Aster", 2, -1, 0.5f, 0.5f);
		body.AddComponent<SpriteRenderer>();
		body.AddComponent<Rigidbody2D>();
		Box(body, false);
		body.AddComponent<Aster>();
		return cos.eee;
	}
}
