// Stand-in for the Unity engine's UI and event parts (UnityEngine.UI, UnityEngine.Events): the
// members that the game's scripts call. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) => calls.Add(call);

		public void RemoveAllListeners() => calls.Clear();

		public void Invoke()
		{
			foreach (var call in calls.ToArray())
			{
				call();
			}
		}

		internal UnityEvent Copy() => new UnityEvent { calls = new List<UnityAction>(calls) };
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();

		// A copied button gets its own onClick.
		internal override Component Copy()
		{
			var copy = (Button)base.Copy();
			copy.onClick = onClick.Copy();
			return copy;
		}
	}
}
