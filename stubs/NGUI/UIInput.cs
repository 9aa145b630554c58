// Stands in for NGUI 2.x UIInput: an input field's text (cut to maxChars when that is set) and its
// focus. The label shows the text, or defaultText (the label's first text unless set) while the text
// is empty and the field has no focus. Without device input nothing is typed, so validator and
// onSubmit are only kept; a change of focus is reported to onSelect.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate char Validator(string currentText, char nextChar);
	public delegate void OnSubmit(string inputString);
	public delegate void SelectDelegate(UIInput input, bool isSelected);

	public UILabel label;
	public int maxChars = 0;
	public Validator validator;
	public OnSubmit onSubmit;
	public SelectDelegate onSelect;

	string m_text = "";
	string m_placeholder = "";
	bool m_placeholderRead;
	bool m_focused;

	// the label and its first text are looked up on first use
	void FindLabel()
	{
		if (m_placeholderRead) return;
		m_placeholderRead = true;
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null) m_placeholder = label.text;
	}

	public string text
	{
		get { FindLabel(); return m_text; }
		set
		{
			FindLabel();
			m_text = value ?? "";
			if (maxChars > 0 && m_text.Length > maxChars) m_text = m_text.Substring(0, maxChars);
			Show();
		}
	}

	public string defaultText
	{
		get { FindLabel(); return m_placeholder; }
		set { FindLabel(); m_placeholder = value; Show(); }
	}

	public bool selected
	{
		get { return m_focused; }
		set
		{
			FindLabel();
			if (m_focused == value) return;
			m_focused = value;
			Show();
			if (onSelect != null) onSelect(this, value);
		}
	}

	void Show()
	{
		if (label != null) label.text = (m_text.Length == 0 && !m_focused) ? m_placeholder : m_text;
	}
}
