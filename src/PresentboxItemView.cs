/*
 * Shows one selectable present row, forwarding checkbox state changes through onCheck and playing
 * a sound effect on each checkbox click.
 */
using System;
using UnityEngine;

public class PresentboxItemView : MonoBehaviour
{
	public UIEventListener acceptEvent;

	[SerializeField]
	private UILabel dispTitle;

	[SerializeField]
	private UILabel dispCaption;

	[SerializeField]
	private UILabel dispTerm;

	[SerializeField]
	private UICheckbox checkBox;

	public Action<bool> onCheck;

	public int Index
	{
		get;
		set;
	}

	public bool IsChecked
	{
		get
		{
			return checkBox.isChecked;
		}
		set
		{
			checkBox.isChecked = value;
		}
	}

	private void Awake()
	{
		// -1 marks a view that has never been bound; PresentboxView uses it to attach its handlers
		// only once.
		Index = -1;
		UIEventListener.Get(((Component)checkBox).gameObject).onClick += OnClickCheckbox;
	}

	private void OnEnable()
	{
		// The handler is reassigned on every enable and checks onCheck when it fires, so a
		// callback set after enabling is still used.
		checkBox.onStateChange = delegate(bool state)
		{
			if (onCheck != null)
			{
				onCheck(state);
			}
		};
	}

	public void Setup(string title, string caption, string term, bool checkable = true)
	{
		((Component)checkBox).gameObject.SetActive(checkable);
		dispTitle.text = title;
		dispCaption.text = caption;
		dispTerm.text = term;
	}

	private void OnClickCheckbox(GameObject a)
	{
		SeManager.PlaySE(133);
	}
}
