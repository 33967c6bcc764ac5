// Stand-in for the Unity engine (namespace UnityEngine): only the types and members that the game's scripts and
// the start (play/) call. Nothing is drawn and no sound is made: a renderer keeps its material and whether it is
// enabled, an audio source only whether it plays. Engine.cs holds what the engine itself runs each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => FormattableString.Invariant($"({Round(x)}, {Round(y)}, {Round(z)})");

		static float Round(float value) => (float)Math.Round(value, 2) + 0f;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Removes a game object at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public int layer;

		/// <summary>A new object joins the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	/// <summary>The engine calls Start, Update, OnGUI, OnTriggerEnter and OnCollisionEnter on it by name.</summary>
	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>No sound device here: Play and Stop only mark the source, and plays counts the Play calls.</summary>
	public class AudioSource : Component
	{
		public bool isPlaying;
		public int plays;

		public void Play() { isPlaying = true; plays++; }

		public void Stop() => isPlaying = false;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	/// <summary>A box: the transform's position plus and minus half its localScale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal float Top => transform.position.y + transform.localScale.y / 2;
		internal float Front => transform.position.z - transform.localScale.z / 2;

		internal bool Overlaps(Collider other)
		{
			Vector3 apart = transform.position - other.transform.position;
			Vector3 reach = (transform.localScale + other.transform.localScale) * 0.5f;
			// Touching counts, so a body resting on a roof stays in contact.
			return Math.Abs(apart.x) < reach.x + 0.01f && Math.Abs(apart.y) < reach.y + 0.01f && Math.Abs(apart.z) < reach.z + 0.01f;
		}

		internal bool Under(float x, float y) =>
			Math.Abs(x - transform.position.x) <= transform.localScale.x / 2 && Math.Abs(y - transform.position.y) <= transform.localScale.y / 2;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class LayerMask
	{
		static readonly string[] layers = { "Default", "object", "wall", "dak", "cyl" };

		public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime => Engine.frame * timeScale;
	}

	public enum KeyCode { Escape }

	/// <summary>Reads the touch and keys that the host (play/ or a test) sets in Engine for this frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition => Engine.pointer;

		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.down;

		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.up;

		public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>An orthographic camera at z -10 looking along +z, centred on x 0, y 0.</summary>
	public class Camera
	{
		public static Camera main = new Camera();
		public float orthographicSize = 12;

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel, -10), new Vector3(0, 0, 1));

		public Vector3 WorldToScreenPoint(Vector3 position) =>
			new Vector3(position.x / UnitsPerPixel + Screen.width / 2f, position.y / UnitsPerPixel + Screen.height / 2f, position.z + 10);
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider under the ray of a camera that looks along +z.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Collider nearest = null;
			foreach (var collider in Engine.Colliders())
				if (collider.Under(ray.origin.x, ray.origin.y) && collider.Front >= ray.origin.z && (nearest == null || collider.Front < nearest.Front))
					nearest = collider;
			if (nearest == null)
				return false;
			hitInfo.transform = nearest.transform;
			return true;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Replaces the scene at the end of the frame with the one registered under that name.</summary>
		public static void LoadLevel(string name) => Engine.level = name;

		public static void Quit() => Engine.quit = true;
	}

	/// <summary>Drawn in OnGUI; true when the pointer goes down inside position (pixels, y down) this frame.</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			Engine.buttons.Add((position, text));
			return Engine.down && position.Contains(new Vector3(Engine.pointer.x, Screen.height - Engine.pointer.y, 0));
		}
	}

	public enum TouchScreenKeyboardType { Default }

	/// <summary>The on-screen keyboard: the host types into the open one and then sets done.</summary>
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard open;
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) => open = new TouchScreenKeyboard { text = text };
	}

	/// <summary>Kept in a plain file (PLAYERPREFS, or PlayerPrefs.txt in the user's data folder), one key a line.</summary>
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key) => Values.TryGetValue(key, out var value) && value.StartsWith("i:") ? int.Parse(value.Substring(2)) : 0;

		public static string GetString(string key) => Values.TryGetValue(key, out var value) && value.StartsWith("s:") ? value.Substring(2) : "";

		public static void SetInt(string key, int value) => Set(key, "i:" + value);

		public static void SetString(string key, string value) => Set(key, "s:" + value);

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}
	}
}
