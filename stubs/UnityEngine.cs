// Stand-in for the Unity 4 engine (UnityEngine): the types and members the game's scripts call, and
// in class Player the part of Unity's player that runs them (scenes, frames, messages), which the
// host and the tests drive.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// Unity's rule: a destroyed object compares equal to null and tests false.
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// The GameObject that is o, or that o is a component of.
		static GameObject Owner(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		public static Object Instantiate(Object original)
		{
			GameObject source = Owner(original);
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Owner(original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in copy.Tree().SelectMany(g => g.components).ToList())
				Player.Call(c, "Awake");
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}
		public static void Destroy(Object o) { Player.pending.Add(o); }
		public static void Destroy(Object o, float t) { Player.timed.Add(new KeyValuePair<Object, float>(o, t)); }
		public static void DontDestroyOnLoad(Object o)
		{
			Owner(o).transform.root.gameObject.keep = true;
		}
		public static T FindObjectOfType<T>() where T : Object
		{
			return Player.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, inScene = true, keep;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Player.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy
		{
			get { return active && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() where T : Component { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			// Unlike Unity, this fills empty public style, skin, texture and audio-clip fields
			// with an object named after the field, so scripts can use them without editor-set
			// values.
			Player.Placeholders(c);
			if (inScene) Player.Call(c, "Awake");
			return c;
		}
		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }
		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		}

		// A copy with its components' field values and its children, for Instantiate.
		internal GameObject Copy(Transform parent)
		{
			// Field values are copied as they are, so a reference to the original's own child or
			// component still points at the original. Unity redirects such references to the copy.
			var g = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			g.transform.position = transform.position;
			g.transform.rotation = transform.rotation;
			if (parent != null) g.transform.parent = parent;
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
				g.Attach(n);
			}
			foreach (var child in transform.children) child.gameObject.Copy(g.transform);
			return g;
		}

		public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, false, options); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true, SendMessageOptions.RequireReceiver); }
		void Send(string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in components.OfType<Behaviour>().Where(b => b.enabled && !b.destroyed).ToList())
				{
					MethodInfo m = (hasValue ? Player.Method(c.GetType(), methodName, 1) : null) ?? Player.Method(c.GetType(), methodName, 0);
					if (m == null) continue;
					received = true;
					var ps = m.GetParameters();
					// Turning a text argument into the parameter's type is extra to Unity, which
					// makes no such conversion.
					object arg = ps.Length == 1 && value is string s && ps[0].ParameterType != typeof(string)
						? Convert.ChangeType(s, ps[0].ParameterType, CultureInfo.InvariantCulture) : value;
					Player.Invoke(c, m, ps.Length == 1 ? new[] { arg } : new object[0]);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the name only, whereas Unity also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Player.Live().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// An unknown tag gives null or an empty array here, whereas Unity throws for a tag that is
		/// not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Player.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Player.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		// A child keeps its own position and rotation: there is no parent space.
		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if (ReferenceEquals(value, null)) return;
				value.children.Add(this);
				if (!value.gameObject.inScene) Player.Unlist(gameObject);
			}
		}
		public Transform root { get { return ReferenceEquals(parentTransform, null) ? this : parentTransform.root; } }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = gameObject.activeInHierarchy ? GetComponent<T>() : null;
			foreach (var child in children)
				if (found == null) found = child.GetComponentInChildren<T>();
			return found;
		}
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0) rotation = Quaternion.LookRotation(direction);
		}
		public void Translate(float x, float y, float z, Space relativeTo)
		{
			var move = new Vector3(x, y, z);
			position += relativeTo == Space.Self ? rotation * move : move;
		}
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
	}

	public class Animation : Behaviour
	{
		public string clip;
		/// <summary>
		/// Sets the clip at once with no fade, whether or not such a clip exists.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { clip = animation; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			// Logs the clip instead of playing it, and ignores volumeScale.
			if (enabled && gameObject.activeInHierarchy) Debug.Log("PlayOneShot " + clip);
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture
	{
		// What Graphics.Blit last drew into this texture.
		public Texture drawnFrom;
		public Material drawnWith;
	}
	public class Shader : Object { }
	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; textures.TryGetValue(propertyName, out t); return t; }
		public override string ToString()
		{
			return name + string.Concat(textures.Select(p => " " + p.Key + "=" + p.Value));
		}
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			// Draws nothing. It records the source and material on the destination and adds a
			// Screen line.
			dest.drawnFrom = source;
			dest.drawnWith = mat;
			Player.Screen.Add("Blit " + source + " -> " + dest + " with " + mat);
		}
	}

	public class GUIStyle
	{
		public string name = "";
		public override string ToString() { return name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static GUISkin skin;

		// A button is named by its texture, else its text, else its style; it returns true once,
		// in the click pass of the frame after the host pressed that name.
		static bool Button(Rect position, string buttonName)
		{
			Player.Screen.Add("Button " + buttonName);
			if (Player.pressed != buttonName) return false;
			Player.pressed = null;
			return true;
		}
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, text != "" ? text : style.name);
		}
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image.name); }
		public static void Label(Rect position, string text, GUIStyle style) { Player.Screen.Add("Label " + text + " " + position); }
		public static void Label(Rect position, Texture image) { Player.Screen.Add("Label " + image + " " + position); }
		public static void DrawTexture(Rect position, Texture image) { Player.Screen.Add("Texture " + image + " " + position); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius)
		{
			Player.Screen.Add("Sphere " + center + " radius " + Player.Text(radius) + " " + color);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
		public override string ToString() { return "RGBA(" + string.Join(", ", new[] { r, g, b, a }.Select(Player.Text)) + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return "(" + string.Join(", ", new[] { x, y, width, height }.Select(Player.Text)) + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public override string ToString() { return "(" + Player.Text(x) + ", " + Player.Text(y) + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		internal N.Vector3 Num() { return new N.Vector3(x, y, z); }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public override string ToString() { return "(" + Player.Text(x) + ", " + Player.Text(y) + ", " + Player.Text(z) + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		N.Quaternion Num() { return new N.Quaternion(x, y, z, w); }
		static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
		static N.Quaternion Axis(float x, float y, float z, float degrees)
		{
			return N.Quaternion.CreateFromAxisAngle(new N.Vector3(x, y, z), degrees * (float)Math.PI / 180f);
		}

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return From(Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z)); }
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }
		public Vector3 eulerAngles
		{
			get
			{
				var m = N.Matrix4x4.CreateFromQuaternion(Num());
				// m.Mij is row i, column j of the transposed rotation: row-vector convention.
				float sx = Math.Clamp(-m.M32, -1f, 1f);
				double ax = Math.Asin(sx), ay, az;
				if (Math.Abs(sx) < 0.9999f) { ay = Math.Atan2(m.M31, m.M33); az = Math.Atan2(m.M12, m.M22); }
				else { ay = Math.Atan2(-m.M13, m.M11); az = 0; }
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}
		static float Degrees(double radians)
		{
			double d = radians * 180 / Math.PI % 360;
			float f = (float)(d < 0 ? d + 360 : d + 0.0);
			return f >= 360f ? 0f : f;
		}
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude == 0) return identity;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.sqrMagnitude == 0) r = new Vector3(1, 0, 0);
			Vector3 u = Vector3.Cross(f, r);
			var m = new N.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1);
			return From(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return From(N.Quaternion.Lerp(a.Num(), b.Num(), Math.Clamp(t, 0f, 1f)));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Num() * b.Num()); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.Num(), q.Num())); }
	}

	public struct Matrix4x4
	{
		public Vector3 position, scale;
		public Quaternion rotation;
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { position = pos, rotation = q, scale = s }; }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		/// <summary>
		/// Draws from Player.random, which is seeded 0 unless Reset is given another seed, so runs
		/// repeat exactly. Unity seeds itself differently on each run.
		/// </summary>
		public static int Range(int min, int max) { return max <= min ? min : Player.random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)Player.random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape = 27 }
	public enum Space { World = 0, Self = 1 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Player.keys.Contains(key); }
		public static float GetAxis(string axisName) { float v; Player.axes.TryGetValue(axisName, out v); return v; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800 here, whatever the display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		public static string GetString(string key) { object v; return Player.Prefs.TryGetValue(key, out v) && v is string s ? s : ""; }
		public static int GetInt(string key) { object v; return Player.Prefs.TryGetValue(key, out v) && v is int i ? i : 0; }
		public static void SetString(string key, string value) { Player.Prefs[key] = value; }
		public static void SetInt(string key, int value) { Player.Prefs[key] = value; }
		public static void Save() { }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { Player.pendingLoad = index; }
		public static void LoadLevel(string name)
		{
			int index = Player.scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded");
			else LoadLevel(index);
		}
		public static void Quit() { Player.Quit = true; }
		/// <summary>
		/// Opens nothing and only logs the URL.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject prefab;
			return Player.prefabs.TryGetValue(path, out prefab) && systemTypeInstance.IsInstanceOfType(prefab) ? prefab : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Log(message == null ? "Null" : message.ToString()); }
	}

	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	// Not Unity API: the player loop. The host and the tests drive it; nothing in the scripts calls it.
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> timed = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Object> pending = new List<Object>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static System.Random random = new System.Random(0);
		internal static string pressed;
		internal static int? pendingLoad;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static readonly Dictionary<string, object> Prefs = new Dictionary<string, object>();
		// What the last frame's OnGUI, OnRenderImage and OnDrawGizmos drew, a line each.
		public static readonly List<string> Screen = new List<string>();
		public static readonly List<string> Logged = new List<string>();
		public static Action<string> OnLog;
		public static bool Quit;

		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed).ToList(); } }
		internal static IEnumerable<GameObject> Live() { return Objects.Where(g => g.activeInHierarchy); }

		public static void Log(string line)
		{
			Logged.Add(line);
			if (OnLog != null) OnLog(line);
		}
		internal static string Text(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		// A prefab for Resources.Load: outside the scene, so it gets no messages and no lookups find it.
		public static GameObject Prefab(string path)
		{
			var g = new GameObject(path.Split('/').Last());
			Unlist(g);
			prefabs[path] = g;
			return g;
		}
		internal static void Unlist(GameObject g)
		{
			foreach (var t in g.Tree()) { t.inScene = false; objects.Remove(t); }
		}

		public static void Reset(int seed = 0)
		{
			foreach (var g in objects.ToList()) DestroyNow(g);
			scenes.Clear(); prefabs.Clear(); timed.Clear(); pending.Clear(); keys.Clear(); nextKeys.Clear();
			axes.Clear(); Prefs.Clear(); Screen.Clear(); Logged.Clear();
			random = new System.Random(seed);
			pressed = null; pendingLoad = null; Quit = false;
			Time.timeScale = 1; GUI.skin = null;
			UnityEngine.Advertisements.Advertisement.Reset();
			Heyzap.HeyzapAds.Reset();
			StartApp.StartAppWrapper.Reset();
		}

		// Destroys every object not kept by DontDestroyOnLoad, then builds the scene.
		public static void Load(int index)
		{
			foreach (var g in objects.Where(g => !g.transform.root.gameObject.keep).ToList()) DestroyNow(g);
			pendingLoad = null;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			// Unlike Unity, which wakes a scene's objects after loading it, Awake runs here as
			// each component is added. An Awake therefore sees only the objects built before it.
			scenes[index].Value();
		}

		public static void PressKey(KeyCode key) { nextKeys.Add(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void Press(string buttonName) { pressed = buttonName; }
		public static bool OnScreen(string buttonName) { return Screen.Contains("Button " + buttonName); }
		public static void Collide(GameObject target, GameObject other)
		{
			// Call skips disabled behaviours, though Unity sends collision messages to disabled
			// ones too.
			foreach (var c in Behaviours(target)) Call(c, "OnCollisionEnter", new Collision(other));
		}

		// One frame; true when it ended by loading a level.
		public static bool Frame(float step = 1f / 60)
		{
			// A fixed step, 1/60 s by default, times timeScale. At timeScale 0 it is 0.
			Time.deltaTime = step * Time.timeScale;
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			// Objects made by a Start start in the same frame.
			for (var fresh = Unstarted(); fresh.Count > 0; fresh = Unstarted())
				foreach (var c in fresh) { c.started = true; Call(c, "Start"); }
			// Frame calls no FixedUpdate or LateUpdate, unlike Unity's loop.
			foreach (var c in Behaviours()) if (c.started) Call(c, "Update");
			// A press is a click event: OnGUI runs once for it, then again to draw the frame.
			if (pressed != null)
			{
				foreach (var c in Behaviours()) if (c.started) Call(c, "OnGUI");
				pressed = null;
			}
			Screen.Clear();
			foreach (var c in Behaviours()) if (c.started) Call(c, "OnGUI");
			// OnRenderImage goes to any behaviour that has it, whereas Unity calls it only on
			// camera objects.
			foreach (var c in Behaviours())
				if (Method(c.GetType(), "OnRenderImage", 2) != null)
					Call(c, "OnRenderImage", new RenderTexture { name = "source" }, new RenderTexture { name = "destination" });
			// Gizmos are drawn into Screen every frame here, whereas Unity runs OnDrawGizmos only
			// in the editor.
			foreach (var c in Behaviours()) Call(c, "OnDrawGizmos");
			for (int i = 0; i < timed.Count; i++)
				timed[i] = new KeyValuePair<Object, float>(timed[i].Key, timed[i].Value - Time.deltaTime);
			foreach (var t in timed.Where(t => t.Value <= 0).ToList()) { timed.Remove(t); DestroyNow(t.Key); }
			foreach (var o in pending.ToList()) DestroyNow(o);
			pending.Clear();
			if (pendingLoad == null) return false;
			Load(pendingLoad.Value);
			return true;
		}

		static List<Behaviour> Behaviours(GameObject only = null)
		{
			return (only == null ? Live() : new[] { only }).SelectMany(g => g.components).OfType<Behaviour>().ToList();
		}
		static List<Behaviour> Unstarted() { return Behaviours().Where(c => !c.started && Runs(c)).ToList(); }
		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void DestroyNow(Object o)
		{
			var g = o as GameObject;
			if (ReferenceEquals(g, null))
			{
				var c = (Component)o;
				Call(c, "OnDestroy");
				c.destroyed = true;
				if (!ReferenceEquals(c.gameObject, null)) c.gameObject.components.Remove(c);
				return;
			}
			foreach (var t in g.Tree().ToList())
			{
				foreach (var c in t.components.ToList()) Call(c, "OnDestroy");
				t.destroyed = true;
				foreach (var c in t.components) c.destroyed = true;
				objects.Remove(t);
			}
			g.transform.parent = null;
		}

		internal static void Placeholders(Component c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
				else if (f.FieldType == typeof(GUISkin) || typeof(Texture).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(AudioClip))
				{
					var o = (Object)Activator.CreateInstance(f.FieldType);
					o.name = f.Name;
					f.SetValue(c, o);
				}
			}
		}

		// A message by name, public or not, to an active and enabled behaviour.
		internal static void Call(Component c, string methodName, params object[] args)
		{
			var b = c as Behaviour;
			if (ReferenceEquals(b, null) || !Runs(b)) return;
			MethodInfo m = Method(c.GetType(), methodName, args.Length);
			if (m != null) Invoke(c, m, args);
		}
		internal static MethodInfo Method(Type type, string methodName, int parameters)
		{
			string key = type.FullName + "." + methodName + "/" + parameters;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == parameters);
			return methods[key] = m;
		}
		// As in Unity, an exception in a script is logged and the frame goes on.
		internal static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e)
			{
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + m.Name + ")");
			}
		}
	}
}

namespace UnityEngine.UI
{
	// The scripts import this namespace and use nothing from it.
	public class Text : Behaviour { }
}
