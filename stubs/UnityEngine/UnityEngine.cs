// Stand-in for the Unity engine: the members that src/ calls and a player loop. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			var v = target - current;
			float distance = MathF.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			return distance <= maxDistanceDelta ? target : current + v * (maxDistanceDelta / distance);
		}
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color {
		public float a;
		/// <summary>
		/// Only alpha is kept here. Unity's Color stores all four channels.
		/// </summary>
		public Color (float r, float g, float b, float a) { this.a = a; }
		public static Color white => new Color(1f, 1f, 1f, 1f);
	}

	public struct Rect {
		public float x, y;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; }
	}

	public enum KeyCode { Mouse0 }
	public enum CursorLockMode { None, Locked }

	public static class Mathf { public static float Abs (float f) => Math.Abs(f); }

	public class GameObject {
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new();
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public static GameObject Find (string name) => Engine.scene.Find(o => o.activeSelf && o.name == name);
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		public void SetActive (bool value) { activeSelf = value; }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T>();
		public Component GetComponent (string type) => gameObject.components.Find(c => c.GetType().Name == type);
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		List<Transform> children = new();
		/// <summary>
		/// Unlike Unity, this stores no parent link, leaves positions unchanged and never removes
		/// the child from an earlier parent.
		/// </summary>
		public void SetParent (Transform parent) { parent.children.Add(this); }
		public List<Transform>.Enumerator GetEnumerator () => children.GetEnumerator();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<(float time, string methodName)> invokes = new();
		public void Invoke (string methodName, float time) { invokes.Add((Time.time + time, methodName)); }
		internal void SendMessage (string methodName) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// Unity returns the enabled camera tagged MainCamera. This stub takes the camera of the
		/// first active object.
		/// </summary>
		public static Camera main => Engine.scene.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		static Vector3 middle => new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		/// <summary>
		/// Unlike Unity, this uses a fixed 100 pixels per unit around the screen middle and ignores
		/// rotation and perspective.
		/// </summary>
		public Vector3 WorldToScreenPoint (Vector3 position) => (position - transform.position) * 100f + middle;
		public Vector3 ScreenToWorldPoint (Vector3 position) => transform.position + (position - middle) * 0.01f;
	}

	public class Halo : Behaviour { }
	public class AudioClip { }
	public class Material { public Color color; }
	public class Font { public Material material; }
	public class TextMesh : Component { public Font font; }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Nothing clears isPlaying here, whereas Unity clears it when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public static class Time { public static float time, deltaTime; }

	public static class Screen { public static int width = 800, height = 600; }

	public static class Cursor {
		public static bool visible;
		public static CursorLockMode lockState;
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down, held;
		public static void SetMouseButton (bool pressed) {
			down = pressed && !held;
			held = pressed;
		}
		/// <summary>
		/// The button index is ignored, and GetKeyDown reports the mouse press for any key, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => down;
		public static bool GetMouseButton (int button) => held;
		public static bool GetKeyDown (KeyCode key) => down;
	}

	public static class Debug { public static void Log (object message) { Console.WriteLine(message); } }

	public static class GUI { public static void Label (Rect position, string text) { Console.WriteLine($"label \"{text}\" at ({position.x}, {position.y})"); } }

	public static class Application {
		public static string loadedLevelName;
		// No scenes exist here: the current one is emptied.
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Engine.scene.Clear();
		}
	}

	public static class Engine {
		internal static List<GameObject> scene = new();
		static GameObject mouseOver;
		public static void Step (float deltaTime, GameObject underMouse) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var active = scene.FindAll(o => o.activeSelf);
			Each(active, b => { if (!b.started) b.SendMessage("Start"); b.started = true; });
			if (mouseOver != underMouse) Each(active.FindAll(o => o == mouseOver), b => b.SendMessage("OnMouseExit"));
			mouseOver = underMouse;
			Each(active.FindAll(o => o == underMouse), b => b.SendMessage("OnMouseOver"));
			Each(active, b => b.SendMessage("Update"));
			Each(active, b => {
				foreach (var due in b.invokes.FindAll(i => i.time <= Time.time)) {
					b.invokes.Remove(due);
					b.SendMessage(due.methodName);
				}
			});
			Each(active, b => b.SendMessage("OnGUI"));
			Input.down = false;
		}
		static void Each (List<GameObject> objects, Action<MonoBehaviour> message) {
			foreach (var o in objects)
				foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
					if (scene.Contains(o) && o.activeSelf && b.enabled) message(b);
		}
	}
}
