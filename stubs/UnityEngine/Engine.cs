// Stand-in for Unity's static services (UnityEngine): Time, Application, Screen, SleepTimeout,
// Handheld, Debug and Input, and the driver through which the host and tests run the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale { get; set; } = 1;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		static string dataPath;
		internal static readonly List<string> openedUrls = new List<string>();
		internal static bool quitRequested;

		public static string persistentDataPath
		{
			get => dataPath ?? Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MotoRacing")).FullName;
			set => dataPath = value;
		}

		public static void LoadLevel(string name) { Scene.pendingLevel = name; Scene.pendingDelay = 0; }

		/// <summary>The level loads half a second of real time later, so the screen that asked shows meanwhile.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Scene.pendingLevel = name;
			Scene.pendingDelay = 0.5f;
			return Scene.pendingOperation = new AsyncOperation();
		}

		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedUrls.Add(url); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 480;
		public static int height { get; private set; } = 800;
		public static int sleepTimeout { get; set; }
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Handheld
	{
		internal static int vibrations;
		public static void Vibrate() { vibrations++; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp;
		// Input queued for coming frames: index 0 is the next frame.
		internal static readonly List<Action> queued = new List<Action>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

		internal static void BeginFrame()
		{
			keysDown.Clear(); keysUp.Clear();
			mouseDown = mouseUp = false;
			GUI.events.Clear();
			if (queued.Count == 0) return;
			Action next = queued[0];
			queued.RemoveAt(0);
			next?.Invoke();
		}

		internal static void Queue(int frame, Action action)
		{
			while (queued.Count <= frame) queued.Add(null);
			queued[frame] += action;
		}
	}

	/// <summary>The driver of the engine stand-in, for the host and the tests.</summary>
	public static class EngineDriver
	{
		public const float FrameTime = 1f / 60f;

		public static void Register(string level, Action setup) { Scene.setups[level] = setup; }

		/// <summary>Loads a level now, as a level load at the end of a frame does.</summary>
		public static void Load(string level) { Scene.LoadNow(level); }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Scene.Frame(FrameTime);
		}

		/// <summary>Forgets every object, input, record and the time, for a fresh start.</summary>
		public static void Reset()
		{
			Scene.Clear(true);
			Scene.pendingLevel = null;
			Scene.pendingOperation = null;
			Scene.fixedAccumulator = 0;
			Physics.Reset();
			Input.queued.Clear();
			Input.acceleration = Vector3.zero;
			Time.timeScale = 1;
			Time.time = 0;
			Application.loadedLevelName = "";
			Application.openedUrls.Clear();
			Application.quitRequested = false;
			Handheld.vibrations = 0;
			GUI.labels.Clear();
		}

		public static void Seed(int seed) { Random.InitState(seed); }

		/// <summary>A key pressed in the next frame and released in the one after.</summary>
		public static void Key(KeyCode key)
		{
			Input.Queue(0, () => Input.keysDown.Add(key));
			Input.Queue(1, () => Input.keysUp.Add(key));
		}

		/// <summary>A mouse press in the next frame and its release in the one after, at x, y from the top left.</summary>
		public static void Tap(float x, float y)
		{
			var gui = new Vector2(x, y);
			var screen = new Vector3(x, Screen.height - y, 0);
			Input.Queue(0, () => { Input.mousePosition = screen; Input.mouseDown = true; GUI.events.Add(new Event(EventType.MouseDown, gui)); });
			Input.Queue(1, () => { Input.mousePosition = screen; Input.mouseUp = true; GUI.events.Add(new Event(EventType.MouseUp, gui)); });
		}

		public static void Tilt(float x) { Input.acceleration = new Vector3(x, Input.acceleration.y, Input.acceleration.z); }

		/// <summary>Calls a script method with no or one argument on every script of an object, as SendMessage does.</summary>
		public static void Send(GameObject target, string method, object arg) =>
			Scene.SendMessage(target, method, arg != null, arg);

		/// <summary>Calls a method of two arguments on every script of an object, for the GUI stand-in's events.</summary>
		public static void SendEvent(GameObject target, string method, object a, object b) =>
			Scene.InvokeEvent(target, method, a, b);

		/// <summary>A message with one argument to every script of every active object, as Unity sends OnApplicationPause.</summary>
		public static void Broadcast(string method, object arg)
		{
			foreach (GameObject go in Scene.objects.ToList())
				Scene.SendMessage(go, method, true, arg, false);
		}

		/// <summary>Takes a tree out of the scene, as a prefab asset is: nothing runs on it and Find does not see it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.Tree().ToList())
			{
				g.inScene = false;
				Scene.objects.Remove(g);
			}
			return go;
		}

		public static IReadOnlyList<GameObject> Objects => Scene.objects;
		public static IReadOnlyList<string> GuiLabels => GUI.labels;
		public static IReadOnlyList<string> OpenedUrls => Application.openedUrls;
		public static bool QuitRequested => Application.quitRequested;
		public static int Vibrations => Handheld.vibrations;
	}
}
