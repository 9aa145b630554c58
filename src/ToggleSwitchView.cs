/*
 * Makes a clickable object into an on/off switch: each click flips the state, tints every
 * element's widget with its on or off color, and raises onChangeState when the value changes.
 * Awake takes the starting value from startState, and Start paints the colors only when
 * startUpInitialize is set.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UIEventListener))]
public class ToggleSwitchView : MonoBehaviour
{
	[SerializeField]
	private ToggleSwitchView.Element[] elements;
	[SerializeField]
	private bool startUpInitialize = false;
	[SerializeField]
	private bool startState = true;

	public Action<bool> onChangeState;

	private UIEventListener listener;
	private bool state = true;

	public bool State {
		get {
			return state;
		}
		set {
			ChangeState(value);
		}
	}

	void Awake()
	{
		state = startState;
		listener = GetComponent<UIEventListener>();
		listener.onClick = (_) => {
			ChangeState(!state);
		};
	}

	private void Start()
	{
		if(startUpInitialize)
		{
			ChangeState(state, true);
		}
	}

	public void ChangeState(bool state)
	{
		ChangeState(state, false);
	}

	private void ChangeState(bool state, bool force)
	{
		// A forced call repaints the colors even when the state is unchanged, and it raises no
		// event.
		if (force || this.state != state)
		{
			foreach (Element elm in elements)
			{
				if (elm.widget != null)
					elm.widget.color = state ? elm.on : elm.off;
			}
			if (this.state != state)
			{
				this.state = state;
				if (onChangeState != null)
					onChangeState(state);
			}
		}
	}

	[Serializable]
	private class Element {
		public UIWidget widget;
		public Color on = Color.white;
		public Color off = Color.gray;
	}
}
