/*
 * Hosts four shortcut panels behind tabs, with only one visible at a time. Manager reaches all
 * four panels, while CommData reaches only the own-lands panel. The list properties store nothing
 * here and read and write the panels directly, so the panel fields must be wired before any of
 * them is used. Start hooks each tab to its panel, makes the own-lands tab the default and shows
 * its panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldmapDialogShortcuts : MonoBehaviour
{
	/// <summary>
	/// The values are indexes into m_TabList, so its order must match. MAX is only a count.
	/// </summary>
	public enum MODE
	{
		OWN_LANDS,
		USER_LIST,
		ALLIANCE_LIST,
		TOWER_LIST,
		MAX
	}

	public UIEventListener m_EventListener_BtnClose;

	public UICheckbox[]							m_TabList;

	public FieldmapDialogShortcutsOwnLands		m_Panel_OwnLands;
	public FieldmapDialogShortcutsUserList		m_Panel_UserList;
	public FieldmapDialogShortcutsAllianceList	m_Panel_AllianceList;
	public FieldmapDialogShortcutsTowerList		m_Panel_TowerList;

	private FieldmapManagerBase m_Manager;
	public FieldmapManagerBase Manager
	{
		get{ return m_Manager; }
		set
		{
			m_Manager = value;
			m_Panel_OwnLands.m_Manager = m_Manager;
			m_Panel_UserList.m_Manager = m_Manager;
			m_Panel_AllianceList.m_Manager = m_Manager;
			m_Panel_TowerList.m_Manager = m_Manager;
		}
	}

	FieldmapCommData m_CommData;
	public FieldmapCommData CommData
	{
		get { return m_CommData; }
		set
		{
			m_CommData = value;
			m_Panel_OwnLands.m_CommData = m_CommData;
		}
	}

	private MODE m_Mode;
	public MODE Mode
	{
		get { return m_Mode; }
		private set{ m_Mode = value; }
	}

	public List<FieldDef.OwnFieldDetail> ownFields
	{
		get{ return m_Panel_OwnLands.ownFields; }
		set{ m_Panel_OwnLands.ownFields = value; }
	}
	public FieldDef.Shortcut[] jumpGridShortcuts
	{
		get{ return m_Panel_UserList.jumpGridShortcuts; }
		set{ m_Panel_UserList.jumpGridShortcuts = value; }
	}
	public FieldDef.GridList[] jumpGridAlliance
	{
		get{ return m_Panel_AllianceList.jumpGridShortcuts; }
		set{ m_Panel_AllianceList.jumpGridShortcuts = value; }
	}
	public FieldDef.BaseList[] jumpGridTower
	{
		get{ return m_Panel_TowerList.jumpGridShortcuts; }
		set{ m_Panel_TowerList.jumpGridShortcuts = value; }
	}
	/// <summary>
	/// Only the user-list panel receives this flag.
	/// </summary>
	public bool shortcutAddEnable
	{
		get{ return m_Panel_UserList.shortcutAddEnable; }
		set{ m_Panel_UserList.shortcutAddEnable = value; }
	}

	System.Action m_CloseButtonCallback;
	public System.Action CloseButtonCallback
	{
		get { return m_CloseButtonCallback; }
		set { m_CloseButtonCallback = value; }
	}

	void Start() 
	{
		// Each tab checkbox needs a UIEventListener on the same object, and that listener receives
		// the click.
		m_TabList[(int)MODE.OWN_LANDS].GetComponent<UIEventListener>().onClick += (GameObject go) => InitTabPanel(MODE.OWN_LANDS); 
		m_TabList[(int)MODE.USER_LIST].GetComponent<UIEventListener>().onClick += (GameObject go) => InitTabPanel(MODE.USER_LIST); 
		m_TabList[(int)MODE.ALLIANCE_LIST].GetComponent<UIEventListener>().onClick += (GameObject go) => InitTabPanel(MODE.ALLIANCE_LIST); 
		m_TabList[(int)MODE.TOWER_LIST].GetComponent<UIEventListener>().onClick += (GameObject go) => InitTabPanel(MODE.TOWER_LIST); 
		m_EventListener_BtnClose.onClick += (GameObject go) =>
			{
				if(CloseButtonCallback != null)
					CloseButtonCallback();
			};

		Mode = MODE.OWN_LANDS;
		// startsChecked only sets the tab that begins checked. The panel itself is switched by
		// InitTabPanel right after.
		for(int i = 0; i < m_TabList.Length; i++)
			m_TabList[i].startsChecked = ((int)Mode == i);
		InitTabPanel(Mode);
	}

	/// <summary>
	/// Activates exactly the panel for the mode and hides the other three. MAX matches no case, so
	/// Mode changes but every panel stays as it was.
	/// </summary>
	private void InitTabPanel(MODE mode)
	{
		Mode = mode;
		switch(mode)
		{
		case MODE.OWN_LANDS:
			m_Panel_OwnLands.gameObject.SetActive(true);
			m_Panel_UserList.gameObject.SetActive(false);
			m_Panel_AllianceList.gameObject.SetActive(false);
			m_Panel_TowerList.gameObject.SetActive(false);
			break;
			
		case MODE.USER_LIST:
			m_Panel_OwnLands.gameObject.SetActive(false);
			m_Panel_UserList.gameObject.SetActive(true);
			m_Panel_AllianceList.gameObject.SetActive(false);
			m_Panel_TowerList.gameObject.SetActive(false);
			break;
			
		case MODE.ALLIANCE_LIST:
			m_Panel_OwnLands.gameObject.SetActive(false);
			m_Panel_UserList.gameObject.SetActive(false);
			m_Panel_AllianceList.gameObject.SetActive(true);
			m_Panel_TowerList.gameObject.SetActive(false);
			break;
			
		case MODE.TOWER_LIST:
			m_Panel_OwnLands.gameObject.SetActive(false);
			m_Panel_UserList.gameObject.SetActive(false);
			m_Panel_AllianceList.gameObject.SetActive(false);
			m_Panel_TowerList.gameObject.SetActive(true);
			break;
		}
	}
}
