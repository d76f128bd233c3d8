// Stand-in for the Unity engine (no renderer), written for this project: the frame loop the host drives, time, input, logs, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	// What the host (stubs/Player, tests) uses to run the world.
	public static class Engine
	{
		public static readonly List<GameObject> Roots = new List<GameObject>();
		public static readonly List<string> Errors = new List<string>();
		public static Action<string> OnLog;
		public static bool HasQuit { get; internal set; }

		internal static readonly List<Behaviour> updaters = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static double time;
		/// <summary>
		/// Every Step moves time forward by this fixed 0.05 s, and Time.deltaTime reports the same
		/// value; in Unity both come from real frame durations.
		/// </summary>
		internal const double StepSeconds = 0.05;
		static int frame;
		static bool inFrame;
		static Action pendingScene;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Timer { public MonoBehaviour owner; public string method; public float at; public int frame; public bool dead; }
		// A yield or invoke made between frames counts as made in the frame before the next one.
		internal static int YieldFrame { get { return inFrame ? frame : frame - 1; } }

		public static void Reset()
		{
			// The old world ends as Unity ends one (OnDisable, OnDestroy), so no handler stays on a static event.
			foreach (var go in Roots.ToArray()) Kill(go, true);
			Roots.Clear(); updaters.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); Errors.Clear();
			pendingScene = null; time = 0; frame = 0; inFrame = false; HasQuit = false;
			EventSystem.current = null;
			Input.Reset(); Screen.Reset(); Application.Reset(); PlayerPrefs.Forget();
		}

		// One frame: Start, Update, coroutines, invokes, end-of-frame coroutines, destruction, scene load; then time moves on.
		public static void Step()
		{
			inFrame = true;
			Input.NextFrame();
			foreach (var b in updaters.ToArray()) if (b.isOn && !b.started && !b.destroyed) { b.started = true; Send(b, "Start"); }
			foreach (var b in updaters.ToArray()) if (b.isOn && b.started && !b.destroyed) Send(b, "Update");
			foreach (var c in coroutines.ToArray()) if (Ready(c)) Advance(c);
			foreach (var t in invokes.ToArray()) Fire(t);
			foreach (var c in coroutines.ToArray()) if (!c.done && !c.owner.destroyed && c.wait is WaitForEndOfFrame) Advance(c);
			while (destroyQueue.Count > 0) { var o = destroyQueue[0]; destroyQueue.RemoveAt(0); DestroyNow(o); }
			if (pendingScene != null) { var build = pendingScene; pendingScene = null; LoadNow(build); }
			updaters.RemoveAll(b => b.destroyed);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			invokes.RemoveAll(t => t.dead || t.owner.destroyed);
			PlayerPrefs.Flush();
			inFrame = false;
			frame++;
			time = frame * StepSeconds;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / Time.deltaTime - 1e-3); n > 0 && !HasQuit; n--) Step();
		}

		// The object at "Root/child/child" (inactive ones too), or null; makes nothing.
		public static GameObject FindPath(string path)
		{
			var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			var root = parts.Length == 0 ? null : Roots.FirstOrDefault(r => r.name == parts[0]);
			return root == null ? null : Walk(root, parts, 1);
		}

		// A tap on the screen: GetMouseButtonDown(0) is true in the next frame (one queued tap a frame).
		public static void Tap(Vector3 position) { Input.taps.Enqueue(position); }

		// Clicks the Button on go, logging what its listeners throw; false (nothing done) when there is none or it is not active and enabled.
		public static bool Click(GameObject go)
		{
			// There is no interactable flag here; Unity's Button also ignores clicks while not
			// interactable.
			var b = go == null ? null : go.comps.OfType<Button>().FirstOrDefault();
			if (b == null || !b.isActiveAndEnabled) return false;
			Guard(b.onClick.Invoke);
			return true;
		}

		// Drags target from its position to `to` through the EventSystem: OnBeginDrag, OnDrag, OnEndDrag on the first of
		// target and its ancestors with active drag handlers. False when nothing got it or the move is under pixelDragThreshold.
		public static bool Drag(GameObject target, Vector2 to)
		{
			// The drag goes straight to target with no raycast, and a threshold of 10 is assumed
			// when there is no EventSystem; in Unity, drags need an EventSystem and reach whatever
			// a raycast hits.
			if (target == null || !target.activeInHierarchy) return false;
			Vector2 from = target.transform.position;
			int threshold = EventSystem.current != null ? EventSystem.current.pixelDragThreshold : 10;
			if ((to - from).magnitude < threshold) return false;
			for (var t = target.transform; t != null; t = t.parent)
			{
				var hs = t.gameObject.comps.Where(c => (c is IBeginDragHandler || c is IDragHandler || c is IEndDragHandler)
					&& (!(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled)).ToArray();
				if (hs.Length == 0) continue;
				var e = new PointerEventData(EventSystem.current) { position = to };
				foreach (var h in hs.OfType<IBeginDragHandler>()) Guard(() => h.OnBeginDrag(e));
				foreach (var h in hs.OfType<IDragHandler>()) Guard(() => h.OnDrag(e));
				foreach (var h in hs.OfType<IEndDragHandler>()) Guard(() => h.OnEndDrag(e));
				return true;
			}
			return false;
		}

		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

		internal static void Broadcast(string message, params object[] args)
		{
			foreach (var go in AllObjects())
				if (go.activeInHierarchy)
					foreach (var b in go.comps.OfType<Behaviour>().ToArray()) if (b.awoken && !b.destroyed) Send(b, message, args);
		}

		internal static void Send(Behaviour b, string message, params object[] args)
		{
			var m = Method(b.GetType(), message);
			if (m != null) Call(b, m, m.GetParameters().Length == 0 ? null : args.Length > 0 ? args : new object[1]);
		}

		// A message method by name (private or public, in the type or its bases), cached per type.
		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition);
			return methods[(type, name)] = m;
		}

		internal static void Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				var r = m.Invoke(target, args);
				if (r is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)r);
			}
			catch (Exception e) { LogException(e); }
		}

		internal static void Guard(Action a) { try { a(); } catch (Exception e) { LogException(e); } }
		internal static void Log(string s) { if (OnLog != null) OnLog(s); }
		internal static void LogException(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			var at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0 && !l.StartsWith("at System."));
			Errors.Add(e.GetType().Name + ": " + e.Message + (at == null ? "" : " (" + at + ")"));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			if (c.done || c.owner.destroyed || c.frame >= frame || c.wait is WaitForEndOfFrame) return false;
			if (c.wait is WaitForSeconds) return time >= c.until - 1e-4;
			var inner = c.wait as Coroutine;
			return inner == null || inner.done;
		}

		static void Advance(Coroutine c)
		{
			try { if (c.done || !c.routine.MoveNext()) { c.done = true; return; } }
			catch (Exception e) { c.done = true; LogException(e); return; }
			var w = c.routine.Current;
			if (w is IEnumerator) w = c.owner.StartCoroutine((IEnumerator)w);
			var s = w as WaitForSeconds;
			c.wait = w; c.frame = YieldFrame; c.until = s == null ? 0f : Time.time + s.seconds;
		}

		static void Fire(Timer t)
		{
			if (t.dead || t.owner.destroyed) { t.dead = true; return; }
			if (t.frame >= frame || time < t.at - 1e-4) return;
			t.dead = true;
			var m = Method(t.owner.GetType(), t.method);
			if (m == null) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
			else Call(t.owner, m, m.GetParameters().Length == 0 ? null : new object[1]);
		}

		internal static void Refresh(GameObject go)
		{
			foreach (var b in go.comps.OfType<Behaviour>().ToArray()) b.Refresh();
			foreach (var t in go.transform.children.ToArray()) if (t.gameObject.selfActive) Refresh(t.gameObject);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			var go = o as GameObject;
			var c = o as Component;
			if (go != null) { Kill(go, true); Detach(go); }
			else if (c is Transform) Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
			else if (c != null) { Farewell(c as Behaviour); c.destroyed = true; c.gameObject.comps.Remove(c); }
			else o.destroyed = true;
		}

		static void Detach(GameObject go)
		{
			var p = go.transform.parentT;
			if (p != null) p.children.Remove(go.transform); else Roots.Remove(go);
		}

		static void Kill(GameObject go, bool messages)
		{
			if (go.destroyed) return;
			if (messages) foreach (var b in go.comps.OfType<Behaviour>().ToArray()) Farewell(b);
			foreach (var t in go.transform.children.ToArray()) Kill(t.gameObject, messages);
			foreach (var c in go.comps) c.destroyed = true;
			go.destroyed = true;
		}

		static void Farewell(Behaviour b)
		{
			if (b == null || b.destroyed) return;
			if (b.isOn) { b.isOn = false; Send(b, "OnDisable"); }
			if (b.awoken) Send(b, "OnDestroy");
		}

		internal static void LoadScene(Action build) { if (inFrame) pendingScene = build; else LoadNow(build); }

		// Destroys every object (with OnDisable/OnDestroy), then builds the scene again.
		static void LoadNow(Action build)
		{
			foreach (var go in Roots.ToArray()) { Kill(go, true); Detach(go); }
			foreach (var go in Roots.ToArray()) Kill(go, false);
			Roots.Clear(); updaters.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			Guard(build);
		}

		internal static List<GameObject> AllObjects()
		{
			var list = new List<GameObject>();
			foreach (var r in Roots.ToArray()) Collect(r, list);
			return list;
		}
		internal static List<GameObject> Collect(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (var t in go.transform.children) Collect(t.gameObject, list);
			return list;
		}
		internal static GameObject Walk(GameObject go, string[] parts, int from)
		{
			for (int i = from; go != null && i < parts.Length; i++)
			{
				var t = go.transform.children.FirstOrDefault(c => c.name == parts[i]);
				go = t == null ? null : t.gameObject;
			}
			return go;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return (float)Engine.StepSeconds; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Input
	{
		internal static readonly Queue<Vector3> taps = new Queue<Vector3>();
		static bool down;
		/// <summary>
		/// Only button 0 is ever down, and only in a Step that consumed a tap queued by Engine.Tap;
		/// Unity reads the real mouse for every button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		internal static void NextFrame() { down = taps.Count > 0; if (down) taps.Dequeue(); }
		internal static void Reset() { taps.Clear(); down = false; }
	}

	public static class Debug
	{
		/// <summary>
		/// Log lines go to Engine.OnLog and errors are appended to Engine.Errors, while Unity
		/// writes both to its console.
		/// </summary>
		public static void Log(object message) { Engine.Log(message + ""); }
		public static void LogError(object message) { Engine.Errors.Add(message + ""); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		// The host says what building scene `index` means (the engine has no scene files).
		public static void Register(int index, Action build) { scenes[index] = build; }
		// Between frames: at once. In a frame: at its end. Either way every object is destroyed first.
		public static void LoadScene(int sceneBuildIndex)
		{
			// Between frames the build runs inside this call, whereas Unity never finishes
			// LoadScene within the call itself.
			Action build;
			if (scenes.TryGetValue(sceneBuildIndex, out build)) Engine.LoadScene(build);
			else Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not registered.");
		}
	}
}
