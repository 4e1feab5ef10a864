// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with Find, GetComponent, SendMessage, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		internal bool dontDestroy;

		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => objectName;
		internal virtual void SetName(string value) { objectName = value; }

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			Instantiate(original, (position, rotation));

		static T Instantiate<T>(T original, (Vector3, Quaternion)? placement) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			GameObject copy = Scene.CloneTree(source, map, placement);
			return (T)(object)(original is GameObject ? copy : map[original]);
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null) Scene.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go == null) return;
			foreach (GameObject g in go.transform.root.gameObject.Tree()) g.dontDestroy = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			if (type == typeof(GameObject))
				return Scene.objects.Where(g => g.activeInHierarchy).ToArray<Object>();
			return Scene.objects.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray<Object>();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool inScene;
		string tagValue = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }
		public GameObject() : this("New Game Object") { }
		internal GameObject(string name, bool addToScene)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			if (addToScene) Scene.Add(this);
		}

		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
		/// the Tag Manager.
		/// </summary>
		public string tag { get => tagValue; set => tagValue = value; }
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => inScene && !destroyed && activeSelfValue &&
			(transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			var before = Tree().ToDictionary(g => g, g => g.activeInHierarchy);
			activeSelfValue = value;
			Scene.ActivationChanged(before);
		}

		/// <summary>This object and all its descendants, parents first.</summary>
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Tree()) yield return g;
		}

		public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed);
		public Component GetComponent(string type) =>
			components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

		public T GetComponentInChildren<T>()
		{
			foreach (GameObject g in Tree())
			{
				if (!g.activeInHierarchy) continue;
				T found = g.GetComponent<T>();
				if (found != null) return found;
			}
			return default;
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.requiredType) == null) AddComponent(req.requiredType);
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy) Scene.Awaken(mb);
			return c;
		}

		public void SendMessage(string methodName) => Scene.SendMessage(this, methodName, false, null);
		public void SendMessage(string methodName, object value) => Scene.SendMessage(this, methodName, true, value);

		/// <summary>The first active object with that name, or at that path ("parent/child").</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Scene.objects.FirstOrDefault(g => g.activeInHierarchy && OnPath(g.transform, path));
		}

		static bool OnPath(Transform t, string[] path)
		{
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != path[i]) return false;
			return true;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Scene.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }
		internal override string GetName() => owner != null ? owner.name : base.GetName();
		internal override void SetName(string value) { if (owner != null) owner.name = value; else base.SetName(value); }

		public T GetComponent<T>() => owner.GetComponent<T>();
		public Component GetComponent(string type) => owner.GetComponent(type);
		public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
		public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
					Scene.Invoke(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// The routine's first step runs even when the object is inactive; Unity logs an error and
		/// does not start it. Here such a routine is dropped only on the next frame.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Scene.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent
		{
			get => parentValue;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => parentValue == null ? this : parentValue.root;

		public Vector3 position
		{
			get => parentValue == null ? localPosition : parentValue.position + parentValue.rotation * localPosition;
			set => localPosition = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
		}

		public Quaternion rotation
		{
			get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
			set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
