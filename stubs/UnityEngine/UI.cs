// Stand-in for the Unity engine's UI, event system and events: parts that keep their state; nothing
// is drawn, and clicks are what callers invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);

		public void RemoveAllListeners() => listeners.Clear();

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();

		/// <summary>What IsPointerOverGameObject answers for the pointer that is down: the mouse (-1)
		/// while nothing touches the screen, else the fingers that touch it.</summary>
		public bool pointerOverGameObject;

		public bool IsPointerOverGameObject(int pointerId) =>
			pointerOverGameObject && (pointerId == -1 ? Input.touchCount == 0 : Input.touches.Exists(touch => touch.fingerId == pointerId));
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic { }

	public class Button : MonoBehaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class ScrollRect : MonoBehaviour
	{
		public Vector2 velocity;
	}
}
