/*
 * Camp row for the own-lands scroll panel, with the same labels, jump and rename behaviour as the
 * base row. Unlike the base row, a null ownField hides m_BtnSet as a whole instead of only the
 * jump button's own object.
 */
using UnityEngine;

public class FieldmapDialogShortcutsOwnItemCamp : MonoBehaviour {

	public FieldmapManagerBase m_Manager;

	public UIEventListener		m_EventListener_BtnJump;

	public UILabel				m_LabelLandName;
	public UILabel				m_LabelCoordinate;

	public GameObject			m_BtnSet;

	public delegate void ButtonCallback(FieldDef.OwnFieldDetail ownField);
	public ButtonCallback			m_RenameButtonCallback;
	public UIEventListener			m_EventListener_BtnRename;
	
	FieldDef.OwnFieldDetail m_OwnField;
	public FieldDef.OwnFieldDetail ownField{
		get{ return m_OwnField; }
		set{
			m_OwnField = value;
			Setup ();
		}
	}
	
	protected virtual void Start()
	{
		Setup ();
	}

	public void Setup()
	{
		if(ownField != null)
		{
			// Each Setup reassigns the jump and rename listeners, which replaces the earlier
			// handlers instead of adding to them.
			m_BtnSet.SetActive(true);
			m_EventListener_BtnJump.onClick = OnClickButtonJump;

			m_EventListener_BtnRename.onClick = delegate(GameObject go)
			{
				if(m_RenameButtonCallback != null)
					m_RenameButtonCallback(ownField);
			};

			SetGridText ();
		}
		else
		{
			m_BtnSet.SetActive(false);
		}
	}
	
	void SetGridText()
	{
		m_LabelLandName.text = ownField.name;
		m_LabelCoordinate.text = ownField.grid.ToString();
	}

	void OnClickButtonJump(GameObject go)
	{
		m_Manager.JumpToGrid (ownField.grid, true);
	}
}
