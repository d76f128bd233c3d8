// Stand-in for the Unity engine (no renderer), written for this project: objects, game objects, components, the transform tree.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (Dead(a) && Dead(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o == null ? destroyed : ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// The first component of type T on an active object, or null.
		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Roots.ToArray().SelectMany(root => root.GetComponentsInChildren<T>()).FirstOrDefault();
		}

		// Destruction happens at the end of the current frame (or of the next Engine.Step when called between frames).
		public static void Destroy(Object obj) { if (!Dead(obj)) Engine.destroyQueue.Add(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool selfActive = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			comps.Add(transform);
			Engine.Roots.Add(this);
		}

		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool before = activeInHierarchy;
			selfActive = value;
			if (activeInHierarchy != before) Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			comps.Add(c);
			var b = c as Behaviour;
			if (b != null)
			{
				if (Engine.Method(type, "Start") != null || Engine.Method(type, "Update") != null) Engine.updaters.Add(b);
				b.Refresh();
			}
			return c;
		}

		// Returns the component assignable to T, adding a T where there is none (null if T cannot be made).
		public T GetComponent<T>()
		{
			foreach (var c in comps) if (c is T) return (T)(object)c;
			var t = typeof(T);
			// Unity's GetComponent never adds a component: it gives null where none is found.
			if (t.IsAbstract || t.IsInterface || !typeof(Component).IsAssignableFrom(t)) return default(T);
			return (T)(object)AddComponent(t);
		}
		// Searches this object and its descendants (inactive ones too), adding to this object where none is found.
		public T GetComponentInChildren<T>()
		{
			foreach (var go in Engine.Collect(this, new List<GameObject>()))
				foreach (var c in go.comps) if (c is T) return (T)(object)c;
			// Unity gives null here instead of adding a component.
			return GetComponent<T>();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Engine.Collect(this, new List<GameObject>()).Where(go => includeInactive || go.activeInHierarchy)
				.SelectMany(go => go.comps).OfType<T>().ToArray();
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (var c in comps.ToArray())
			{
				var m = c is MonoBehaviour && !c.destroyed ? Engine.Method(c.GetType(), methodName) : null;
				if (m == null) continue;
				received = true;
				Engine.Call(c, m, null);
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 position { get { return parentT == null ? localPosition : parentT.position + localPosition; } }
		public Transform parent { get { return parentT; } }
		public Vector3 InverseTransformPoint(Vector3 point) { Vector3 p = position; return new Vector3(point.x - p.x, point.y - p.y, point.z - p.z); }

		// A new object (a root, with no behaviours yet) goes under p.
		void SetParent(Transform p)
		{
			Engine.Roots.Remove(gameObject);
			parentT = p;
			p.children.Add(this);
		}

		// No scene exists: a missing child along the path is made (empty, active) under its parent.
		public Transform FindChild(string path)
		{
			// Unity's Find gives null for a missing child instead of making one.
			var t = this;
			foreach (var part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				var next = t.children.FirstOrDefault(c => c.name == part);
				if (next == null) { next = new GameObject(part).transform; next.SetParent(t); }
				t = next;
			}
			return t;
		}

		// Missing children up to index are made, named by their index.
		public Transform GetChild(int index)
		{
			while (children.Count <= index) new GameObject(children.Count.ToString()).transform.SetParent(this);
			// Unity throws for an index past the last child.
			return children[index];
		}

		public int GetSiblingIndex() { return parentT == null ? Engine.Roots.IndexOf(gameObject) : parentT.children.IndexOf(this); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public void SetSiblingIndex(int index)
		{
			// Root objects keep their order in this stub; Unity would move them among the scene's
			// roots.
			if (parentT == null) return;
			var list = parentT.children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
	}

	public class RectTransform : Transform { }
}
