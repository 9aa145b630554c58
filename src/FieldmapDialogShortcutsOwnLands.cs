/*
 * Builds the own-lands shortcut dialog. When ownFields is set, the next Update places one base row
 * under m_PosRefBase for the first field with type 5 and state 3. It also loads every field with a
 * type other than 4 and state 2 into the scroll panel as camp rows. Both kinds of row send rename
 * clicks to Callback_LandRenameButton. That method opens a single rename dialog and sends the new
 * name through m_CommData. On success it reloads the list from m_CommData and rebuilds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FieldmapDialogShortcutsOwnLands : MonoBehaviour {

	public FieldmapManagerBase		m_Manager;
	public FieldmapCommData			m_CommData;

	public GameObject				m_PosRefBase;

	public GameObject				m_ListItemPrefab_Base;

	[SerializeField] NGUIScrollPanel		m_ScrollPanel;

	public GameObject				m_DialogRenamePrefab;

	List<FieldDef.OwnFieldDetail> m_OwnFields;
	public List<FieldDef.OwnFieldDetail> ownFields{
		get{ return m_OwnFields; }
		set{
			m_OwnFieldsUpdated = true;
			m_OwnFields = value;
		}
	}

	/// <summary>
	/// LoadItem indexes into this filtered snapshot, which is replaced only when the list is
	/// rebuilt.
	/// </summary>
	List<FieldDef.OwnFieldDetail> m_OwnCamp;

	bool m_OwnFieldsUpdated;

	GameObject m_ListItemsBase;
	GameObject m_DialogRenameInstance;

	void Start()
	{
		m_ListItemsBase = null;
		m_ScrollPanel.ReplaceDelegate = this.LoadItem;
	}

	void Update()
	{
		if(m_OwnFieldsUpdated)
		{
			UpdateListItems();
			m_OwnFieldsUpdated = false;
		}
	}

	void OnDestroy()
	{
		if (m_DialogRenameInstance != null) {
			GameObject.Destroy(m_DialogRenameInstance);
			m_DialogRenameInstance = null;
		}
	}
	
	void UpdateListItems()
	{
		// The previous base row is destroyed first, so a rebuild never leaves two base rows.
		if (m_ListItemsBase != null) {
			Destroy (m_ListItemsBase);
			m_ListItemsBase = null;
		}
		FieldDef.OwnFieldDetail baseLand = ownFields.Find ((t) => {
			return t.type == 5 && t.state == 3;
		});
		if (baseLand!=null) {
			// Zero local position and unit scale put the row exactly on the reference anchor,
			// whatever transform the prefab had.
			GameObject listItem = Instantiate(m_ListItemPrefab_Base) as GameObject;
			listItem.transform.parent = m_PosRefBase.transform;
			listItem.transform.localPosition = Vector3.zero;
			listItem.transform.localScale = Vector3.one;
			
			FieldmapDialogShortcutsOwnItemBase cmp = listItem.GetComponent<FieldmapDialogShortcutsOwnItemBase>();
			cmp.m_Manager = m_Manager;
			cmp.ownField = baseLand;
			cmp.m_RenameButtonCallback = this.Callback_LandRenameButton;
			m_ListItemsBase = listItem;
		}

		m_OwnCamp = ownFields.FindAll ((t) => {
			return t.type != 4 && t.state == 2;
		});
		m_ScrollPanel.ClearItem ();
		m_ScrollPanel.StartLoad (m_OwnCamp.Count);
	}
	
	void LoadItem(int src, int dst, GameObject go)
	{
		FieldmapDialogShortcutsOwnItemCamp cmp = null;
		if(dst<m_OwnCamp.Count)
			cmp = go.GetComponent<FieldmapDialogShortcutsOwnItemCamp> ();
		if(cmp != null)
		{
			cmp.m_RenameButtonCallback = this.Callback_LandRenameButton;
			cmp.m_Manager = m_Manager;
			cmp.ownField = m_OwnCamp[dst];
		}
	}

	void Callback_LandRenameButton(FieldDef.OwnFieldDetail ownField)
	{
		// An open dialog is reused, so repeated rename clicks retarget the same window instead of
		// stacking new ones.
		if (m_DialogRenameInstance == null) {
			m_DialogRenameInstance = UIManager.Instantiate(m_DialogRenamePrefab, "ui");
		}
		var wbase = m_DialogRenameInstance.GetComponent<WindowBase> ();
		wbase.ClosedDelegate = (wb) => {
			if (m_DialogRenameInstance != null) {
				GameObject.Destroy(m_DialogRenameInstance);
				m_DialogRenameInstance = null;
			}
		};
		var cmp = m_DialogRenameInstance.GetComponent<FieldmapDialogRenameLand> ();
		cmp.ownField = ownField;
		cmp.m_ButtonCallback = (string newName) => {
			// A null name skips the request, and the window closes either way.
			if(newName != null){
				m_CommData.RequestFieldRename(ownField.grid, newName, (bool success) => {
					if (success) {
						ownFields = m_CommData.getOwnFieldList();
						this.UpdateListItems();
					}
				});
			}
			wbase.Close();
		};
	}
}
