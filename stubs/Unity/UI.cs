// Stand-in for the Unity engine (no renderer), written for this project: UI components, events, the event system, Animator.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
	}

	public class RectMask2D : MonoBehaviour { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (var call in calls.ToArray()) call(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; set; }
		public int pixelDragThreshold = 10;
		void OnEnable() { current = this; }
		void OnDisable() { if (current == this) current = null; }
	}

	public class PointerEventData
	{
		/// <summary>
		/// The EventSystem argument is ignored and only position is set; Unity's PointerEventData
		/// also carries fields such as button, delta and pressPosition.
		/// </summary>
		public PointerEventData(EventSystem eventSystem) { }
		public Vector2 position;
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine
{
	// Nothing animates.
	public class Animator : Behaviour { }
}
