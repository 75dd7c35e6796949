// Stand-in for the engine (UnityEngine): the frame loop that the host drives, on a simulated clock.
// Messages, coroutines, Invoke, pointer and trigger dispatch, deferred destroys and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public double at; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<MonoBehaviour> waitingAwake = new List<MonoBehaviour>();
		internal static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static int building;
		internal static double time;
		internal static int frame;
		internal static int sceneToLoad = -1;
		internal static string[] sceneNames;

		// Pointer state the host sets.
		internal static Vector3 pointer;
		internal static bool held, pressed, released;
		internal static GameObject mouseTarget;

		// Trigger pairs that overlapped last frame.
		static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Reset()
		{
			objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear(); waitingAwake.Clear();
			builders.Clear(); touching.Clear();
			building = 0; time = 0; frame = 0; sceneToLoad = -1;
			pointer = Vector3.zero; held = pressed = released = false; mouseTarget = null;
			Application.loadedLevel = 0;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a message on one behaviour; one returning IEnumerator starts as a coroutine.</summary>
		internal static bool Call(MonoBehaviour behaviour, string name, object value = null)
		{
			MethodInfo method = FindMethod(behaviour.GetType(), name);
			if (method == null) return false;
			object[] args = method.GetParameters().Length == 1 ? new[] { Convert(value, method.GetParameters()[0].ParameterType) } : null;
			object result;
			try { result = method.Invoke(behaviour, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return true; }
			if (result is IEnumerator routine) StartCoroutine(behaviour, routine);
			return true;
		}

		/// <summary>A script's exception is logged and ends only that call or coroutine, as the engine does.</summary>
		static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message);

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			return type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);
		}

		static List<MonoBehaviour> Behaviours(GameObject go) => go.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList();

		internal static void SendMessage(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in Behaviours(go)) received |= Call(behaviour, name, value);
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void Send(GameObject go, string name, object value = null, bool enabledOnly = false)
		{
			foreach (MonoBehaviour behaviour in Behaviours(go))
				if (!enabledOnly || behaviour.enabled) Call(behaviour, name, value);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, lastFrame = frame };
			coroutine.routines.Push(routine);
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return coroutine;
			}
			coroutines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		static void Advance(Coroutine c)
		{
			c.lastFrame = frame;
			c.waitingFor = null;
			c.resumeAt = 0;
			while (c.routines.Count > 0)
			{
				IEnumerator top = c.routines.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); c.routines.Clear(); break; }
				if (!more) { c.routines.Pop(); continue; }
				switch (top.Current)
				{
					case WaitForSeconds wait: c.resumeAt = time + wait.seconds - 1e-6; return;
					case IEnumerator nested: c.routines.Push(nested); continue;
					case null: return;
					default: c.waitingFor = top.Current; return;
				}
			}
			c.done = true;
			coroutines.Remove(c);
		}

		static bool Ready(Coroutine c)
		{
			if (c.lastFrame == frame || time < c.resumeAt) return false;
			switch (c.waitingFor)
			{
				case WWW www: return www.Wait();
				case Coroutine other: return other.done;
				default: return true;
			}
		}

		// Life cycle: Awake and OnEnable once the object is active (after a scene's builder), Start before the first Update.
		internal static void Created(MonoBehaviour behaviour)
		{
			if (building > 0 || !behaviour.gameObject.activeInHierarchy) waitingAwake.Add(behaviour);
			else Wake(behaviour);
		}

		static void Wake(MonoBehaviour behaviour)
		{
			waitingAwake.Remove(behaviour);
			if (behaviour.awoken || behaviour.destroyed) return;
			behaviour.awoken = true;
			Call(behaviour, "Awake");
			if (behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy) Call(behaviour, "OnEnable");
		}

		internal static void WakeWaiting()
		{
			foreach (MonoBehaviour behaviour in waitingAwake.ToList())
				if (behaviour.gameObject.activeInHierarchy) Wake(behaviour);
		}

		internal static void EnabledChanged(MonoBehaviour behaviour, bool enabled)
		{
			if (!behaviour.awoken || !behaviour.gameObject.activeInHierarchy) return;
			Call(behaviour, enabled ? "OnEnable" : "OnDisable");
		}

		/// <summary>Activation wakes or enables the behaviours below; deactivation disables them and ends their coroutines.</summary>
		internal static void ActiveChanged(GameObject go, bool active)
		{
			var below = new List<GameObject>();
			void Walk(GameObject g) { below.Add(g); foreach (Transform t in g.transform.children.ToList()) if (t.gameObject.activeSelf) Walk(t.gameObject); }
			Walk(go);
			foreach (GameObject g in below)
				foreach (MonoBehaviour behaviour in Behaviours(g))
				{
					if (active && !behaviour.awoken) Created(behaviour);
					else if (behaviour.awoken && behaviour.enabled) Call(behaviour, active ? "OnEnable" : "OnDisable");
					if (!active) coroutines.RemoveAll(c => c.owner == behaviour);
				}
		}

		internal static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) WakeWaiting();
		}

		static bool Alive(MonoBehaviour b) => !b.destroyed && !b.gameObject.destroyed;
		static bool Running(MonoBehaviour b) => Alive(b) && b.enabled && b.awoken && b.gameObject.activeInHierarchy;

		/// <summary>One frame: Starts, pointer messages, Updates, coroutines, Invokes, triggers, destroys, a scene load.</summary>
		internal static void Step(float deltaTime)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)time;

			foreach (MonoBehaviour b in AllBehaviours())
			{
				if (!Running(b) || b.started) continue;
				b.started = true;
				Call(b, "Start");
			}

			PointerMessages();

			foreach (MonoBehaviour b in AllBehaviours())
				if (Running(b) && b.started) Call(b, "Update");

			foreach (Coroutine c in coroutines.ToList())
			{
				// Ended, destroyed and deactivated coroutines have already left the list.
				if (coroutines.Contains(c) && Ready(c)) Advance(c);
			}

			foreach (Invocation call in invokes.Where(i => i.at <= time + 1e-6).ToList())
			{
				invokes.Remove(call);
				// A method name that no behaviour declares is skipped without a message, unlike
				// Unity, which logs an error for an Invoke it can't call.
				if (Alive(call.owner)) Call(call.owner, call.method);
			}

			// Trigger messages are sent after Update, coroutines and Invokes, unlike Unity, which
			// sends them from its physics step before Update.
			Triggers();
			DestroyPending();
			if (sceneToLoad >= 0) LoadPendingScene();
			pressed = released = false;
		}

		static List<MonoBehaviour> AllBehaviours() => objects.ToList().SelectMany(Behaviours).ToList();

		static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				List<Object> batch = pendingDestroy.ToList();
				pendingDestroy.Clear();
				foreach (Object o in batch)
				{
					if (o is GameObject go) DestroyObject(go);
					else if (o is Component c && !c.destroyed) DestroyComponent(c);
				}
			}
		}

		static void DestroyComponent(Component c)
		{
			// Only OnDisable is called on a removed behaviour, never OnDestroy, unlike Unity,
			// which calls OnDestroy on every awoken behaviour it destroys.
			if (c is MonoBehaviour b && b.awoken && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			coroutines.RemoveAll(co => co.owner == c);
			invokes.RemoveAll(i => i.owner == c);
		}

		static void DestroyObject(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToList()) DestroyObject(child.gameObject);
			foreach (Component c in go.components.ToList()) DestroyComponent(c);
			go.transform.parent?.children.Remove(go.transform);
			go.destroyed = true;
			go.transform.destroyed = true;
			objects.Remove(go);
			waitingAwake.RemoveAll(b => b.gameObject == go);
			if (mouseTarget == go) mouseTarget = null;
		}

		// Scenes: the build's order is read from scenes.txt, shipped with the game.
		internal static string[] SceneNames()
		{
			if (sceneNames != null) return sceneNames;
			string path = Path.Combine(AppContext.BaseDirectory, "scenes.txt");
			return sceneNames = File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
				.Select(l => l.Substring(l.IndexOf(' ') + 1).Trim()).ToArray();
		}

		internal static int SceneIndex(string name)
		{
			int index = Array.FindIndex(SceneNames(), n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return index;
		}

		internal static void RequestScene(int index)
		{
			if (index >= 0) sceneToLoad = index;
		}

		internal static void LoadPendingScene()
		{
			int index = sceneToLoad;
			sceneToLoad = -1;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList()) DestroyObject(go);
			Application.loadedLevel = index;
			Debug.Log("Loaded scene " + index + " (" + SceneNames()[index] + ")");
			if (builders.TryGetValue(index, out Action build)) Build(build);
		}

		// Pointer: the object whose enabled collider holds the pointer, nearest the camera first.
		internal static bool Contains(Component collider, Vector3 point)
		{
			(Vector3 centre, Vector3 half) = Box(collider);
			return Math.Abs(point.x - centre.x) <= half.x && Math.Abs(point.y - centre.y) <= half.y;
		}

		static (Vector3, Vector3) Box(Component collider)
		{
			Vector3 scale = collider.transform.lossyScale;
			Vector3 size, offset;
			if (collider is BoxCollider box) (size, offset) = (box.size, box.center);
			else (size, offset) = (((BoxCollider2D)collider).size, ((BoxCollider2D)collider).offset);
			Vector3 half = Vector3.Scale(size, scale) * 0.5f;
			return (collider.transform.position + Vector3.Scale(offset, scale), new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z)));
		}

		static List<Component> LiveColliders() =>
			objects.SelectMany(o => o.components).Where(c => (c is BoxCollider || c is BoxCollider2D) && Enabled(c)).ToList();

		static void PointerMessages()
		{
			if (pressed)
			{
				mouseTarget = LiveColliders().Where(c => Contains(c, pointer)).OrderBy(c => c.transform.position.z).FirstOrDefault()?.gameObject;
				if (mouseTarget) Send(mouseTarget, "OnMouseDown", enabledOnly: true);
			}
			else if (held && mouseTarget) Send(mouseTarget, "OnMouseDrag", enabledOnly: true);
			if (released && mouseTarget)
			{
				Send(mouseTarget, "OnMouseUp", enabledOnly: true);
				mouseTarget = null;
			}
		}

		static bool Overlap(Component a, Component b)
		{
			(Vector3 ca, Vector3 ha) = Box(a);
			(Vector3 cb, Vector3 hb) = Box(b);
			// Boxes overlap on x and y alone, so two 3D boxes far apart in z still count as
			// touching, unlike Unity's 3D physics, which tests all three axes.
			return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y;
		}

		/// <summary>Enter once, Stay while they overlap, Exit when they part; 3D with 3D, 2D with 2D.</summary>
		static void Triggers()
		{
			List<Component> live = LiveColliders();
			var now = new HashSet<(Component, Component)>();
			// Any two enabled box colliders of one type on different objects form a pair, with no
			// trigger flag or Rigidbody needed, unlike Unity, where one collider must be a trigger
			// and one object needs a rigidbody.
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live[i].gameObject != live[j].gameObject && live[i].GetType() == live[j].GetType() && Overlap(live[i], live[j]))
						now.Add((live[i], live[j]));
			foreach ((Component a, Component b) in now)
			{
				bool is2D = a is BoxCollider2D;
				string message = touching.Contains((a, b)) ? (is2D ? "OnTriggerStay2D" : "OnTriggerStay") : (is2D ? "OnTriggerEnter2D" : "OnTriggerEnter");
				if (a.gameObject.destroyed || b.gameObject.destroyed) continue;
				Send(a.gameObject, message, b);
				if (!b.gameObject.destroyed) Send(b.gameObject, message, a);
			}
			foreach ((Component a, Component b) in touching.Where(p => !now.Contains(p)))
			{
				// A pair that ends because a collider was switched off or removed parts without a message.
				if (!Enabled(a) || !Enabled(b)) continue;
				string message = a is BoxCollider2D ? "OnTriggerExit2D" : "OnTriggerExit";
				Send(a.gameObject, message, b);
				Send(b.gameObject, message, a);
			}
			touching = now;
		}

		static bool Enabled(Component c) => !c.destroyed && !c.gameObject.destroyed && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy;
	}
}
