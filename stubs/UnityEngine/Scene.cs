// Stand-in for the Unity engine's player loop (UnityEngine): the objects of the loaded scene,
// script messages, the frame order, coroutines, destroys and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly Dictionary<string, Action> setups = new Dictionary<string, Action>();
		internal static string pendingLevel;
		internal static AsyncOperation pendingOperation;
		internal static float pendingDelay;
		internal static int frameCount;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object waitFor;
			public float resumeAt;
			public int lastStep;
			public Coroutine handle;
		}
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Add(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		internal static void Clear(bool all)
		{
			foreach (GameObject go in objects.ToList())
				if (all || !go.dontDestroy) Remove(go);
			destroyQueue.Clear();
			if (all) routines.Clear();
		}

		static void Remove(GameObject go)
		{
			// Removal only sets flags and unlinks the object. No OnDisable or OnDestroy reaches
			// its scripts, whereas Unity calls both when an object is destroyed or its level is
			// unloaded.
			go.destroyed = true;
			go.inScene = false;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			routines.RemoveAll(r => r.owner.gameObject == go);
			Physics.Forget(go);
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go) => go.components.OfType<MonoBehaviour>().Where(m => !m.destroyed);

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsAbstract && m.GetParameters().Length <= 2 && !m.ContainsGenericParameters)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				if (found != null) break;
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a script method; an exception is reported on the log, as Unity does.</summary>
		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + mb.GetType().Name + "." + m.Name
					+ "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		internal static bool Invoke(MonoBehaviour mb, string name)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null || m.GetParameters().Length != 0) return false;
			object result = Call(mb, m, null);
			// Any zero-argument message that returns an IEnumerator is run as a coroutine here,
			// Awake and Update included. In Unity only Start and a few event functions may be
			// coroutines.
			if (result is IEnumerator e) StartCoroutine(mb, e);
			return true;
		}

		/// <summary>Calls a method of two arguments, as the Daikon Forge events do.</summary>
		internal static void InvokeEvent(GameObject go, string name, object a, object b)
		{
			foreach (MonoBehaviour mb in Scripts(go).ToList())
			{
				MethodInfo m = Find(mb.GetType(), name);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 2 && ps[0].ParameterType.IsInstanceOfType(a) && ps[1].ParameterType.IsInstanceOfType(b))
					Call(mb, m, new[] { a, b });
			}
		}

		/// <summary>
		/// SendMessage: every script of an active object with a method of that name gets it. An
		/// argument the parameter cannot take is not converted: the call is reported and skipped.
		/// </summary>
		internal static void SendMessage(GameObject go, string name, bool hasArg, object arg, bool requireReceiver = true)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour mb in Scripts(go).ToList())
			{
				MethodInfo m = Find(mb.GetType(), name);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { received = true; Call(mb, m, null); continue; }
				if (ps.Length != 1) continue;
				received = true;
				Type pt = ps[0].ParameterType;
				if (hasArg && (arg == null ? !pt.IsValueType : pt.IsInstanceOfType(arg)))
					Call(mb, m, new[] { arg });
				else
					Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": " +
						(hasArg ? "the argument " + (arg?.GetType().Name ?? "null") + " does not fit its parameter " + pt.Name
							: "it requires a parameter of type " + pt.Name));
			}
			if (!received && requireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver on " + go.name + "!");
		}

		internal static void Awaken(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Invoke(mb, "Awake");
			if (mb.enabled && !mb.destroyed) Invoke(mb, "OnEnable");
		}

		internal static void ActivationChanged(Dictionary<GameObject, bool> before)
		{
			foreach (var pair in before)
			{
				bool now = pair.Key.activeInHierarchy;
				if (now == pair.Value) continue;
				foreach (MonoBehaviour mb in Scripts(pair.Key).ToList())
				{
					if (now)
					{
						if (!mb.awoken) Awaken(mb);
						else if (mb.enabled) Invoke(mb, "OnEnable");
					}
					else if (mb.awoken)
					{
						if (mb.enabled) Invoke(mb, "OnDisable");
						routines.RemoveAll(r => r.owner == mb);
					}
				}
			}
		}

		/// <summary>Builds the copy of a tree, re-points the fields that point inside it, then adds it to the scene.</summary>
		internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, (Vector3, Quaternion)? placement)
		{
			GameObject root = Copy(source, map, null);
			root.name = source.name + "(Clone)";
			if (placement.HasValue)
			{
				root.transform.localPosition = placement.Value.Item1;
				root.transform.localRotation = placement.Value.Item2;
			}
			else
			{
				root.transform.localPosition = source.transform.position;
				root.transform.localRotation = source.transform.rotation;
			}
			foreach (Object copy in map.Values.ToList())
				if (copy is Component c && !(c is Transform)) Repoint(c, map);
			var tree = root.Tree().ToList();
			foreach (GameObject g in tree) Add(g);
			foreach (GameObject g in tree)
				if (g.activeInHierarchy)
					foreach (MonoBehaviour mb in Scripts(g).ToList()) Awaken(mb);
			return root;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			var go = new GameObject(source.name, false) { tag = source.tag };
			go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parent = parent;
				go.transform.localPosition = source.transform.localPosition;
				go.transform.localRotation = source.transform.localRotation;
			}
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				// MemberwiseClone copies every field, private non-serialized ones too. Unity's
				// Instantiate copies only serialized fields.
				var copy = (Component)MemberwiseCopy(c);
				copy.owner = go;
				if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, map, go.transform);
			return go;
		}

		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static object MemberwiseCopy(object o) => memberwise.Invoke(o, null);

		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						// Arrays get a fresh, remapped copy. Lists and other collections keep
						// pointing at the original's instance, unlike Unity, which gives the clone
						// its own serialized list.
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
				}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body, handle = new Coroutine() };
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		/// <summary>Runs a routine to its next yield and records what it waits for.</summary>
		static void Step(Routine r)
		{
			r.lastStep = frameCount;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + r.owner.GetType().Name + "\n" + e.StackTrace);
				more = false;
			}
			if (!more) { r.handle.done = true; routines.Remove(r); return; }
			r.waitFor = r.body.Current;
			if (r.waitFor is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
			else if (r.waitFor is IEnumerator nested) r.waitFor = StartCoroutine(r.owner, nested);
		}

		static bool Ready(Routine r)
		{
			switch (r.waitFor)
			{
				case WaitForSeconds _: return Time.time >= r.resumeAt - 1e-5f;
				case AsyncOperation op: return op.isDone;
				case Coroutine c: return c.done;
				default: return true;
			}
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.gameObject.activeInHierarchy;
		static bool Runs(MonoBehaviour mb) => Live(mb) && mb.enabled && mb.awoken;

		static List<MonoBehaviour> AllScripts() => objects.ToList().SelectMany(Scripts).ToList();

		static void Starts()
		{
			foreach (MonoBehaviour mb in AllScripts())
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					Invoke(mb, "Start");
				}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in AllScripts())
				if (Runs(mb) && mb.started) Invoke(mb, message);
		}

		internal static float fixedAccumulator;

		/// <summary>One frame of dt seconds of real time, in Unity's order.</summary>
		internal static void Frame(float dt)
		{
			frameCount++;
			Input.BeginFrame();
			Time.unscaledDeltaTime = dt;
			Starts();
			fixedAccumulator += dt * Time.timeScale;
			// Unity caps the time fed to this loop with Time.maximumDeltaTime. Here there is no
			// cap, so one long frame runs as many fixed steps as fit, e.g. a dt of 1 s with a
			// fixedDeltaTime of 0.02 gives 50 steps.
			while (Time.timeScale > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Starts();
			Broadcast("Update");
			foreach (Routine r in routines.ToList())
			{
				if (!routines.Contains(r) || r.lastStep == frameCount) continue;
				if (!Live(r.owner)) { routines.Remove(r); continue; }
				if (Ready(r)) Step(r);
			}
			Broadcast("LateUpdate");
			GUI.RunFrame(AllScripts().Where(mb => Runs(mb) && mb.started).ToList());
			pendingDelay -= dt;
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (Object o in destroyQueue.ToList())
			{
				if (o is GameObject go)
				{
					go.transform.parent = null;
					foreach (GameObject g in go.Tree().ToList()) Remove(g);
				}
				else if (o is Component c)
				{
					// As with objects, a destroyed component gets no OnDisable or OnDestroy call
					// here, unlike in Unity.
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					if (c is MonoBehaviour mb) routines.RemoveAll(r => r.owner == mb);
				}
				else o.destroyed = true;
			}
			destroyQueue.Clear();
			if (pendingLevel != null && pendingDelay < 1e-4f)
			{
				string level = pendingLevel;
				AsyncOperation op = pendingOperation;
				pendingLevel = null;
				pendingOperation = null;
				LoadNow(level);
				if (op != null) op.isDone = true;
			}
		}

		internal static void LoadNow(string level)
		{
			if (!setups.TryGetValue(level, out Action setup))
			{
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Clear(false);
			Application.loadedLevelName = level;
			setup();
		}
	}
}
