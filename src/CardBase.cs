/*
 * Base class for card views bound to one data object of type Type. Initialize stores the object,
 * lets the subclass fill the view through InitializeCore and can reparent the card. Awake records
 * each body widget's original color, so SetSelectable can dim the widgets and restore them from
 * the stored colors without drifting.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class CardBase<Type> : CharacterIcon where Type : class
{
	public Transform m_BodyRoot;
	public GameObject m_StatePlate;
	public UILabel m_StateText;

	private int m_CardId;
	private Dictionary<UIWidget, Color> m_ColorDictionary;
	private Type m_Type;
	private bool m_Selectable = true;

	protected abstract void InitializeCore(Type type);

	public bool Selectable
	{
		get { return m_Selectable; }
	}

	public Type Param
	{
		get { return m_Type; }
	}

	protected override void Awake()
	{
		base.Awake();

		// Only widgets present under m_BodyRoot at Awake are recorded. Widgets added later are not
		// dimmed, and without m_BodyRoot SetSelectable changes only the flag.
		if (m_BodyRoot != null)
		{
			m_ColorDictionary = new Dictionary<UIWidget, Color>();
			UIWidget[] widgets = m_BodyRoot.GetComponentsInChildren<UIWidget>();
			foreach (UIWidget widget in widgets)
			{
				if (!m_ColorDictionary.ContainsKey(widget))
				{
					m_ColorDictionary.Add(widget, widget.color);
				}
			}
		}
	}

	public void Initialize(Type type)
	{
		Initialize(type, null);
	}

	public void Initialize(Type type, Transform parent)
	{
		m_Type = type;
		InitializeCore(m_Type);

		if (parent != null)
		{
			// 親を付け替えてもローカルの姿勢を保持する
			Vector3 localPosition = transform.localPosition;
			Vector3 localEulerAngles = transform.localEulerAngles;
			Vector3 localScale = transform.localScale;
			transform.parent = parent;
			transform.localPosition = localPosition;
			transform.localEulerAngles = localEulerAngles;
			transform.localScale = localScale;
			NGUITools.SetLayer(gameObject, parent.gameObject.layer);
		}
	}

	/// <summary>
	/// Copies the card id and texture from another card and hands its Param to DuplicateCore;
	/// InitializeCore is not run, and this card's own Param stays unchanged.
	/// </summary>
	public void Duplicate<Type2>(Type2 type) where Type2 : CardBase<Type>
	{
		m_CardId = ((CardBase<Type>)type).m_CardId;
		SetupTexture(type.Texture);
		DuplicateCore(type.Param);
	}

	protected virtual void DuplicateCore(Type type)
	{
	}

	public void SetSelectable(bool selectable)
	{
		// A repeated call with the same value returns before touching colors.
		if (m_Selectable == selectable)
		{
			return;
		}

		// Color times float scales alpha as well, so a white widget (1,1,1,1) becomes
		// (0.5,0.5,0.5,0.5) when unselectable.
		float brightness = selectable ? 1.0f : 0.5f;
		if (m_ColorDictionary != null)
		{
			foreach (KeyValuePair<UIWidget, Color> pair in m_ColorDictionary)
			{
				UIWidget widget = pair.Key;
				Color color = pair.Value;
				widget.color = color * brightness;
			}
		}
		m_Selectable = selectable;
	}

	public void SetState(string text)
	{
		// A null or empty text hides the whole plate, not just the label.
		if (string.IsNullOrEmpty(text))
		{
			m_StatePlate.SetActive(false);
		}
		else
		{
			m_StatePlate.SetActive(true);
			m_StateText.text = text;
		}
	}
}
