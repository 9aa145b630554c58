/*
 * Fills a scroll panel with alliance shortcut rows. Setting jumpGridShortcuts only raises a flag,
 * and the next Update rebuilds the panel. The panel then calls LoadItem, which binds entry dst to
 * that row's FieldmapDialogShortcutsAllianceItem and passes the manager along.
 */
using UnityEngine;

public class FieldmapDialogShortcutsAllianceList : MonoBehaviour {

	public FieldmapManagerBase m_Manager;

	[SerializeField] NGUIScrollPanel		m_ScrollPanel;
	public UILabel		m_Label_NoList;
	public UISprite		m_SpriteBack;

	FieldDef.GridList[] m_JumpGridShortcuts;
	public FieldDef.GridList[] jumpGridShortcuts{
		get{ return m_JumpGridShortcuts; }
		set{
			m_JumpGridShortcutsUpdated = true;
			m_JumpGridShortcuts = value;
		}
	}

	bool m_JumpGridShortcutsUpdated;

	void Start () {
		m_ScrollPanel.ReplaceDelegate = LoadItem;
	}

	/// <summary>
	/// The rebuild waits for Update, so several assignments in one frame cause only one rebuild.
	/// </summary>
	void Update () {
		if(m_JumpGridShortcutsUpdated)
		{
			UpdateListItems();
			m_JumpGridShortcutsUpdated = false;
		}
	}

	void UpdateListItems()
	{
		m_ScrollPanel.ClearItem ();
		
		bool isNotEmpty = jumpGridShortcuts != null && jumpGridShortcuts.Length != 0;
		if(isNotEmpty) {
			m_ScrollPanel.StartLoad (jumpGridShortcuts.Length);
		}
		else {
			m_ScrollPanel.StartLoad (0);
		}
		m_Label_NoList.gameObject.SetActive (!isNotEmpty);
		m_SpriteBack.gameObject.SetActive (isNotEmpty);
	}
	
	void LoadItem(int src, int dst, GameObject go)
	{
		if (jumpGridShortcuts == null) return;
		
		FieldmapDialogShortcutsAllianceItem cmp = null;
		// Rows whose index is at or past the array length are left untouched.
		if(dst<jumpGridShortcuts.Length)
			cmp = go.GetComponent<FieldmapDialogShortcutsAllianceItem> ();
		if(cmp != null)
		{
			cmp.m_Manager = m_Manager;
			cmp.Shortcut = jumpGridShortcuts[dst];
		}
	}
}
