// Stand-in for the Unity engine, not the engine: objects, components, transforms, renderers and the camera.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// Copies the object with its children, each component field by field; the copy is neither awake nor started.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied, where Unity also takes a component. Awake waits for
			// the next Scene.Frame, where Unity runs it inside Instantiate.
			var copy = Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject from, Transform parent) {
			var to = new GameObject(from.name);
			to.tag = from.tag;
			to.components = from.components.Select(c => c.Copy(to)).ToList();
			to.transform = to.GetComponent<Transform>();
			to.transform.parent = parent;
			foreach (var child in Scene.objects.Where(o => o.transform.parent == from.transform).ToList()) {
				Copy(child, to.transform);
			}
			return to;
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public static GameObject Find(string name) {
			return Scene.objects.FirstOrDefault(o => o.name == name);
		}
		internal void Send(string message, params object[] args) {
			foreach (var b in components.OfType<Behaviour>().ToList()) {
				b.Send(message, args);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		internal virtual Component Copy(GameObject to) {
			// This is a shallow copy: fields that point into the original's hierarchy still point
			// there, where Unity redirects them to the copy.
			var c = (Component)MemberwiseClone();
			c.gameObject = to;
			return c;
		}
	}

	// Local position and scale are relative to the parent's world position and scale; no rotation.
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		public Quaternion rotation;
		public Vector3 position {
			get {
				if (parent == null) {
					return localPosition;
				}
				Vector3 p = parent.position, s = parent.lossyScale;
				return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
			}
			set {
				if (parent == null) {
					localPosition = value;
					return;
				}
				Vector3 p = parent.position, s = parent.lossyScale;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}
		internal Vector3 lossyScale {
			get {
				if (parent == null) {
					return localScale;
				}
				var s = parent.lossyScale;
				return new Vector3(localScale.x * s.x, localScale.y * s.y, localScale.z * s.z);
			}
		}
	}

	// Messages (Awake, Start, Update, OnTriggerEnter2D, ...) are found by name, public or not.
	public class Behaviour : Component {
		internal bool awake, started;
		internal void Send(string message, params object[] args) {
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(this, args);
			}
		}
		internal override Component Copy(GameObject to) {
			var b = (Behaviour)base.Copy(to);
			b.awake = false;
			b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class SpriteRenderer : Component {
		public Color color = new Vector4(1, 1, 1, 1);
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = new Vector4(1, 1, 1, 1);
	}

	// A screen of 800 x 600 pixels, orthographic, 60 pixels a world unit, centred on the camera.
	public class Camera : Behaviour {
		/// <summary>
		/// Returns the first Camera on any object, with no check of the MainCamera tag that Unity
		/// requires.
		/// </summary>
		public static Camera main { get { return Scene.Components<Camera>().FirstOrDefault(); } }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			var c = transform.position;
			return new Vector3(c.x + (p.x - 400) / 60, c.y + (p.y - 300) / 60, c.z + p.z);
		}
	}
}
