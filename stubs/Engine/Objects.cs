// Stand-in for the engine (UnityEngine): objects, components, transforms and behaviours, with the
// engine's messages called through reflection as the engine does. Written from what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>Deferred to the end of the frame, as the engine does.</summary>
		public static void Destroy(Object o)
		{
			if (o) World.pendingDestroy.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keptOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;
		public bool activeSelf => isActive;
		internal bool keptOnLoad;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			World.objects.Add(this);
		}

		public bool activeInHierarchy => isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			isActive = value;
			if (was != activeInHierarchy) World.ActiveChanged(this, value);
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name) =>
			World.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);

		public T GetComponent<T>() where T : class =>
			components.FirstOrDefault(c => c is T && !c.destroyed) as T;

		public Component GetComponent(string typeName) =>
			components.FirstOrDefault(c => c.GetType().Name == typeName && !c.destroyed);

		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = new List<T>();
			void Walk(GameObject go)
			{
				if (!go.activeInHierarchy) return;
				found.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
				foreach (Transform child in go.transform.children.ToList()) Walk(child.gameObject);
			}
			Walk(this);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => need.type.IsInstanceOfType(c) && !c.destroyed)) AddComponent(need.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) World.Created(behaviour);
			return component;
		}

		public void SendMessage(string methodName) => World.SendMessage(this, methodName, null);
		public void SendMessage(string methodName, object value) => World.SendMessage(this, methodName, value);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	/// <summary>Positions add up through the parent chain; rotation is a z angle that moves no child.</summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 local;
		Vector3 scale = Vector3.one;
		Vector3 angles;
		public bool hasChanged;

		public Vector3 localPosition { get => local; set { local = value; hasChanged = true; } }
		public Vector3 position
		{
			// A child's world position is its parent's world position plus its local offset, with
			// no parent scale or rotation applied, unlike Unity, where a parent scaled by 2
			// doubles a child's offset of (1, 0, 0) to (2, 0, 0).
			get => parentTransform == null ? local : parentTransform.position + local;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}
		public Vector3 localScale { get => scale; set { scale = value; hasChanged = true; } }
		public Vector3 lossyScale => parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale);
		/// <summary>
		/// Angles are returned exactly as they were set, so -90 stays -90, unlike Unity, which
		/// returns them converted to the 0 to 360 range (270).
		/// </summary>
		public Vector3 localEulerAngles { get => angles; set { angles = value; hasChanged = true; } }

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				bool wasActive = gameObject.activeInHierarchy;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				if (wasActive != gameObject.activeInHierarchy) World.ActiveChanged(gameObject, !wasActive);
			}
		}
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour behaviour) World.EnabledChanged(behaviour, value);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal object waitingFor;
		internal double resumeAt;
		internal int lastFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = World.FindMethod(GetType(), methodName);
			if (method == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
			return StartCoroutine((IEnumerator)method.Invoke(this, args));
		}

		public void Invoke(string methodName, float time) =>
			World.invokes.Add(new World.Invocation { owner = this, method = methodName, at = World.time + time });
	}
}
