/*
 * Edits a land's name. Start fills the input with ownField.name, so ownField must be set first. OK
 * passes the current input text to m_ButtonCallback, while Cancel passes null so the receiver can
 * tell the two apart.
 */
using UnityEngine;

public class FieldmapDialogRenameLand : MonoBehaviour
{
	public UILocalize m_TxtTitle;
	public UIInput m_InputLandName;
	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnCancel;
	FieldDef.OwnFieldDetail m_OwnField;
	public FieldDef.OwnFieldDetail ownField
	{
		get{ return m_OwnField; }
		set{ m_OwnField = value; }
	}
	public System.Action<string> m_ButtonCallback;
	
	void Start () 
	{
		m_EventListener_BtnOK.onClick += (GameObject go) =>
			{
				if(m_ButtonCallback != null)
					m_ButtonCallback(m_InputLandName.text);
			};
		m_EventListener_BtnCancel.onClick += (GameObject go) =>
			{
				if(m_ButtonCallback != null)
					m_ButtonCallback(null);
			};
		m_InputLandName.text = ownField.name;
	}
}
