/*
 * Displays one alliance shortcut row. Assigning Shortcut fills the name and coordinate labels and
 * arms the jump button, and a click asks the shared manager to jump to that grid.
 */
using UnityEngine;

public class FieldmapDialogShortcutsAllianceItem : MonoBehaviour {

	public FieldmapManagerBase m_Manager;

	public UIEventListener		m_EventListener_BtnJump;

	public UILabel				m_LabelShortcutName;
	public UILabel				m_LabelCoordinate;

	FieldDef.GridList m_Shortcut;
	public FieldDef.GridList Shortcut
	{
		get{ return m_Shortcut; }
		// Setting the value reruns Setup at once, so a row the list reassigns shows the new entry
		// without waiting for Start.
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
