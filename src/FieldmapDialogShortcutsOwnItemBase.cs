/*
 * Shows the base land row in the own-lands dialog. Assigning ownField fills the name and
 * coordinate labels and wires the jump and rename buttons. Rename only forwards the field to
 * m_RenameButtonCallback, and the owner handles it.
 */
using UnityEngine;

public class FieldmapDialogShortcutsOwnItemBase : MonoBehaviour {

	public FieldmapManagerBase m_Manager;

	public UIEventListener		m_EventListener_BtnJump;

	public UILabel				m_LabelLandName;
	public UILabel				m_LabelCoordinate;

	public delegate void ButtonCallback(FieldDef.OwnFieldDetail ownField);
	/// <summary>
	/// The owning list sets this. When it is null, pressing rename does nothing.
	/// </summary>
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
			m_EventListener_BtnJump.gameObject.SetActive(true);
			m_EventListener_BtnJump.onClick = OnClickButtonJump;

			m_EventListener_BtnRename.onClick = delegate(GameObject go)
			{
				// The delegate reads ownField at click time, not when it is wired, so it reports
				// the current field even after reassignment.
				if(m_RenameButtonCallback != null)
					m_RenameButtonCallback(ownField);
			};

			SetGridText ();
		}
		else
		{
			m_EventListener_BtnJump.gameObject.SetActive(false);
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
