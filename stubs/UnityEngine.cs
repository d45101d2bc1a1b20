// Stand-in for the Unity engine, not the engine: the members that the game's scripts call, and the
// few that the host (the example) needs: Application.builder, which builds a level's scene, and
// Time.Step, which lets time pass in frames. Nothing is drawn, heard or simulated: positions are 2D,
// the camera is fixed, and a collider is only a flag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// At once: a component leaves its object, an object leaves the scene with its components.
		public static void Destroy (Object thing)
		{
			if (thing == null) return;
			thing.destroyed = true;
			if (thing is Component part) part.gameObject.components.Remove(part);
			if (thing is GameObject whole)
			{
				GameObject.all.Remove(whole);
				whole.components.ForEach(c => c.destroyed = true);
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public GameObject gameObject => this;

		public GameObject (string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find (string name) => all.Find(o => o.name == name);

		public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T> () where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent (Type type)
		{
			Component part = (Component)Activator.CreateInstance(type);
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		// Calls the method of that name, private ones too, on each of this object's components.
		public void SendMessage (string method, params object[] args)
		{
			foreach (Component part in components.ToList()) if (!part.destroyed) Call(part, method, args);
		}

		internal static void Call (object target, string method, params object[] args)
		{
			target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length)?.Invoke(target, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string method, float seconds) => Time.invokes.Add((this, method, Time.time + seconds));
	}

	public class Transform : Component
	{
		Transform up;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}

		public Transform parent
		{
			get => up;
			set { Vector3 world = position; up = value; position = world; }
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	// Keeps the angles it is given.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine(message);
	}

	// A fixed 2D camera: 100 pixels a unit, the screen's centre (512, 384) at the origin.
	public class Camera
	{
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint (Vector3 p) => new Vector3((p.x - 512) / 100, (p.y - 384) / 100, p.z);
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Screen
	{
		public static bool fullScreen;
	}

	public static class Cursor
	{
		public static bool visible;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static Action<int> builder;

		// The old level's objects go, and the host builds the new one.
		public static void LoadLevel (int level)
		{
			GameObject.all.ToList().ForEach(Object.Destroy);
			loadedLevel = level;
			builder(level);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	public static class Time
	{
		public const float deltaTime = 1f / 30;
		static int frame;
		internal static List<(MonoBehaviour part, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		public static float time => frame * deltaTime;

		// Lets seconds pass in frames: each frame Start on components not yet started, Update on
		// enabled ones, then each Invoke that is due.
		public static void Step (float seconds)
		{
			for (int n = (int)Math.Round(seconds / deltaTime); n > 0; n--)
			{
				frame++;
				List<MonoBehaviour> parts = GameObject.all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
				foreach (MonoBehaviour part in parts.Where(p => !p.started && !p.destroyed))
				{
					part.started = true;
					GameObject.Call(part, "Start");
				}
				foreach (MonoBehaviour part in parts.Where(p => p.enabled && !p.destroyed)) GameObject.Call(part, "Update");
				foreach (var due in invokes.Where(i => i.due <= time + 0.001f).ToList())
				{
					invokes.Remove(due);
					if (!due.part.destroyed) GameObject.Call(due.part, due.method);
				}
			}
		}
	}
}
