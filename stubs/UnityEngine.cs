// Stand-in for the Unity 4 engine (UnityEngine), which cannot run here: only the members that src/
// calls, written from their callers, plus Engine, a small host of this project's own (not Unity
// API) with which the example plays the engine's part: scene builders, frames and input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original)
		{
			// Unity clones any Object and keeps the original's active state. This stub clones only
			// a GameObject, since anything else fails the cast. It makes the clone active and
			// places it at the root at the original's world position.
			GameObject source = (GameObject)original;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = source.transform.position;
			clone.SetActive(true);
			return clone;
		}

		public static T[] FindObjectsOfType<T>() where T : Component { return Engine.Active<T>().ToArray(); }

		/// <summary>
		/// Here Destroy takes only a GameObject and removes it at the end of the current
		/// Engine.Frame. Unity also accepts a component and then removes just that component.
		/// </summary>
		public static void Destroy(Object o) { Engine.doomed.Add((GameObject)o); }
		public static void DestroyImmediate(Object o) { ((GameObject)o).Kill(); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Unity runs OnEnable or OnDisable inside SetActive. This stub only sets the flag, so
		/// OnEnable comes at the start of the next Engine.Frame and OnDisable never runs.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name);
			clone.activeSelf = activeSelf;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1)) clone.components.Add(c.Copy(clone));
			foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform);
			return clone;
		}

		internal void Kill()
		{
			foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
			transform.parent = null;
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }

		internal virtual Component Copy(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Translate(Vector3 v) { localPosition = localPosition + v; }
	}

	public class MonoBehaviour : Component
	{
		internal bool enabledCalled, started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, next = Time.timeSinceLevelLoad + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }

		internal override Component Copy(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.Copy(owner);
			c.enabledCalled = c.started = false;
			return c;
		}

		internal void Call(string methodName, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { Vector3 c = transform.position + center; return new Vector3(c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2); } }
		internal Vector3 max { get { Vector3 c = transform.position + center; return new Vector3(c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2); } }
		internal bool Holds(float x, float y) { return min.x <= x && x <= max.x && min.y <= y && y <= max.y; }

		internal bool Overlaps(BoxCollider o)
		{
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	public class Camera : Component
	{
		public static Camera main { get { return Engine.Active<Camera>().FirstOrDefault(); } }

		// A screen point is a world x,y here; the ray points into the scene.
		public Ray ScreenPointToRay(Vector3 point) { return new Ray(new Vector3(point.x, point.y, transform.position.z), new Vector3(0, 0, 1)); }
	}

	public static class Physics
	{
		// The nearest (lowest z) active collider whose box holds the ray's x,y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			// The distance argument is ignored here, while Unity's Raycast stops at that distance.
			hitInfo = new RaycastHit();
			hitInfo.collider = Engine.Active<BoxCollider>().Where(c => c.Holds(ray.origin.x, ray.origin.y))
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
			return hitInfo.collider != null;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Time advances by exactly 1/60 s per frame here, not by real time as in Unity. Ninety
		/// frames after a load, this reads 1.5.
		/// </summary>
		public static float timeSinceLevelLoad { get { return Engine.frame / 60f; } }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static int seed { set { generator = new System.Random(value); } }
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public static class Input
	{
		internal static bool mouseDown, mouseUp;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
		public static void Quit() { Console.WriteLine("application quits"); Engine.quit = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// The body is empty. Unity would change the resolution, but this stub does nothing.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the length of the process, whereas Unity's PlayerPrefs
		/// persist across runs.
		/// </summary>
		static Dictionary<string, string> store = new Dictionary<string, string>();
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static string GetString(string key) { return store.TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static void DeleteAll() { store.Clear(); }
	}

	// Placeholders: sound and art are missing here and stay blank.
	public class AudioClip : Object { }
	public class Texture2D : Object { }
	/// <summary>
	/// Every clip lasts a fixed 0.5 s here unless the field is set. Unity reads the length from the
	/// clip's animation data.
	/// </summary>
	public class AnimationClip : Object { public float length = 0.5f; }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public void Play() { Console.WriteLine("sound " + clip.name); }
		public void Stop() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name); }
	}

	public class Animation : Component
	{
		public AnimationClip clip;
		float end;
		public bool isPlaying { get { return Time.timeSinceLevelLoad < end; } }
		public void Play() { Console.WriteLine("animation " + name + " plays " + clip.name); end = Time.timeSinceLevelLoad + clip.length; }
		public void Stop() { end = 0; }
	}

	public class Renderer : Component { public bool enabled = true; }
	public class TextMesh : Component { public string text = ""; }

	/// <summary>
	/// Not Unity API: the host with which the example does the engine's part. It keeps the scene's
	/// objects, loads scenes from registered builders, runs frames of 1/60 s and feeds input that
	/// lasts one frame.
	/// </summary>
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float next, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static int frame;
		internal static string pendingLevel;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		internal static IEnumerable<T> Active<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());
		}

		public static void Register(string level, Action build) { scenes[level] = build; }

		public static void Load(string level)
		{
			foreach (GameObject o in objects.ToList()) o.Kill();
			invokes.Clear();
			doomed.Clear();
			touching.Clear();
			frame = 0;
			pendingLevel = null;
			quit = false;
			Application.loadedLevelName = level;
			Console.WriteLine("level " + level + " loads");
			scenes[level]();
		}

		public static void Press(Vector3 point) { Input.mousePosition = point; Input.mouseDown = true; }
		public static void Release(Vector3 point) { Input.mousePosition = point; Input.mouseUp = true; }
		public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); }
		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }

		public static void Frame()
		{
			frame++;
			foreach (GameObject o in objects.Where(o => !o.activeInHierarchy)) foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) b.enabledCalled = false;
			List<MonoBehaviour> live = Active<MonoBehaviour>().ToList();
			List<BoxCollider> colliders = Active<BoxCollider>().ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.enabledCalled)) { b.enabledCalled = true; b.Call("OnEnable"); }
			foreach (MonoBehaviour b in live.Where(b => !b.started)) { b.started = true; b.Call("Start"); }

			// As in Unity, physics comes before Update: colliders whose boxes have come to overlap.
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			// Any two overlapping active boxes fire OnTriggerEnter once on both of them. Unlike
			// Unity, there is no check for isTrigger or a rigidbody, and no Stay or Exit calls
			// follow.
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					(BoxCollider, BoxCollider) pair = (colliders[i], colliders[j]);
					if (!pair.Item1 || !pair.Item2 || !pair.Item1.Overlaps(pair.Item2)) continue;
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					Trigger(pair.Item1, pair.Item2);
					Trigger(pair.Item2, pair.Item1);
				}
			}
			touching = now;

			foreach (MonoBehaviour b in live) if (b && b.gameObject.activeInHierarchy) b.Call("Update");
			foreach (Invocation i in invokes.ToList())
			{
				if (invokes.Contains(i) && i.target && i.next <= Time.timeSinceLevelLoad)
				{
					i.next += i.rate;
					i.target.Call(i.method);
				}
			}

			foreach (GameObject o in doomed) if (o) o.Kill();
			doomed.Clear();
			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			if (pendingLevel != null) Load(pendingLevel);
		}

		static void Trigger(BoxCollider self, BoxCollider other)
		{
			if (!self) return;
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Call("OnTriggerEnter", other);
		}
	}
}
