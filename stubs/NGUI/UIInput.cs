// Stands in for NGUI 2.x UIInput: an input field. Typed text comes as the OnInput(string) message
// (as UICamera sends it); each character passes the validator, '\b' deletes, and Enter ('\n' or
// '\r') submits: onSubmit is called and functionName is sent to eventReceiver (its own object by
// default). The label shows the text, or defaultText while the text is empty and not selected.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate char Validator(string currentText, char nextChar);
	public delegate void OnSubmit(string inputString);
	public delegate void SelectDelegate(UIInput input, bool isSelected);

	public UILabel label;
	public int maxChars = 0;
	public Validator validator;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	public OnSubmit onSubmit;
	public SelectDelegate onSelect;

	string mText = "";
	string mDefaultText = "";
	bool mDoInit = true;
	bool mSelected = false;

	void Init()
	{
		if (!mDoInit) return;
		mDoInit = false;
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null) mDefaultText = label.text;
	}

	/// <summary>The text entered.</summary>
	public string text
	{
		get
		{
			Init();
			return mText;
		}
		set
		{
			Init();
			mText = value ?? "";
			if (maxChars > 0 && mText.Length > maxChars) mText = mText.Substring(0, maxChars);
			UpdateLabel();
		}
	}

	/// <summary>The text shown while nothing is entered.</summary>
	public string defaultText
	{
		get
		{
			Init();
			return mDefaultText;
		}
		set
		{
			Init();
			mDefaultText = value;
			UpdateLabel();
		}
	}

	/// <summary>Whether the field has the input focus; a change is reported to onSelect.</summary>
	public bool selected
	{
		get { return mSelected; }
		set
		{
			Init();
			if (mSelected == value) return;
			mSelected = value;
			UpdateLabel();
			if (onSelect != null) onSelect(this, value);
		}
	}

	void OnSelect(bool isSelected)
	{
		selected = isSelected;
	}

	void OnInput(string input)
	{
		Init();
		for (int i = 0; i < input.Length; ++i)
		{
			char c = input[i];
			if (c == '\b')
			{
				if (mText.Length > 0) mText = mText.Substring(0, mText.Length - 1);
			}
			else if (c == '\r' || c == '\n')
			{
				UpdateLabel();
				if (onSubmit != null) onSubmit(mText);
				if (eventReceiver == null) eventReceiver = gameObject;
				if (!string.IsNullOrEmpty(functionName))
				{
					eventReceiver.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
				}
				selected = false;
				return;
			}
			else if (c >= ' ')
			{
				if (validator != null) c = validator(mText, c);
				if (c == 0) continue;
				if (maxChars > 0 && mText.Length >= maxChars) continue;
				mText += c;
			}
		}
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (label == null) return;
		label.text = (string.IsNullOrEmpty(mText) && !mSelected) ? mDefaultText : mText;
	}
}
