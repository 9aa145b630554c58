/*
 * Runs the user shortcut panel. Two inputs hold a column and a row, Jump moves the manager's view
 * there, and Register passes the grid to the manager through registerJumpGrid when
 * shortcutAddEnable allows it. Assigning jumpGridShortcuts flags a rebuild for the next Update.
 * The rebuild keeps only entries whose isValid is true and binds them to rows through LoadItem.
 */
using UnityEngine;
using System;

public class FieldmapDialogShortcutsUserList : MonoBehaviour {

	public FieldmapManagerBase m_Manager;

	public UIEventListener		m_EventListener_BtnJump;
	public UIEventListener		m_EventListener_BtnRegister;

	public UIButton				m_ButtonRegister;

	public UIInput				m_InputCoordX;
	public UIInput				m_InputCoordY;

	[SerializeField] NGUIScrollPanel		m_ScrollPanel;

	FieldDef.Shortcut[] m_JumpGridShortcuts;
	public FieldDef.Shortcut[] jumpGridShortcuts{
		get{ return m_JumpGridShortcuts; }
		set{
			m_JumpGridShortcutsUpdated = true;
			m_JumpGridShortcuts = value;
		}
	}

	FieldDef.Shortcut[]	m_GridShortcuts;

	bool m_JumpGridShortcutsUpdated;

	bool m_shortcutAddEnable;

	public bool shortcutAddEnable{
		get{ return m_shortcutAddEnable; }
		set{
			m_shortcutAddEnable = value;
		}
	}

	void Start()
	{
		m_EventListener_BtnJump.onClick = OnClickButtonJump;
		m_EventListener_BtnRegister.onClick = OnClickButtonRegister;

		m_ScrollPanel.ReplaceDelegate = LoadItem;
	}

	void Update () {
		if (m_JumpGridShortcutsUpdated) {
			UpdateListItems ();
			m_JumpGridShortcutsUpdated = false;
		}
		// Button state is checked every frame, so a change to shortcutAddEnable shows on the next
		// frame.
		UpdateButtonEnable ();
	}

	void UpdateButtonEnable()
	{
		if (shortcutAddEnable) {
			SystemFunction.EnableButton (m_ButtonRegister.gameObject);
		}
		else {
			SystemFunction.DisableButton (m_ButtonRegister.gameObject);
		}
	}

	void SetCoordinateLabel(FieldDef.Grid grid)
	{
		m_InputCoordX.text = grid.col.ToString();
		m_InputCoordY.text = grid.row.ToString();
	}

	/// <summary>
	/// Text that fails to parse leaves the field at zero, which TryParse writes on failure, so
	/// "abc" and "12" give col 0 and row 12.
	/// </summary>
	FieldDef.Grid GetCoordinate()
	{
		FieldDef.Grid retGrid = new FieldDef.Grid ();
		int.TryParse (m_InputCoordX.text, out retGrid.col);
		int.TryParse (m_InputCoordY.text, out retGrid.row);
		return retGrid;
	}

	void OnClickButtonJump(GameObject go)
	{
		FieldDef.Grid grid = GetCoordinate ();
		// Writing the parsed grid back normalises the inputs, for example "abc" becomes "0", so
		// the text shows the values that were used.
		SetCoordinateLabel (grid);
		m_Manager.JumpToGrid (grid, true);
	}

	void OnClickButtonRegister(GameObject go)
	{
		FieldDef.Grid grid = GetCoordinate ();
		SetCoordinateLabel (grid);
		// The flag is checked again at click time, apart from how the button looks.
		if (shortcutAddEnable) {
			m_Manager.registerJumpGrid = grid;
		}
	}

	void UpdateListItems()
	{
		m_GridShortcuts = Array.FindAll (m_JumpGridShortcuts, (t) => {
			return t.isValid ();
		});
		m_ScrollPanel.ClearItem ();
		m_ScrollPanel.StartLoad (m_GridShortcuts.Length);
	}
	
	void LoadItem(int src, int dst, GameObject go)
	{
		FieldmapDialogShortcutsUserItem cmp = null;
		if(dst<m_GridShortcuts.Length)
			cmp = go.GetComponent<FieldmapDialogShortcutsUserItem> ();
		if(cmp != null)
		{
			cmp.m_Manager = m_Manager;
			cmp.Shortcut = m_GridShortcuts[dst];
		}
	}
}
