// Stand-in for the Unity engine (not Unity itself): the UI components and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);

		public void Invoke()
		{
			foreach (var listener in listeners.ToArray())
				listener();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : UIBehaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : UIBehaviour
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Button : UIBehaviour
	{
		/// <summary>
		/// Only a call to Invoke fires this; unlike in Unity, no pointer click raises it here.
		/// </summary>
		public UnityEvent onClick { get; } = new UnityEvent();
		public Image image => GetComponent<Image>();
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content { get; set; }
	}
}
