// Stand-in for Unity's UI (UnityEngine.UI): an Image that can be hidden and a Button whose onClick
// listeners run when the host presses it.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour { }

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void RemoveListener(Action call) { listeners.Remove(call); }
			internal void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
		}

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>The host's press: nothing happens while the button is not interactable.</summary>
		public void Press()
		{
			if (interactable && enabled && gameObject.activeInHierarchy) onClick.Invoke();
		}
	}
}
