// Stand-in for the Unity engine's player loop (the engine can't be had here): scene loads, frames at a
// fixed 1/60 s, messages found by name, coroutines, sphere contacts, time, input, GUI and the log,
// written from what the game's scripts and the host call. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The builder of each scene, by name; the host registers them.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static string scene;

		/// <summary>The loaded scene's objects.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<Object> doomed = new List<Object>();

		internal static string levelToLoad;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
			public bool done;
		}

		static readonly List<Routine> routines = new List<Routine>();

		static readonly HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Every object of the scene goes, then the named scene is built.</summary>
		public static void Load(string name)
		{
			foreach (var o in objects)
				Kill(o);
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			GUI.drawn.Clear();
			scene = name;
			scenes[name]();
		}

		/// <summary>Runs frames with the keys held through them, pressed and clicked in the first.</summary>
		public static void Run(int frames, ICollection<KeyCode> keys, (float x, float y)? click)
		{
			for (int i = 0; i < frames; i++)
			{
				Input.held = keys;
				Input.pressed = i == 0 ? keys : Array.Empty<KeyCode>();
				GUI.click = i == 0 ? click : null;
				Frame();
			}
		}

		static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			foreach (var b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			Collide();
			Broadcast("Update");
			for (int i = 0; i < routines.Count; i++)
				if ((routines[i].wait -= Time.deltaTime) <= 1e-4f)
					Step(routines[i]);
			Broadcast("LateUpdate");
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			foreach (var o in doomed.OfType<GameObject>())
			{
				objects.Remove(o);
				Kill(o);
			}
			doomed.Clear();
			routines.RemoveAll(r => r.done || !r.owner);
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static void Broadcast(string message)
		{
			foreach (var b in Behaviours().Where(b => b.started))
				Send(b, message);
		}

		static void Kill(GameObject o)
		{
			o.destroyed = o.transform.destroyed = true;
			o.components.ForEach(c => c.destroyed = true);
		}

		/// <summary>Calls the component's method of that name, public or not, if it has one.</summary>
		internal static void Send(Component component, string message, params object[] args)
		{
			var key = (component.GetType(), message);
			if (!messages.TryGetValue(key, out var method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>Runs the routine to its first yield; the rest runs after Update, on scaled time.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			routine.done = !routine.steps.MoveNext();
			routine.wait = routine.steps.Current is WaitForSeconds w ? w.seconds : 0;
		}

		/// <summary>Sends OnCollisionEnter to both sides when two colliders begin to touch, each normal
		/// pointing from the other to itself.</summary>
		static void Collide()
		{
			var colliders = objects.SelectMany(o => o.components).OfType<SphereCollider>().ToList();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					Vector3 apart = a.transform.position - b.transform.position;
					if (apart.magnitude >= a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						Hit(a, apart.normalized);
						Hit(b, apart.normalized * -1);
					}
				}
		}

		static void Hit(SphereCollider self, Vector3 normal)
		{
			var collision = new Collision { contacts = new[] { new ContactPoint { normal = normal } } };
			foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				Send(b, "OnCollisionEnter", collision);
		}
	}

	public static class Application
	{
		/// <summary>The scene goes and the named one is built at the end of this frame.</summary>
		public static void LoadLevel(string name) => Engine.levelToLoad = name;
	}

	public static class Time
	{
		/// <summary>The frame's 1/60 s times timeScale, so 0 pauses.</summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		LeftArrow, RightArrow, UpArrow, DownArrow, X, Space, Z, A
	}

	public static class Input
	{
		internal static ICollection<KeyCode> held = Array.Empty<KeyCode>(), pressed = Array.Empty<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Keeps what the last OnGUI pass drew and offered, so a host can show it as text.</summary>
	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);

		public static readonly List<(string what, Rect rect)> drawn = new List<(string, Rect)>();

		internal static (float x, float y)? click;

		public static void DrawTexture(Rect position, Texture image) => drawn.Add((image.name, position));

		/// <summary>True in the frame of a click inside it; the first such button takes the click.</summary>
		public static bool Button(Rect position, string text)
		{
			drawn.Add(("button", position));
			if (click is not { } at || !position.Contains(at.x, at.y))
				return false;
			click = null;
			return true;
		}
	}
}
