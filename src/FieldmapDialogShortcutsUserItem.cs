/*
 * Displays one user-saved shortcut row. The row counts only when the shortcut is non-null and
 * isValid, and otherwise the whole button set is hidden. Jump moves the manager's view to the
 * grid. Unregister hands the shortcut's index to the manager through deleteJumpGridIndex, so
 * nothing is deleted here.
 */
using UnityEngine;

public class FieldmapDialogShortcutsUserItem : MonoBehaviour {

	public FieldmapManagerBase m_Manager;

	public UIEventListener		m_EventListener_BtnJump;
	public UIEventListener		m_EventListener_BtnUnregister;

	public UILabel				m_LabelShortcutName;
	public UILabel				m_LabelCoordinate;

	public GameObject			m_BtnSet;

	FieldDef.Shortcut m_Shortcut;
	public FieldDef.Shortcut Shortcut
	{
		get{ return m_Shortcut; }
		set{
			m_Shortcut = value;
			Setup ();
		}
	}

	void Start()
	{
		Setup ();
	}

	public void Setup()
	{
		if(Shortcut != null && Shortcut.isValid())
		{
			m_BtnSet.SetActive(true);
			m_EventListener_BtnJump.onClick = OnClickButtonJump;
			m_EventListener_BtnUnregister.onClick = OnClickButtonUnregister;
			SetGridText ();
		}
		else
		{
			m_BtnSet.SetActive(false);
		}
	}

	void SetGridText()
	{
		m_LabelShortcutName.text = Shortcut.name;
		m_LabelCoordinate.text = Shortcut.grid.ToString();
	}

	void OnClickButtonJump(GameObject go)
	{
		m_Manager.JumpToGrid (Shortcut.grid, true);
	}

	void OnClickButtonUnregister(GameObject go)
	{
		m_Manager.deleteJumpGridIndex = Shortcut.index;
	}
}
