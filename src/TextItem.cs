/*
 * One pooled line in a text list, holding its label text and colour, an id, an index, a selectable
 * flag and a parameter stored on its click listener.
 */
using System;
using UnityEngine;

public class TextItem : MonoBehaviour
{
	[SerializeField]
	protected UILabel message = null;

	protected UIEventListener selectEvent;

	protected virtual void Awake()
	{
		selectEvent = UIEventListener.Get(gameObject);
	}

	public long UID { get; set; }
	public int Index { get; set; }
	public bool IsSelectable { get; set; }
	public string Message { get { return message.text; } set { message.text = value; } }
	public virtual Color TextColor { get { return message.color; } set { message.color = value; } }
	/// <summary>
	/// The parameter lives on the listener created in Awake, so it can be used only after Awake has
	/// run.
	/// </summary>
	public object Parameter { get { return selectEvent.parameter; } set { selectEvent.parameter = value; } }

	public virtual void Duplicate(TextItem srcItem)
	{
		UID = srcItem.UID;
		Index = srcItem.Index;
		IsSelectable = srcItem.IsSelectable;
		Message = srcItem.Message;
		TextColor = srcItem.TextColor;
		Parameter = srcItem.Parameter;
	}
}
