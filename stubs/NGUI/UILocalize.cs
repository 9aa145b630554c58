// Stands in for NGUI 2.x UILocalize: sets the UILabel on its object to the localized text of its key.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;

	bool m_started = false;

	void OnEnable()
	{
		if (m_started) Localize();
	}

	void Start()
	{
		m_started = true;
		Localize();
	}

	/// <summary>Sets the label's text from the key (an empty key takes the label's text as key).</summary>
	public void Localize()
	{
		UILabel lbl = GetComponent<UILabel>();
		if (lbl == null) return;
		if (string.IsNullOrEmpty(key)) key = lbl.text;
		lbl.text = string.IsNullOrEmpty(key) ? "" : Localization.Localize(key);
	}
}
