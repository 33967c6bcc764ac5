// Stand-in for the part of the Unity engine that runs the game: the loaded scene's objects, the frame (Start,
// physics, Update, OnGUI), Destroy and LoadLevel at the end of the frame, and the touch and keys that the host
// feeds it. Not a Unity API: the start (play/) and the tests drive the scripts through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frame = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>What builds each scene that Application.LoadLevel may ask for.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>The GUI buttons drawn in the last frame.</summary>
		public static readonly List<(Rect rect, string label)> buttons = new List<(Rect, string)>();
		/// <summary>Input for the next frame: the pointer, whether it went down or up, the keys held.</summary>
		public static Vector3 pointer;
		public static bool down, up;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit;
		public static int loads;
		internal static string level;
		internal static readonly List<Object> destroyed = new List<Object>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		public static void Frame()
		{
			var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			Step();
			foreach (var script in scripts)
				Send(script, "Update");
			buttons.Clear();
			foreach (var script in scripts)
				Send(script, "OnGUI");
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (level != null)
			{
				objects.Clear();
				contacts.Clear();
				Application.loadedLevelName = level;
				level = null;
				loads++;
				scenes[Application.loadedLevelName]();
			}
			down = up = false;
			keys.Clear();
		}

		internal static IEnumerable<Collider> Colliders() =>
			objects.Where(o => !destroyed.Contains(o)).Select(o => o.collider).Where(c => c != null && c.enabled);

		/// <summary>
		/// Moves each body by its velocity, stops it on top of a solid collider it falls onto, and sends
		/// OnTriggerEnter or OnCollisionEnter once for each contact that begins.
		/// </summary>
		static void Step()
		{
			var colliders = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var body in objects.Select(o => o.rigidbody).Where(b => b != null).ToList())
			{
				Transform transform = body.transform;
				Vector3 before = transform.position;
				transform.position = before + body.velocity * Time.deltaTime;
				Collider own = body.collider;
				if (own == null || !own.enabled)
					continue;
				float half = transform.localScale.y / 2;
				foreach (var other in colliders.Where(c => c != own && !c.isTrigger && !own.isTrigger && own.Overlaps(c)))
				{
					if (body.velocity.y <= 0 && before.y - half >= other.Top - 0.05f)
					{
						transform.position.y = other.Top + half;
						body.velocity.y = 0;
					}
				}
				foreach (var other in colliders.Where(c => c != own && own.Overlaps(c)))
				{
					now.Add((own, other));
					if (contacts.Contains((own, other)))
						continue;
					if (own.isTrigger || other.isTrigger)
					{
						Send(own.gameObject, "OnTriggerEnter", other);
						Send(other.gameObject, "OnTriggerEnter", own);
					}
					else
					{
						Send(own.gameObject, "OnCollisionEnter", new Collision { collider = other });
						Send(other.gameObject, "OnCollisionEnter", new Collision { collider = own });
					}
				}
			}
			contacts = now;
		}

		static void Send(GameObject target, string message, object argument = null)
		{
			foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
				Send(script, message, argument);
		}

		/// <summary>Unity calls a script's messages by name, whatever their declaration.</summary>
		static void Send(MonoBehaviour script, string message, object argument = null)
		{
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, argument == null ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Throw(e.InnerException);
			}
		}
	}
}
