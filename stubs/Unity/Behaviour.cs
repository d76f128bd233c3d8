// Stand-in for the Unity engine (no renderer), written for this project: behaviours, their messages, coroutines and invokes.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledSelf = true, awoken, started, isOn;
		public bool enabled { get { return enabledSelf; } set { if (enabledSelf != value) { enabledSelf = value; Refresh(); } } }
		public bool isActiveAndEnabled { get { return enabledSelf && gameObject.activeInHierarchy; } }

		// Brings the messages up to date with the object's state: Awake on first activation, then OnEnable/OnDisable.
		internal void Refresh()
		{
			if (destroyed) return;
			if (!awoken && gameObject.activeInHierarchy) { awoken = true; Engine.Send(this, "Awake"); }
			if (destroyed) return;
			bool act = gameObject.activeInHierarchy, on = act && enabledSelf && awoken;
			if (!act && this is MonoBehaviour) ((MonoBehaviour)this).StopAllCoroutines();
			if (on == isOn) return;
			isOn = on;
			Engine.Send(this, on ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.coroutines) if (c.routine == routine) c.done = true; }
		public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true; }

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time, frame = Engine.YieldFrame });
		}
		public void CancelInvoke() { CancelInvoke(null); }
		public void CancelInvoke(string methodName)
		{
			foreach (var t in Engine.invokes) if (ReferenceEquals(t.owner, this) && (methodName == null || t.method == methodName)) t.dead = true;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
