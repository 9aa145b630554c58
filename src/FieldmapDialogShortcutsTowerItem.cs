/*
 * Displays one tower entry from a BaseList. Assigning Shortcut shows its name and grid and arms
 * the jump button, which moves the shared manager's view to that grid. A null entry hides the
 * button.
 */
using UnityEngine;

public class FieldmapDialogShortcutsTowerItem : MonoBehaviour {

	public FieldmapManagerBase m_Manager;

	public UIEventListener		m_EventListener_BtnJump;

	public UILabel				m_LabelShortcutName;
	public UILabel				m_LabelCoordinate;

	FieldDef.BaseList m_Shortcut;
	public FieldDef.BaseList Shortcut
	{
		get{ return m_Shortcut; }
		// Setup runs on every assignment, so the row updates without waiting for Start.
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
		if(Shortcut != null)
		{
			m_EventListener_BtnJump.gameObject.SetActive(true);
			m_EventListener_BtnJump.onClick = OnClickButtonJump;

			SetGridText ();
		}
		else
		{
			m_EventListener_BtnJump.gameObject.SetActive(false);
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
}
