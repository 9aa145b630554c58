// Stands in for NGUI 2.x UICheckbox: an on/off state. Until its Start the checkbox only records the
// state (and startsChecked follows it); from Start on, a change shows through checkSprite's alpha,
// turns off the other checkboxes of the same radioButtonRoot, and is reported to onStateChange and,
// as the message functionName, to eventReceiver (its own object unless set). In a radio group a
// checkbox can't be unchecked directly unless optionCanBeNone.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public UISprite checkSprite;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public bool startsChecked = true;
	public Transform radioButtonRoot;
	public bool optionCanBeNone = false;
	public OnStateChange onStateChange;

	bool m_on = true;
	bool m_live;

	public bool isChecked
	{
		get { return m_on; }
		set
		{
			bool refused = m_live && !value && radioButtonRoot != null && !optionCanBeNone;
			if (!refused) Change(value);
		}
	}

	void Awake()
	{
		ShowAtOnce(startsChecked);
	}

	void Start()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		m_live = true;
		m_on = !startsChecked;
		Change(startsChecked);
	}

	void ShowAtOnce(bool on)
	{
		if (checkSprite != null) checkSprite.alpha = on ? 1f : 0f;
	}

	void Change(bool on)
	{
		if (!m_live)
		{
			m_on = on;
			startsChecked = on;
			ShowAtOnce(on);
			return;
		}
		if (m_on == on) return;
		if (on && radioButtonRoot != null)
		{
			foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
			{
				if (other != this && other.radioButtonRoot == radioButtonRoot) other.Change(false);
			}
		}
		m_on = on;
		if (checkSprite != null) TweenAlpha.Begin(checkSprite.gameObject, 0.15f, on ? 1f : 0f);
		if (onStateChange != null) onStateChange(on);
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
		{
			eventReceiver.SendMessage(functionName, on, SendMessageOptions.DontRequireReceiver);
		}
	}
}
