// Stand-in for the Unity engine, not the engine: time, input, saved prefs, level loading and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get { return time - Scene.loaded; } }
		/// <summary>
		/// A fixed step per frame, 1/60 s unless targetFrameRate is above 0, where Unity measures
		/// the real elapsed time.
		/// </summary>
		public static float deltaTime { get { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60; } }
	}

	public static class Application {
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		// The level is loaded at the end of the frame, through the host's build list.
		public static void LoadLevel(string name) {
			if (Scene.builds.ContainsKey(name)) {
				Scene.pending = name;
			} else {
				Console.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings");
			}
		}
	}

	// In memory for the run; a missing key reads 0.
	public static class PlayerPrefs {
		internal static Dictionary<string, int> saved = new Dictionary<string, int>();
		public static bool HasKey(string key) { return saved.ContainsKey(key); }
		public static int GetInt(string key) { return saved.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { saved[key] = value; }
	}

	public static class Input {
		public static Vector3 mousePosition { get; private set; }
		static bool held, was, down, up;
		/// <summary>
		/// Only button 0 is tracked, so other buttons always read false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		// The host's side: the mouse's screen position (pixels, origin bottom left) and the left button, for the next frame.
		public static void Set(float x, float y, bool button) {
			mousePosition = new Vector3(x, y, 0);
			held = button;
		}
		internal static void Next() {
			down = held && !was;
			up = !held && was;
			was = held;
		}
	}

	// The host's side: the loaded scene, the build list and one frame in Unity's order.
	public static class Scene {
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> builds = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		internal static string pending;
		internal static float loaded;
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static List<GameObject> hovered = new List<GameObject>();

		// A new run: time, frame rate, prefs and input start afresh, and the first scene is loaded.
		public static void Start(string first) {
			Time.time = 0;
			Application.targetFrameRate = 0;
			PlayerPrefs.saved.Clear();
			Input.Set(0, 0, false);
			Input.Next();
			Load(first);
		}

		public static void Frame() {
			Input.Next();
			foreach (var b in Components<Behaviour>().Where(b => !b.awake)) {
				b.awake = true;
				b.Send("Awake");
			}
			foreach (var b in Components<Behaviour>().Where(b => !b.started)) {
				b.started = true;
				b.Send("Start");
			}
			Physics();
			Mouse();
			foreach (var b in Components<Behaviour>().Where(b => b.started)) {
				b.Send("Update");
			}
			Time.time += Time.deltaTime;
			if (pending != null) {
				Load(pending);
			}
		}

		internal static List<T> Components<T>() where T : Component {
			return objects.SelectMany(o => o.components).OfType<T>().ToList();
		}

		static void Load(string name) {
			name = builds.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			objects.Clear();
			touching.Clear();
			hovered.Clear();
			pending = null;
			loaded = Time.time;
			Application.loadedLevelName = name;
			builds[name]();
			Console.WriteLine("Loaded level " + name);
		}

		static void Physics() {
			// Bodies move by velocity alone, with no gravity and no push-back on contact, both of
			// which Unity's Rigidbody2D applies.
			foreach (var rb in Components<Rigidbody2D>().Where(r => r.constraints != RigidbodyConstraints2D.FreezeAll)) {
				var p = rb.transform.position;
				rb.transform.position = new Vector3(p.x + rb.velocity.x * Time.deltaTime, p.y + rb.velocity.y * Time.deltaTime, p.z);
			}
			var all = Components<BoxCollider2D>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					BoxCollider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)) {
						continue;
					}
					bool trigger = a.isTrigger || b.isTrigger;
					if (a.Overlaps(b)) {
						if (!touching.Add((a, b))) {
							continue;
						}
						if (trigger) {
							a.gameObject.Send("OnTriggerEnter2D", b);
							b.gameObject.Send("OnTriggerEnter2D", a);
						} else {
							a.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
							b.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
						}
					} else if (touching.Remove((a, b)) && trigger) {
						a.gameObject.Send("OnTriggerExit2D", b);
						b.gameObject.Send("OnTriggerExit2D", a);
					}
				}
			}
		}

		/// <summary>
		/// Sends only Enter, Over and Exit; Unity also sends OnMouseDown, OnMouseUp and
		/// OnMouseDrag.
		/// </summary>
		static void Mouse() {
			var w = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			var now = Components<BoxCollider2D>().Where(c => c.Holds(w.x, w.y)).Select(c => c.gameObject).Distinct().ToList();
			foreach (var o in hovered.Except(now).ToList()) {
				hovered.Remove(o);
				o.Send("OnMouseExit");
			}
			foreach (var o in now) {
				if (!hovered.Contains(o)) {
					hovered.Add(o);
					o.Send("OnMouseEnter");
				}
				o.Send("OnMouseOver");
			}
		}
	}
}
