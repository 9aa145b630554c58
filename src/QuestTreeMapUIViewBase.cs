/*
 * Base for views whose IsVisible setter stores the flag and calls SetVisible so subclasses apply
 * it.
 */
using UnityEngine;

public abstract class QuestTreeMapUIViewBase : MonoBehaviour
{
	protected bool isVisible;

	protected bool IsVisible
	{
		get
		{
			return this.isVisible;
		}
		set
		{
			this.isVisible = value;
			SetVisible(value);
		}
	}

	public abstract void Show();

	public abstract void Hide();

	protected abstract void SetVisible(bool isVisible);
}
