// Stand-in for the Unity engine (not Unity itself): the player loop that a host runs. Engine holds
// the objects, sends the messages, runs frames, coroutines and scene loads; a start program
// registers the scene builders and calls Frame. Also Time, Input, Debug, Application, SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Every live game object, in the order they were made.
		internal static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int loadedScene = -1;
		public static bool quit;
		internal static int depth;
		static int frame, sceneToLoad = -1;
		static readonly List<Component> added = new List<Component>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double resume)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		internal static double time => frame * (double)Time.deltaTime;

		public static IEnumerable<GameObject> SceneObjects => objects.Where(o => o.inScene).ToArray();

		// A game object outside every scene: it gets no messages and outlives scene loads.
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		public static void Reset()
		{
			foreach (var gameObject in objects.ToArray())
				Object.Destroy(gameObject);
			scenes.Clear();
			axes.Clear();
			routines.Clear();
			loadedScene = sceneToLoad = -1;
			quit = false;
		}

		public static void Load(int index)
		{
			sceneToLoad = -1;
			foreach (var gameObject in objects.Where(o => o.inScene && o.transform.parent == null && !o.kept).ToArray())
				Object.Destroy(gameObject);
			loadedScene = index;
			depth++;
			scenes[index]();
			depth--;
			foreach (var component in added.ToArray())
				if (component.gameObject.inScene)
					Send(component, "OnValidate");
			added.Clear();
			WakeAll();
			StartAll();
		}

		internal static void RequestLoad(int index) => sceneToLoad = index;

		public static void Frame()
		{
			frame++;
			StartAll();
			foreach (var behaviour in Running())
				if (behaviour.started)
					Send(behaviour, "Update");
			foreach (var entry in routines.ToArray())
				if (!entry.owner.gameObject.inScene || time >= entry.resume)
				{
					routines.Remove(entry);
					if (entry.owner.gameObject.inScene)
						Step(entry.owner, entry.routine);
				}
			Physics2D.Step();
			if (sceneToLoad >= 0)
				Load(sceneToLoad);
		}

		static IEnumerable<MonoBehaviour> Running() =>
			objects.Where(o => o.inScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToArray();

		static void StartAll()
		{
			foreach (var behaviour in Running())
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
		}

		internal static void Added(Component component)
		{
			if (depth > 0)
				added.Add(component);
			else if (component.gameObject.inScene)
			{
				Send(component, "OnValidate");
				WakeAll();
			}
		}

		// Awake for every script of an active scene object that has not had it yet.
		internal static void WakeAll()
		{
			if (depth > 0)
				return;
			foreach (var gameObject in objects.ToArray())
				foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
					if (!behaviour.awoken && gameObject.inScene && gameObject.activeInHierarchy)
					{
						behaviour.awoken = true;
						Send(behaviour, "Awake");
					}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step(owner, routine);

		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return;
			}
			var wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add((owner, routine, time + Math.Max(wait - 1e-4, 1e-4)));
		}

		// Calls a message by name, whatever its access; an exception is logged and the game goes on.
		internal static void Send(object target, string message, params object[] args)
		{
			var type = target.GetType();
			if (!messages.TryGetValue((type, message), out var method))
			{
				for (var t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				messages[(type, message)] = method;
			}
			if (method == null || target is Component c && c.gameObject.destroyed)
				return;
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		internal static void SendToAll(GameObject gameObject, string message, params object[] args)
		{
			foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
				Send(behaviour, message, args);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
	}

	public static class Input
	{
		public static float GetAxisRaw(string axisName) => Engine.axes.TryGetValue(axisName, out var value) ? value : 0;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
	}

	public static class Application
	{
		// The folder named by the setting PERSISTENT_DATA_PATH, else one in the user's local data.
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "rpg");
				return Directory.CreateDirectory(path).FullName;
			}
		}

		public static void Quit()
		{
			foreach (var gameObject in Engine.SceneObjects)
				Engine.SendToAll(gameObject, "OnApplicationQuit");
			Engine.quit = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene loads at the end of the current frame.
		public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
	}
}
