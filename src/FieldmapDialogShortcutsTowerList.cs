/*
 * Rebuilds a scroll panel of tower rows on the frame after jumpGridShortcuts is assigned. LoadItem
 * binds each index to a FieldmapDialogShortcutsTowerItem.
 */
using UnityEngine;

public class FieldmapDialogShortcutsTowerList : MonoBehaviour {

	public FieldmapManagerBase m_Manager;

	[SerializeField] NGUIScrollPanel		m_ScrollPanel;
	public GameObject		m_Nothing;

	FieldDef.BaseList[] m_JumpGridShortcuts;

	public FieldDef.BaseList[] jumpGridShortcuts{
		get{ return m_JumpGridShortcuts; }
		set{
			m_JumpGridShortcuts = value;
			m_JumpGridShortcutsUpdated = true;
		}
	}

	bool m_JumpGridShortcutsUpdated;

	void Start () {
		m_ScrollPanel.ReplaceDelegate = LoadItem;
	}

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
		// With a null array the panel is only cleared, and m_Nothing keeps whatever state it had.
		if (jumpGridShortcuts == null)
						return;
		// m_Nothing shows only for an empty array. For example, Length 0 shows it, while Length 3
		// hides it and loads three rows.
		m_Nothing.SetActive(jumpGridShortcuts.Length == 0);
		m_ScrollPanel.StartLoad (jumpGridShortcuts.Length);
	}
	
	void LoadItem(int src, int dst, GameObject go)
	{
		if (jumpGridShortcuts == null) return;
		
		FieldmapDialogShortcutsTowerItem cmp = null;
		if(dst<jumpGridShortcuts.Length)
			cmp = go.GetComponent<FieldmapDialogShortcutsTowerItem> ();
		if(cmp != null)
		{
			cmp.m_Manager = m_Manager;
			cmp.Shortcut = jumpGridShortcuts[dst];
		}
	}
}
