// Stand-in for the Unity 4 engine (UnityEngine): not the engine, only the members the scripts call,
// in their plainest form, and the Engine class through which the host (player/) builds scenes and runs frames.
// Cameras are orthographic along +z, colliders are boxes, rotation is not kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public static Quaternion identity;
		/// <summary>
		/// The angles are ignored and identity is returned, unlike Unity, which builds the
		/// rotation.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) { return identity; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public override string ToString () { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray {
		public Vector3 origin;
		public Ray (Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public enum KeyCode { Escape, Home, Menu }
	public enum RuntimePlatform { Android, IPhonePlayer }
	public enum RigidbodyConstraints { None }

	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate (Object original) {
			// Only a GameObject can be instantiated here; any other Object throws an invalid cast.
			// Unity also clones components and assets.
			GameObject o = (GameObject)original;
			return Engine.Clone(o, null, o.transform.position, o.name + "(Clone)");
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original;
			return Engine.Clone(o, null, position, o.name + "(Clone)");
		}

		// 実際に消えるのはフレームの終わり
		public static void Destroy (Object o) {
			Engine.doomed.Add(o);
		}
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material : Object {
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelf = true, gone;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		// 親が非アクティブなら非アクティブ
		public bool active {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}

		public void SetActiveRecursively (bool state) {
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			// A message with no receiver throws here. Unity only logs an error by default.
			if (!Send(methodName, value)) {
				throw new MissingMethodException("no script on " + name + " takes the message " + methodName);
			}
		}

		internal bool Send (string methodName, object value) {
			bool taken = false;
			foreach (MonoBehaviour s in components.OfType<MonoBehaviour>().ToArray()) taken |= s.Call(methodName, value);
			return taken;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(g => g.active && g.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.objects.Find(g => g.active && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(g => g.active && g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public void SendMessage (string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}

		// スクリプトは新しいインスタンスに public フィールドだけ写す
		internal Component CopyTo (GameObject g) {
			Component c = this is MonoBehaviour ? (Component)Activator.CreateInstance(GetType()) : (Component)MemberwiseClone();
			if (this is MonoBehaviour) {
				foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(c, f.GetValue(this));
			}
			c.gameObject = g;
			return c;
		}
	}

	// 位置は親からの相対で持ち、position はワールド座標
	public class Transform : Component {
		internal Vector3 localPosition;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}

		public Transform FindChild (string name) {
			return children.Find(c => c.name == name);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material shown;
		public Material material { get { return shown ?? (shown = new Material()); } set { shown = value; } }
		/// <summary>
		/// Here visible means enabled and active. Unity asks whether any camera actually renders
		/// the object.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.active; } }
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class AudioSource : Component {
		/// <summary>
		/// The body is empty, so no sound plays, unlike Unity, which plays the clip.
		/// </summary>
		public void PlayOneShot (AudioClip clip) { }
	}

	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g == null ? null : g.camera;
			}
		}

		Vector3 Extent () {
			return new Vector3(orthographicSize * rect.width * Screen.width / (rect.height * Screen.height), orthographicSize, 0);
		}

		// 画面上の点から +z 向きのレイ
		public Ray ScreenPointToRay (Vector3 p) {
			float u = (p.x / Screen.width - rect.x) / rect.width * 2 - 1;
			float v = (p.y / Screen.height - rect.y) / rect.height * 2 - 1;
			Vector3 c = transform.position, e = Extent();
			return new Ray(new Vector3(c.x + u * e.x, c.y + v * e.y, c.z));
		}

		// z はカメラからの奥行き
		public Vector3 WorldToScreenPoint (Vector3 w) {
			Vector3 c = transform.position, e = Extent();
			float u = ((w.x - c.x) / e.x + 1) / 2, v = ((w.y - c.y) / e.y + 1) / 2;
			return new Vector3((rect.x + u * rect.width) * Screen.width, (rect.y + v * rect.height) * Screen.height, w.z - c.z);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void StartCoroutine (string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Resume(this, (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
		}

		internal bool Call (string methodName, object value = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Physics {
		// レイ上で一番手前の、トリガーでない箱
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			float best = distance;
			foreach (BoxCollider b in Engine.Colliders()) {
				Vector3 p = b.transform.position, h = b.size * 0.5f;
				// Rays run only toward +z from their origin. The distance is measured to the box's
				// near face, or 0 when the origin is already inside the box.
				float d = Math.Max(p.z - h.z - ray.origin.z, 0);
				if (!b.isTrigger && Math.Abs(ray.origin.x - p.x) <= h.x && Math.Abs(ray.origin.y - p.y) <= h.y
				    && p.z + h.z >= ray.origin.z && d <= best) {
					best = d;
					hit.transform = b.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode? key;

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKey (KeyCode k) { return key == k; }
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 854, height = 480;
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void LoadLevel (string name) { Engine.next = name; }
		/// <summary>
		/// The URL is printed instead of opened, unlike Unity.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Values live only in memory and are lost when the process ends. Unity stores them on
		/// disk.
		/// </summary>
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
	}

	// src/Assets/Resources の置き物を読む。png はテクスチャ、mat はマテリアル、prefab はレンダラー付きのオブジェクト
	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load (string path) {
			Object o;
			if (loaded.TryGetValue(path, out o)) return o;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			string name = Path.GetFileName(path);
			if (file != null && file.EndsWith(".png")) o = new Texture { name = name };
			if (file != null && file.EndsWith(".mat")) o = new Material { name = name };
			if (file != null && file.EndsWith(".prefab")) {
				GameObject g = new GameObject(name);
				g.AddComponent<Renderer>();
				Engine.objects.Remove(g);
				o = g;
			}
			return loaded[path] = o;
		}
	}

	public static class Mathf {
		public static float Pow (float f, float p) { return (float)Math.Pow(f, p); }
		public static float Floor (float f) { return (float)Math.Floor(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	// ホスト側: シーンの登録と読み込み、フレームの実行
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene, next;
		internal static List<Object> doomed = new List<Object>();
		static double time;
		static List<Tuple<MonoBehaviour, IEnumerator, double>> routines = new List<Tuple<MonoBehaviour, IEnumerator, double>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static void Load (string name) {
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			next = null;
			scene = name;
			Console.WriteLine("scene " + name);
			scenes[name]();
			Begin();
		}

		// Awake を全部、それから Start を全部
		static void Begin () {
			for (int i = 0; i < objects.Count; i++) {
				foreach (MonoBehaviour s in Scripts(objects[i]).Where(s => !s.awoken)) {
					s.awoken = true;
					s.Call("Awake");
				}
			}
			for (int i = 0; i < objects.Count; i++) {
				foreach (MonoBehaviour s in Scripts(objects[i]).Where(s => s.awoken && !s.started)) {
					s.started = true;
					s.Call("Start");
				}
			}
		}

		static MonoBehaviour[] Scripts (GameObject g) {
			return g.active ? g.components.OfType<MonoBehaviour>().ToArray() : new MonoBehaviour[0];
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Begin();
			Step();
			foreach (GameObject g in objects.ToArray()) {
				foreach (MonoBehaviour s in Scripts(g).Where(s => s.started)) s.Call("Update");
			}
			foreach (var r in routines.ToArray()) {
				if (r.Item3 <= time + 1e-6) {
					routines.Remove(r);
					if (!r.Item1.gameObject.gone) Resume(r.Item1, r.Item2);
				}
			}
			foreach (Object o in doomed.ToArray()) {
				if (o is GameObject) Remove((GameObject)o);
				if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			}
			doomed.Clear();
			if (next != null) Load(next);
		}

		public static void Broadcast (string methodName, object value = null) {
			foreach (GameObject g in objects.ToArray()) {
				foreach (MonoBehaviour s in Scripts(g)) s.Call(methodName, value);
			}
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds w = routine.Current as WaitForSeconds;
				routines.Add(Tuple.Create(owner, routine, time + (w == null ? 0 : w.seconds)));
			}
		}

		internal static BoxCollider[] Colliders () {
			return objects.Where(g => g.active).SelectMany(g => g.components.OfType<BoxCollider>()).ToArray();
		}

		// 速度で動かし、重なり始めたトリガーに OnTriggerEnter
		static void Step () {
			foreach (GameObject g in objects.ToArray()) {
				if (g.active && g.rigidbody != null) g.transform.position += g.rigidbody.velocity * Time.deltaTime;
			}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			BoxCollider[] all = Colliders();
			foreach (BoxCollider t in all.Where(b => b.isTrigger)) {
				foreach (BoxCollider c in all.Where(b => b != t && Overlap(t, b))) {
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(t, c);
					now.Add(pair);
					// Only the trigger's own object gets OnTriggerEnter, and no Rigidbody is
					// required. Unity also notifies the other collider's object and needs a
					// Rigidbody on one side.
					if (!touching.Contains(pair)) t.gameObject.Send("OnTriggerEnter", c);
				}
			}
			touching = now;
		}

		static bool Overlap (BoxCollider a, BoxCollider b) {
			Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		internal static GameObject Clone (GameObject o, Transform parent, Vector3 position, string name) {
			GameObject g = new GameObject(name) { tag = o.tag, activeSelf = o.activeSelf };
			g.transform.parent = parent;
			g.transform.position = position;
			g.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components.Skip(1)) g.components.Add(c.CopyTo(g));
			foreach (Transform child in o.transform.children) {
				Clone(child.gameObject, g.transform, position + child.localPosition, child.name);
			}
			return g;
		}

		static void Remove (GameObject g) {
			g.gone = true;
			objects.Remove(g);
			g.transform.parent = null;
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
		}
	}
}
